/*
 * Keeps a shortcut to the running executable in the user's Startup folder, and can add one to a
 * desktop folder. Every operation first scans a folder's .lnk files through GetQuickFromFolder.
 * That method reads each shortcut's target with WshShell and keeps the ones whose target string
 * equals the wanted path. SetMeAutoStart and CreateDesktopQuick then create or delete shortcuts
 * based on how many matched, using CreateShortcut to write them and DeleteFile to remove them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using IWshRuntimeLibrary;
using File = System.IO.File;

namespace AppAutoStart
{
    internal class AutoStartShotcut
    {
        private const string QuickName = "Clipboard_History";
        // App快捷文件存放路径
        private string systemStartPath => Environment.GetFolderPath(Environment.SpecialFolder.Startup);
        /// <summary>
        /// Recomputed from the current process on each read, so matching uses the full path of the
        /// executable that is running now.
        /// </summary>
        private string appAllPath => Process.GetCurrentProcess().MainModule.FileName;

        //桌面目录
        private string desktopPath => Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

        public void SetMeAutoStart(bool onOff = true)
        {
            if (onOff == true)
            {
                List<string> quicklist = GetQuickFromFolder(systemStartPath, appAllPath);
                // Turning auto start on keeps exactly one matching shortcut. With three matches
                // the loop deletes indices 1 and 2 and keeps the first one the scan returned. With
                // none it creates one, and with exactly one nothing changes.
                if (quicklist.Count >= 2)
                {
                    for (int i = 1; i < quicklist.Count; i++)
                        DeleteFile(quicklist[i]);
                }
                else if (quicklist.Count < 1)
                {
                    CreateShortcut(systemStartPath, QuickName, appAllPath, "Clipboard History");
                }
            }
            else
            {
                // Turning it off removes every shortcut in the Startup folder whose target is this
                // executable, whatever its name.
                List<string> quicklist = GetQuickFromFolder(systemStartPath, appAllPath);
                if (quicklist.Count > 0)
                {
                    for (int i = 0; i < quicklist.Count; i++)
                        DeleteFile(quicklist[i]);
                }
            }
        }
        private bool CreateShortcut(string directory, string shortcutName, string targetPath, string description = null, string iconLocation = null)
        {
            try
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                string shortcutPath = Path.Combine(directory, string.Format("{0}.lnk", shortcutName));
                WshShell shell = new WshShell();

                IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(shortcutPath);
                shortcut.TargetPath = targetPath;
                // The created shortcut starts the target with the -s argument.
                shortcut.Arguments = " -s";
                shortcut.WorkingDirectory = Path.GetDirectoryName(targetPath);//工作目录    
                shortcut.WindowStyle = 1;
                shortcut.Description = description;
                // A null or blank iconLocation makes the shortcut use the target's own icon.
                shortcut.IconLocation = string.IsNullOrWhiteSpace(iconLocation) ? targetPath : iconLocation;
                shortcut.Save();
                return true;
            }
            catch (Exception)
            {
            }
            // A failure while creating the folder or saving the .lnk is swallowed and shows up
            // only as this false result.
            return false;
        }


        private List<string> GetQuickFromFolder(string directory, string targetPath)
        {
            List<string> list = new List<string>();
            list.Clear();
            var quicks = Directory.GetFiles(directory, "*.lnk");
            if (quicks == null || quicks.Length < 1) return list;
            for (int i = 0; i < quicks.Length; i++)
            {
                var tarpath = GetAppPathFromQuick(quicks[i]);
                // This is plain string equality, so a target that differs only in letter case or
                // path form does not count as a match.
                if (tarpath == targetPath)
                {
                    list.Add(quicks[i]);
                }
            }

            return list;
        }

        private string GetAppPathFromQuick(string shortcutPath)
        {
            if (File.Exists(shortcutPath))
            {
                WshShell shell = new WshShell(); //Create a new WshShell Interface
                IWshShortcut link = (IWshShortcut)shell.CreateShortcut(shortcutPath); //Link the interface to our shortcut
                return link.TargetPath;
            }

            return "";
        }

        private void DeleteFile(string path)
        {
            if ((File.GetAttributes(path)) == FileAttributes.Directory)
            {
                //删除文件夹及其所有子目录、文件
                Directory.Delete(path, true);
            }
            else
                File.Delete(path);

        }
        /// <summary>
        /// 在桌面创建App快捷，没有才行，删除不管
        /// </summary>
        public void CreateDesktopQuick(string desktopPath = "",string quickName = "",string appPath = "")
        {
            // Creates the shortcut only when no .lnk in desktopPath already targets appPath;
            // existing shortcuts are left untouched.
            List<string> quicklist = GetQuickFromFolder(desktopPath, appPath);
            if (quicklist.Count < 1)
                CreateShortcut(desktopPath, quickName, appPath, "软件描述");
        }

        
    }
}
