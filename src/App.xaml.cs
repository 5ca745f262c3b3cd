/*
 * Starts the application by opening MainWindow as a modal dialog, passing the first command-line
 * argument or an empty string, and exits after a message box if anything throws.
 */
using System;
using System.Linq;
using System.Windows;

namespace Clipboard_History
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : System.Windows.Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                // Only the first argument is used; any further arguments are ignored.
                if (e.Args.Length >= 1)
                {
                    var window = new MainWindow(e.Args.First());
                    // ShowDialog blocks here until the window is closed.
                    window.ShowDialog();
                    window.Show();
                }
                else
                {
                    var window = new MainWindow("");
                    window.ShowDialog();
                    window.Show();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("error:app has already or other bug.", "error:");
                Environment.Exit(Environment.ExitCode);
            }
        }
    }
}
