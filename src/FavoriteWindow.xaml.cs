/*
 * Shows the saved favorite texts in a list where the user can remove one item or all of them, copy
 * one to the clipboard, and write the list back. Items come from HistoryConfig.ReadFavorite when
 * the window loads and go to SaveFavorite only when Save is pressed, so removals stay in memory
 * until then. Feedback goes through the tray NotifyIcon passed to the constructor. Closing starts
 * the Close storyboard, and Storyboard_Completed calls Close.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Forms;
using MessageBox = System.Windows.MessageBox;
using Clipboard_History.Properties;


namespace Clipboard_History
{
    /// <summary>
    /// FavoriteWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FavoriteWindow : Window
    {
        Storyboard ShowAnimation;
        Storyboard CloseAnimation;
        public FavoriteWindow(ref NotifyIcon notify)
        {
            // Theme brushes are applied to this window's resources right after
            // InitializeComponent, before the Show storyboard starts.
            InitializeComponent();
            //########  设置主题色  #########
            this.ThemeHelper = new ThemeHelper(this);
            ThemeHelper.CheckTheme(Settings.Default.Theme, true);
            //##############################
            grid1.Height = 0;
            ShowAnimation = (Storyboard)this.Resources["Show"];
            CloseAnimation = (Storyboard)this.Resources["Close"];
            // Keeps the caller's tray icon so that balloon tips appear on that same icon.
            notifyX = notify;
            ShowAnimation.Begin();
        }
        HistoryConfig HistoryConfig = new HistoryConfig();
        NotifyIcon notifyX;
        ThemeHelper ThemeHelper;

        private void QuitBtn_Click(object sender,RoutedEventArgs e)
        {
            CloseAnimation.Begin();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Each line of the favorites file becomes one list item; a missing file gives an empty
            // list.
            var favoriteListNow = HistoryConfig.ReadFavorite();
            for (int i = 0; i < favoriteListNow.Count; i++)
            {
                FavoriteLine.Items.Add(favoriteListNow[i]);
            }
            CQChecked.IsChecked = Settings.Default.CopyQuit;
            this.Activate();
        }

        private void DragBtn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void FavoriteLine_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (FavoriteLine.SelectedIndex >= 0)
                FavoriteLine.Items.GetItemAt(FavoriteLine.SelectedIndex);
        }

        private void ClearBtn_Click(object sender, RoutedEventArgs e)
        {
            if (FavoriteLine.SelectedItem != null)
                FavoriteLine.Items.RemoveAt(FavoriteLine.SelectedIndex);
        }

        private void ClearAllBtn_Click(object sender, RoutedEventArgs e)
        {
            FavoriteLine.Items.Clear();
        }

        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // Saving replaces the whole favorites file with the current items in list order. An
            // item containing line breaks loads back as several items, because ReadFavorite splits
            // the file by line.
            List<string> listneosave = new List<string>();
            foreach (var i in FavoriteLine.Items)
            {
                listneosave.Add(i.ToString());
            }
            HistoryConfig.SaveFavorite(listneosave);

            notifyX.ShowBalloonTip(2400, "保存结果：", "保存完成。", ToolTipIcon.Info);
        }

        private void CopyBtn_Click(object sender, RoutedEventArgs e)
        {
            if (FavoriteLine.SelectedItem != null)
            {
                // Puts the item on the clipboard as plain text, then closes the window if the
                // copy-and-quit box is checked.
                System.Windows.Clipboard.SetDataObject(FavoriteLine.SelectedItem.ToString());
                notifyX.ShowBalloonTip(2400, "提醒：", "已复制到剪贴版。", ToolTipIcon.Info);
                if (CQChecked.IsChecked == true)
                    CloseAnimation.Begin();

            }
        }

        private void CQChecked_Checked(object sender, RoutedEventArgs e)
        {
            // The setting is written to disk as soon as the box is checked or unchecked.
            Settings.Default.CopyQuit = CQChecked.IsChecked.Value;
            Settings.Default.Save();
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
