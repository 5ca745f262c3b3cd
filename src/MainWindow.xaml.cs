/*
 * Keeps a running log of text copied to the clipboard. Once the window has a handle it registers
 * as a clipboard listener and for a Ctrl+letter hotkey, and WndProc routes both messages. New text
 * is appended to HistoryBox under a running number and saved through HistoryConfig, while the same
 * text copied twice within a second goes to the favorites instead. num, lastCopy, lastCopyTime and
 * favoriteCoolDownEnd carry state between updates. The tray icon and the hotkey move the window
 * between normal and minimized-out-of-taskbar.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using AppAutoStart;
using Clipboard_History.Properties;
using NotifyIcon = System.Windows.Forms.NotifyIcon;

namespace Clipboard_History
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Win32 message ids and the Ctrl modifier flag; HotKeyId is the id the single hotkey is
        /// registered under and checked against in WndProc.
        /// </summary>
        private const int WM_CLIPBOARDUPDATE = 0x031D;
        private const int WM_HOTKEY = 0x0312;
        private const uint MOD_CONTROL = 0x0002;
        private const int HotKeyId = 1;

        [DllImport("user32.dll")]
        private static extern bool AddClipboardFormatListener(IntPtr hwnd);

        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        /// <summary>
        /// Held in a field for the window's lifetime so the named mutex stays owned while the app
        /// runs.
        /// </summary>
        Mutex mutex;
        HistoryConfig HistoryConfig = new HistoryConfig();
        AutoStartShotcut AutoStartShotcut = new AutoStartShotcut();
        AppInfo AppInfo = new AppInfo();
        NotifyIcon notify;
        /// <summary>
        /// Next entry number: read at start, raised after each history entry and reset by
        /// ClearConfig.
        /// </summary>
        int num;
        /// <summary>
        /// Text and time of the previous clipboard update, compared by ClipboardChanged to spot a
        /// double copy.
        /// </summary>
        string lastCopy;
        DateTime lastCopyTime;
        /// <summary>
        /// Until this moment a repeated copy adds no favorite; its default value means no cooldown
        /// yet.
        /// </summary>
        DateTime favoriteCoolDownEnd;

        /// <summary>
        /// Throws when another copy is running, so that App shows its "app has already" box. With
        /// "-s" (what the autostart shortcut passes) the window starts in the tray.
        /// </summary>
        public MainWindow(string arg)
        {
            mutex = new Mutex(true, "Clipboard_History", out bool createdNew);
            if (!createdNew)
                throw new InvalidOperationException("app has already");
            InitializeComponent();
            new ThemeHelper(this).CheckTheme(Settings.Default.Theme, true);

            // ClearConfig takes num by ref and resets it to 1, so the counter restarts together
            // with the cleared history.
            num = HistoryConfig.ReadNum();
            //软件默认每个星期日启动时清理剪贴记录
            if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                HistoryConfig.ClearConfig(ref num);
            HistoryBox.Text = HistoryConfig.Read();
            HistoryConfig.GotoAfterLine(HistoryBox);

            AutoStartItem.IsChecked = Settings.Default.AutoStart;
            RecordTimeItem.IsChecked = Settings.Default.RecordTime;

            notify = new NotifyIcon
            {
                Icon = System.Drawing.Icon.ExtractAssociatedIcon(Process.GetCurrentProcess().MainModule.FileName),
                Text = "Clipboard History",
                Visible = true
            };
            // Any click on the tray icon restores the window, even when it is already shown.
            notify.Click += (sender, e) => ShowFromTray();
            if (arg == "-s")
                MinimizeToTray();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The handle exists only from this point, which is why the hook, the clipboard
            // listener and the hotkey are set up here and not in the constructor.
            IntPtr handle = new WindowInteropHelper(this).Handle;
            HwndSource.FromHwnd(handle).AddHook(WndProc);
            AddClipboardFormatListener(handle);
            // The virtual-key code of a letter is its upper-case character code.
            RegisterHotKey(handle, HotKeyId, MOD_CONTROL, char.ToUpper(Settings.Default.HotKey[0]));
        }

        /// <summary>
        /// handled is never set and zero is returned, so WPF still processes every message itself.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_CLIPBOARDUPDATE)
                ClipboardChanged();
            else if (msg == WM_HOTKEY && wParam.ToInt32() == HotKeyId)
            {
                // Minimized counts as being in the tray; a normal or maximized window is sent
                // there.
                if (WindowState == WindowState.Minimized)
                    ShowFromTray();
                else
                    MinimizeToTray();
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// The same text copied again within one second (Ctrl + C + C) becomes a favorite instead of
        /// a history entry; after a favorite none is taken for one second.
        /// </summary>
        private void ClipboardChanged()
        {
            if (!System.Windows.Clipboard.ContainsText())
                return;
            string text = System.Windows.Clipboard.GetText();
            DateTime now = DateTime.Now;
            // Example: "abc" copied at 0.0 s is logged; copied again at 0.5 s it becomes a
            // favorite and the cooldown ends at 1.5 s; a third copy at 0.9 s is within a second of
            // the last but inside the cooldown, so nothing is added.
            if (text == lastCopy && now - lastCopyTime < TimeSpan.FromSeconds(1))
            {
                if (now >= favoriteCoolDownEnd)
                {
                    var favorites = HistoryConfig.ReadFavorite();
                    favorites.Add(text);
                    HistoryConfig.SaveFavorite(favorites);
                    favoriteCoolDownEnd = now.AddSeconds(1);
                    notify.ShowBalloonTip(2400, "收藏：", "已添加到收藏。", System.Windows.Forms.ToolTipIcon.Info);
                }
            }
            else
            {
                // With time recording on the head is the number, a dot, a space and the local date
                // and time; off, it is just "3." for entry 3.
                string head = num + "." + (RecordTimeItem.IsChecked ? " " + now : "");
                HistoryBox.AppendText(head + Environment.NewLine + text + Environment.NewLine + Environment.NewLine);
                num++;
                // Saved after num++ so the stored counter is the number the next entry will use
                // after a restart.
                HistoryConfig.Save(HistoryBox, num);
                HistoryConfig.GotoAfterLine(HistoryBox);
            }
            // Updated in both branches, so the one-second window is measured from the latest copy
            // and a chain of quick copies never falls back to the history branch.
            lastCopy = text;
            lastCopyTime = now;
        }

        // Hide() would end App's ShowDialog, so the window is only minimized out of the taskbar.
        private void MinimizeToTray()
        {
            WindowState = WindowState.Minimized;
            ShowInTaskbar = false;
        }

        private void ShowFromTray()
        {
            ShowInTaskbar = true;
            WindowState = WindowState.Normal;
            Activate();
        }

        private void TitleText_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking the title toggles always-on-top.
            if (e.ClickCount == 2)
                Topmost = !Topmost;
        }

        private void DragBtn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void MinBtn_Click(object sender, RoutedEventArgs e)
        {
            MinimizeToTray();
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            // The tray icon is disposed first so it leaves the notification area, then
            // Environment.Exit ends the process without returning to App.
            notify.Dispose();
            Environment.Exit(0);
        }

        private void ClearBtn_Click(object sender, RoutedEventArgs e)
        {
            // Deletes the saved history and counter while favorites stay, resets num, then empties
            // the box.
            HistoryConfig.ClearConfig(ref num);
            HistoryBox.Clear();
        }

        private void AutoStartItem_Click(object sender, RoutedEventArgs e)
        {
            AutoStartShotcut.SetMeAutoStart(AutoStartItem.IsChecked);
            Settings.Default.AutoStart = AutoStartItem.IsChecked;
            Settings.Default.Save();
        }

        private void RecordTimeItem_Click(object sender, RoutedEventArgs e)
        {
            Settings.Default.RecordTime = RecordTimeItem.IsChecked;
            Settings.Default.Save();
        }

        private void HotKeyItem_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's Tag holds the hotkey letter; it is only read in OnSourceInitialized,
            // hence the restart notice.
            Settings.Default.HotKey = (string)((MenuItem)sender).Tag;
            Settings.Default.Save();
            MessageBox.Show("热键已改为 " + ((MenuItem)sender).Header + "，更改后重启生效。", "热键：", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void ThemeItem_Click(object sender, RoutedEventArgs e)
        {
            new ThemeSetting(this).Show();
        }

        private void FavoriteItem_Click(object sender, RoutedEventArgs e)
        {
            // notify is passed by ref so the favorites window uses this same tray icon.
            new FavoriteWindow(ref notify).Show();
        }

        private void DesktopQuickItem_Click(object sender, RoutedEventArgs e)
        {
            // A second call for the same target keeps the existing shortcut and makes no new file.
            AutoStartShotcut.CreateDesktopQuick(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                "Clipboard_History", Process.GetCurrentProcess().MainModule.FileName);
        }

        private void DescriptionItem_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(AppInfo.GetDescription(), "说明：");
        }

        private void AboutItem_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(AppInfo.GetMessage(), AppInfo.GetTitle());
        }
    }
}
