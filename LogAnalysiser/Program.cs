/*
 * Runs the LogAnalysiser process on a single Windows Forms message loop owned by the splash form.
 */
using System;
using System.Windows.Forms;

namespace LogAnalysiser
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：显示启动窗口，窗口关闭时程序结束
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SlashFrm slashFrm = new SlashFrm();
            // A no-op handler is attached, so the event's delegate is not null.
            slashFrm.OnHookSlashCloseEvent += delegate { };
            Application.Run(slashFrm);
        }
    }
}
