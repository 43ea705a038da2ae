/*
 * Starts the WinForms application. It loads the configuration before anything reads AppCfg.Cfg,
 * shows an error box and exits if loading fails, then points the platform socket client's blob
 * folder at the configured folder before running the main form.
 */
using System;
using System.Windows.Forms;

namespace Sense.Algorithm.Chip
{
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!AppCfg.Load(out string msg))
            {
                AppUtil.ShowErrorBox("配置文件 " + AppCfg.FileName + " 读取失败：" + msg);
                return;
            }
            Sense.Socket.AOIClient.PlatformSocketClient.Instance.BlobFolder = AppCfg.Cfg.platformFolder;
            Application.Run(new FormMain());
        }
    }
}
