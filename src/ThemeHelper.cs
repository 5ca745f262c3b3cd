/*
 * Applies one of three named color themes by writing five brushes into a window's resources, and
 * reports which theme name is in effect. Save applies the chosen theme to the helper's own window,
 * stores the name in Settings.Default.Theme, and then applies it through a second helper to the
 * settings window passed in. ThemeSettingLoaded fills the theme list and applies the stored theme
 * to the settings window only.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace Clipboard_History
{
    class ThemeHelper
    {
        private Window window;
        /// <summary>
        /// These names are the only values CheckTheme recognizes, and they are the entries offered
        /// in the theme list.
        /// </summary>
        private string[] colorlist = new string[] { "蓝海", "灰暗", "黄蜂" };
        public ThemeHelper(Window AppWindow)
        {
            window = AppWindow;
        }

        public string CheckTheme(string CheckText, bool ChangeNow)
        {
            BrushConverter converter = new BrushConverter();
            // Unknown names fall to the default case, which returns this first name but writes no
            // brushes. For example, CheckTheme("x", true) returns the first theme name and leaves
            // the window unchanged.
            string Out = "蓝海";

            switch (CheckText)
            {
                case "蓝海":
                    Out = "蓝海";
                    // With ChangeNow false, only the normalized name is returned and no resources
                    // are touched.
                    if (!ChangeNow)
                        break;
                    window.Resources["Theme1"] = converter.ConvertFromString("#990097FF") as Brush;
                    window.Resources["Theme2"] = converter.ConvertFromString("#B20097FF") as Brush;
                    window.Resources["ThemeFont"] = converter.ConvertFromString("#FFE0DADA") as Brush;
                    window.Resources["ThemeFont2"] = converter.ConvertFromString("#FF000000") as Brush;
                    window.Resources["ThemeFontHistory"] = new SolidColorBrush(Colors.LightGray);
                    break;
                case "灰暗":
                    Out = "灰暗";
                    if (!ChangeNow)
                        break;
                    window.Resources["Theme1"] = converter.ConvertFromString("#99383A3C") as Brush;
                    window.Resources["Theme2"] = converter.ConvertFromString("#994D4F4F") as Brush;
                    window.Resources["ThemeFont"] = converter.ConvertFromString("#FFEAEAEA") as Brush;
                    window.Resources["ThemeFont2"] = converter.ConvertFromString("#FF000000") as Brush;
                    window.Resources["ThemeFontHistory"] = new SolidColorBrush(Colors.LightGray);
                    break;
                case "黄蜂":
                    Out = "黄蜂";
                    if (!ChangeNow)
                        break;
                    window.Resources["Theme1"] = converter.ConvertFromString("#FFFFED35") as Brush;
                    window.Resources["Theme2"] = converter.ConvertFromString("#FFFFED35") as Brush;
                    window.Resources["ThemeFont"] = converter.ConvertFromString("#FF000000") as Brush;
                    window.Resources["ThemeFont2"] = converter.ConvertFromString("#FF000000") as Brush;
                    window.Resources["ThemeFontHistory"] = new SolidColorBrush(Colors.Black);
                    break;
                default:
                    break;
            }
            return Out;
        }
        public void Save(ref ComboBox ThemeList, Window ThemeSetting)
        {
            if (ThemeList.SelectedItem != null)
            {
                // The combo box's text, not the selected item object, is what gets normalized,
                // applied to this helper's window and stored.
                Properties.Settings.Default.Theme = CheckTheme(ThemeList.Text, true);
                Properties.Settings.Default.Save();
                //更改Setting页面的主题
                var te = new ThemeHelper(ThemeSetting);
                te.CheckTheme(Properties.Settings.Default.Theme, true);

                MessageBox.Show("主题已保存。", "保存成功：", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
                MessageBox.Show("主题不能为空！", "无法保存：", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public void ThemeSettingLoaded(ref ComboBox ThemeList, Window ThemeSettingWindow)
        {
            // Clearing first keeps repeated loads from adding the names twice.
            ThemeList.Items.Clear();
            foreach (var item in colorlist)
                ThemeList.Items.Add(item);
            // Normalizing the name before display means a stored unrecognized name shows up as the
            // first theme.
            ThemeList.Text = CheckTheme(Properties.Settings.Default.Theme, false);

            var themeHelper = new ThemeHelper(ThemeSettingWindow);
            themeHelper.CheckTheme(Properties.Settings.Default.Theme, true);
        }
    }
}
