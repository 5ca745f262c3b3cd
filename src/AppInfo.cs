/*
 * Holds the fixed texts for the about box and the help view, and returns each one through a getter
 * with no other logic.
 */
using System;

namespace Clipboard_History
{
    class AppInfo
    {
        /// <summary>
        /// These fields are never reassigned, so every AppInfo instance returns the same strings.
        /// </summary>
        private string AboutMessage =   "为学习与方便而诞生，还有折腾。Make By Privirex";
        private string AboutTitle =     "关于Clipboard History: v2.3.2";
        /// <summary>
        /// Help paragraphs are joined with two Environment.NewLine values each, so the sections are
        /// separated by one blank line when shown.
        /// </summary>
        private string Description =
                                    ("软件会记录你的剪贴记录和时间。软件默认每个星期日清理剪贴记录。" + Environment.NewLine + Environment.NewLine + 
                                    "界面：右上角第一个按钮是最小化到系统托盘，第二个是关闭软件，上面中间的'=='左键按着以移动软件。双击软件名称处将会顶置软件。" + Environment.NewLine + Environment.NewLine + 
                                    "菜单：开关开机自启，'记录时间'开启则记录剪贴时间，反之不记录。" + Environment.NewLine + Environment.NewLine + 
                                    "清理：软件默认每个星期日启动时清理剪贴记录，你也可以点击'立即清理'按钮马上清理。" + Environment.NewLine + Environment.NewLine + 
                                    "帮助：打开说明，查看关于软件信息。" + Environment.NewLine + Environment.NewLine +  
                                    "热键：默认Ctrl + Z 唤出/最小化到系统托盘，可在菜单中更改，更改后重启生效。Ctrl + C + C 收藏文本，有一秒冷却。" + Environment.NewLine + Environment.NewLine + 
                                    "特别说明：本软件在www.52pojie.cn上由TalriLix发布，软件垃圾请不要见怪！");

        public string GetMessage()
        {
            return AboutMessage;
        }
        public string GetTitle()
        {
            return AboutTitle;
        }
        public string GetDescription()
        {
            return Description;
        }
    }
}
