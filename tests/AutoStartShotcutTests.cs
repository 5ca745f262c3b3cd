/*
 * Checks that CreateDesktopQuick makes one shortcut per target in the given folder, and that a
 * shortcut there to another program does not stop it. Each test works in its own fresh temp folder
 * and reads targets back through WshShell.
 */
using System.IO;
using AppAutoStart;
using IWshRuntimeLibrary;
using Xunit;

namespace Clipboard_History.Tests
{
    public class AutoStartShotcutTests
    {
        /// <summary>
        /// A random name under the temp path keeps each test's shortcuts apart from the others'.
        /// </summary>
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string TargetOf(string shortcut)
        {
            return ((IWshShortcut)new WshShell().CreateShortcut(shortcut)).TargetPath;
        }

        [Fact]
        public void DesktopQuickIsMadeOnceForTheApp()
        {
            string desktop = NewFolder();
            var shotcut = new AutoStartShotcut();

            shotcut.CreateDesktopQuick(desktop, "Clipboard_History", "/apps/Clipboard_History.exe");
            // Another name, so that a second shortcut would show as a second file.
            shotcut.CreateDesktopQuick(desktop, "Clipboard History", "/apps/Clipboard_History.exe");

            string[] made = Directory.GetFiles(desktop, "*.lnk");
            // One file pointing at the app means the second call found the existing shortcut by
            // its target and made nothing.
            Assert.Single(made);
            Assert.Equal("/apps/Clipboard_History.exe", TargetOf(made[0]));
        }

        [Fact]
        public void ShortcutToAnotherTargetDoesNotStopTheDesktopQuick()
        {
            string desktop = NewFolder();
            // A shortcut to a different program is placed in the folder before the call.
            var other = (IWshShortcut)new WshShell().CreateShortcut(Path.Combine(desktop, "Other.lnk"));
            other.TargetPath = "/apps/Other.exe";
            other.Save();

            new AutoStartShotcut().CreateDesktopQuick(desktop, "Clipboard_History", "/apps/Clipboard_History.exe");

            Assert.Equal("/apps/Clipboard_History.exe", TargetOf(Path.Combine(desktop, "Clipboard_History.lnk")));
        }
    }
}
