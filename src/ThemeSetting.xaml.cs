/*
 * Theme selection window that hands loading and saving of its ThemeList control to a ThemeHelper
 * built around the window passed in. A Show storyboard plays on construction, and the close button
 * starts a Close storyboard instead of closing directly, with the window closing when a storyboard
 * completes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Clipboard_History
{
    /// <summary>
    /// ThemeSetting.xaml 的交互逻辑
    /// </summary>
    public partial class ThemeSetting : System.Windows.Window
    {
        private ThemeHelper themeHelper;
        private Storyboard CloseAnimation;
        /// <summary>
        /// Window whose theme the helper works on, kept from the constructor.
        /// </summary>
        private Window AppWindow;

        public ThemeSetting(Window window)
        {
            InitializeComponent();
            AppWindow = window;
            themeHelper = new ThemeHelper(AppWindow);
            Storyboard ShowAnimation = (Storyboard)this.Resources["Show"];
            CloseAnimation = (Storyboard)this.Resources["Close"];
            ShowAnimation.Begin();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The helper fills ThemeList once the window has loaded, receiving the control by
            // reference along with this window.
            themeHelper.ThemeSettingLoaded(ref ThemeList, this);
        }

        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            themeHelper.Save(ref ThemeList, this);
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CloseBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CloseAnimation.Begin();
        }

        private void CloseBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            CloseBtn.Foreground = new SolidColorBrush(Colors.Gray);
        }

        private void CloseBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            CloseBtn.Foreground = new SolidColorBrush(Colors.Black);
        }
    }
}
