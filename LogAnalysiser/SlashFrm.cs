/*
 * Shows a borderless splash window whose progress bar moves one step per timer tick while startup
 * checks run in the background. Each tick raises the bar value and starts DoPrograss
 * asynchronously. That method checks for the two config files and upgrade.exe, creates the main
 * config when it is absent, and reads the main executable's version. It changes the status label
 * only when the bar sits on particular milestone values. When the bar reaches 100 the timer stops,
 * the close event is raised, and the form closes and disposes itself.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace LogAnalysiser
{
    public delegate void ColorDaemonDelegate(string text);

    /// <summary>
    /// Signature of the argument-free event raised once the splash animation has finished.
    /// </summary>
    public delegate void HookSlashCloseDelegate();

    public partial class SlashFrm : Form
    {
        public SlashFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 定义一个事件，当动画结束并退出时引发
        /// </summary>
        public event HookSlashCloseDelegate OnHookSlashCloseEvent;

        /// <summary>
        /// Enabling the timer here means ticks begin only after the form has loaded, and hiding the
        /// taskbar button keeps the splash out of the taskbar.
        /// </summary>
        private void SlashFrm_Load(object sender, EventArgs e)
        {
            #region 初始化迪加载动画载窗口
            this.tTick.Enabled = true;
            this.ShowInTaskbar = false;
            #endregion
        }

        /// <summary>
        /// Runs on a thread-pool thread once per tick, so every file check below repeats on each of
        /// the roughly 100 calls. Only the status text is gated by the current bar value; for
        /// example, at value 30 one of the two upgrade.exe.config messages is chosen.
        /// </summary>
        private void DoPrograss()
        {
            #region 跳动动画器
            if (this.prograssStatus.Value == 1)
            {
                // The label belongs to the UI thread, so the text change is marshalled through
                // Invoke instead of being set directly from this background call.
                this.lblStatus.Invoke(new Action(delegate
                {
                    this.lblStatus.Text = "开始检测LogAnalysiser.exe.config配置文件...";
                }));
            }
            #endregion

            #region LogAnalysiser.exe.config存不存在
            #region 存在
            if (File.Exists(System.Windows.Forms.Application.StartupPath +"\\LogAnalysiser.exe.config"))
            {
                #region 动画进度
                if (this.prograssStatus.Value == 10)
                {
                    this.lblStatus.Invoke(new Action(delegate
                    {
                        this.lblStatus.Text = "LogAnalysiser.exe.config文件存在...";
                    }));
                }
                #endregion
            }
            #endregion
            #region 不存在
            else
            {
                 #region 动画进度
                if (this.prograssStatus.Value == 10)
                {
                    this.lblStatus.Invoke(new Action(delegate
                    {
                        this.lblStatus.Text = "LogAnalysiser.exe.config文件丢失,开始创建...";
                    }));
                }
                #endregion
               // Reached on every pass where the config file check fails, not only at the value-10
               // milestone.
               XmlOperation operation = new XmlOperation();
               #region 开始创建
               operation.CreateXMLDocument();
               #endregion
               #region 动画进度
                if (this.prograssStatus.Value == 20)
                {
                    this.lblStatus.Invoke(new Action(delegate
                    {
                        this.lblStatus.Text = "LogAnalysiser.exe.config文件创建完毕...";
                    }));
                }
               #endregion
            }
            #endregion
            #endregion

            #region upgrade.exe.config配置文件检测
            if (File.Exists(System.Windows.Forms.Application.StartupPath + "\\upgrade.exe.config"))
            {
                #region 动画进度
                if (this.prograssStatus.Value == 30)
                {
                    this.lblStatus.Invoke(new Action(delegate
                    {
                        this.lblStatus.Text = "upgrade.exe.config文件存在...";
                    }));
                }
                #endregion
            }
            else
            {
                #region 动画进度
                if (this.prograssStatus.Value == 30)
                {
                    this.lblStatus.Invoke(new Action(delegate
                    {
                        this.lblStatus.Text = "upgrade.exe.config文件不存在...";
                    }));
                }
                #endregion
            }
            #endregion

            #region upgrade.exe是否存在

            string destFilePath = System.Windows.Forms.Application.StartupPath + "\\upgrade.exe";
            if (File.Exists(destFilePath))
            {
                #region 动画进度
                if (this.prograssStatus.Value == 60)
                {
                    this.lblStatus.Invoke(new Action(delegate
                    {
                        this.lblStatus.Text = "upgrade.exe文件存在...";
                    }));
                }
                #endregion
            }
            else
            {
                #region 动画进度
                if (this.prograssStatus.Value == 60)
                {
                    this.lblStatus.Invoke(new Action(delegate
                    {
                        this.lblStatus.Text = "upgrade.exe文件不存在...";
                    }));
                }
                #endregion
            }
            #endregion

            #region 获取版本号
            // The executable's bytes are read from disk and loaded on every tick, even though the
            // version text is shown only at value 80.
            Assembly assembly = Assembly.Load(File.ReadAllBytes(System.Windows.Forms.Application.StartupPath + "\\LogAnalysiser.exe"));
            string versionNum = assembly.GetName().Version.ToString();
            if (this.prograssStatus.Value == 80)
            {
                if (!string.IsNullOrEmpty(versionNum))
                {
                    this.lblStatus.Invoke(new Action(delegate
                    {
                        this.lblStatus.Text = "当前Version版本号:" + versionNum;
                    }));
                }
                else
                {
                    this.lblStatus.Invoke(new Action(delegate
                    {
                        this.lblStatus.Text = "获取版本号失败...";
                    }));
                }
            }
            #endregion
 
            #region 动画进度
            if (this.prograssStatus.Value == 90)
            {
                this.lblStatus.Invoke(new Action(delegate
                {
                    this.lblStatus.Text = "主程序启动中...";
                }));
            }
            #endregion
        }

        /// <summary>
        /// BeginInvoke queues DoPrograss on the thread pool and passes the delegate itself as
        /// state, so EndDo can get it back to finish the call.
        /// </summary>
        private void BeginDo()
        {
            Action handler = DoPrograss;
            //执行异步调用，指定回调方法和状态值
            handler.BeginInvoke(new AsyncCallback(EndDo), handler);
        }

        private void EndDo(IAsyncResult iar)
        {
            Action handler = (Action)iar.AsyncState;//获得上一步的状态值
            // EndInvoke completes the asynchronous call started in BeginDo and rethrows here any
            // exception DoPrograss raised, such as a failed file read.
            handler.EndInvoke(iar);//释放资源
        }

        /// <summary>
        /// With the 20 ms interval set in the designer, the 100 ticks take about two seconds before
        /// the splash closes.
        /// </summary>
        private void tTick_Tick(object sender, EventArgs e)
        {
            // The first tick raises the value to 1, so the opening status message can appear at
            // once; BeginDo runs after the increment.
            this.prograssStatus.Value += 1;
            BeginDo();
            if (this.prograssStatus.Value == 100)
            {
                this.tTick.Enabled = false;
                // The event is raised without a null check, so a handler must be attached before
                // the bar reaches 100.
                OnHookSlashCloseEvent();
                this.Close();
                this.Dispose();
            }
        }
    }
}
