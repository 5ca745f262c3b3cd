/*
 * Stores clipboard history text, a counter and a favorites list as files in a MyClipboardHistory
 * folder under the user's Documents folder. Save writes the text and the counter together. Read
 * and ReadNum return them, with defaults of an empty string and 1. ClearConfig deletes both files
 * and resets the caller's counter through ref. Favorites are kept one entry per line in a separate
 * file that ClearConfig leaves alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;
using System.Windows;

namespace Clipboard_History
{
    class HistoryConfig
    {
        
        string SavePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),  "MyClipboardHistory");
        string SaveFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MyClipboardHistory", "history.dat");
        string NumConfig = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MyClipboardHistory", "history.num");
        string FavoriteFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MyClipboardHistory", "favo.dat");

        public void Save(TextBox HistoryBox,int num)
        {
            try
            {
                string txt = HistoryBox.Text;

                // The folder and both files are created first so the writers below have a target.
                // Each StreamWriter then overwrites its file rather than appending to it.
                if (!Directory.Exists(SavePath))
                    Directory.CreateDirectory(SavePath);
                if (!File.Exists(SaveFilePath))
                    new FileStream(SaveFilePath, FileMode.CreateNew,FileAccess.ReadWrite).Close();
                if (!File.Exists(NumConfig))
                    new FileStream(NumConfig, FileMode.CreateNew,FileAccess.ReadWrite).Close();

                using (StreamWriter sw = new StreamWriter(SaveFilePath))
                    sw.Write(txt);

                using (StreamWriter sw1 = new StreamWriter(NumConfig))
                    sw1.Write(num.ToString());
            }
            catch (Exception)
            {
                // Any failure shows the same generic box. If the failure comes after the history
                // write, the new text stays saved even though the counter was not written.
                System.Windows.MessageBox.Show("unknown", "error:", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public string Read()
        {
            string txt = "";
            try
            {
                if (File.Exists(SaveFilePath))
                {
                    txt = File.ReadAllText(SaveFilePath);
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("unknown", "error:", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return txt;
        }

        public int ReadNum()
        {
            int num = 1;
            try
            {
                if (File.Exists(NumConfig))
                {
                    // A file that is empty or not a number makes int.Parse throw, so num stays 1
                    // and the error box is shown; for example, the content abc returns 1.
                    num = int.Parse(File.ReadAllText(NumConfig));
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("unknown", "error:", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return num;
        }

        public void ClearConfig(ref int num)
        {
            // Deletion errors are not caught here and reach the caller.
            if (File.Exists(SaveFilePath))
                File.Delete(SaveFilePath);
            if (File.Exists(NumConfig))
                File.Delete(NumConfig);
            // Resets the caller's counter to 1, which matches ReadNum's default when no file
            // exists.
            num = 1;
        }

        public void SaveFavorite(List<string> list)
        {
            if (!Directory.Exists(SavePath))
                Directory.CreateDirectory(SavePath);
            if (!File.Exists(FavoriteFile))
                new FileStream(FavoriteFile, FileMode.Create, FileAccess.ReadWrite).Close();

            File.WriteAllLines(FavoriteFile, list);
        }

        public List<string> ReadFavorite()
        {
            var list = new List<string>();
            // Read errors are not caught here, unlike in Read and ReadNum.
            if (File.Exists(FavoriteFile))
            {
                list.AddRange(File.ReadAllLines(FavoriteFile));
            }
            return list;
        }

        public void GotoAfterLine(TextBox HistoryBox)
        {
            HistoryBox.ScrollToEnd();
        }
    }
}
