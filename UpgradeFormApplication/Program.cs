/*
 * Separate entry point that runs the message loop on LogAnalysiser.UpgradeFrm; the process ends
 * when that form closes.
 */
using System;
using System.Windows.Forms;

namespace UpgradeFormApplication
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：显示更新窗口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LogAnalysiser.UpgradeFrm());
        }
    }
}
