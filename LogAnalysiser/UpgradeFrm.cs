/*
 * Checks a SOAP upgrade service for a newer LogAnalysiser.exe and, on request, downloads it over
 * the executable in the startup folder and relaunches it. Loading the form runs
 * CheckVersionAndUpgrade on a pooled thread through an asynchronous delegate. EndCheckAsync
 * collects that result and raises OnExistUpgradeVersionEventHandler. The Upgrade button follows
 * the same pattern with DownLoadVersion and EndDownload. Both background paths share the lazily
 * created client field and change controls only through Invoke.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.IO;
using System.Diagnostics;

namespace LogAnalysiser
{
    /// <summary>
    /// Carries the check result, which is true only when the service reports a version whose text
    /// differs from the local one.
    /// </summary>
    public delegate void ExistUpgradeVersionDelegate(bool flag);
    

    public partial class UpgradeFrm : Form
    {
        /// <summary>
        /// 事件，当存在更新版本时通知主窗体
        /// </summary>
        public event ExistUpgradeVersionDelegate OnExistUpgradeVersionEventHandler;

        /// <summary>
        /// web服务客户端
        /// </summary>
        UpgradeFormApplication.UpgradeWebService.Service1SoapClient client;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UpgradeFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The check runs off the UI thread, so the form can paint while the web service is called.
        /// </summary>
        private void UpgradeFrm_Load(object sender, EventArgs e)
        {
            //开启一个线程来检测是否有新版本
            BeginCheckAsync();
        }

        /// <summary>
        /// 检测是否有新版本并更新
        /// </summary>
        public bool CheckVersionAndUpgrade()
        {
            //从web服务中获取最新版本号
            if (client == null)
            {
                // The client is created lazily and kept in the field, so the check and the Upgrade
                // button reuse one instance.
                client = new UpgradeFormApplication.UpgradeWebService.Service1SoapClient();
            }
            string upgradeVersion = client.GetUpgradeVersion();

            string fileName = client.GetUpgradeFileName();

            // The local version is read from LogAnalysiser.exe in the base directory, not from
            // this running assembly.
            string oldVersion = CommonUntil.GetApplicationVersionFromExeFile();

            // This method runs on a pooled thread, so each control change is marshalled to the UI
            // thread with Invoke.
            if (string.IsNullOrEmpty(upgradeVersion))
            {
                lblStatus.Invoke(new Action(
                    () =>
                    {
                        lblStatus.Text = "当前没有最新版本。";
                    }));


                btnUpgrade.Invoke(new Action(
                    () =>
                    {
                        btnUpgrade.Enabled = false;
                    }));

                return false;
            }

            // An unreadable local version returns false without changing the status text.
            if (string.IsNullOrEmpty(oldVersion))
            {
                return false;
            }

            if (oldVersion.Equals(upgradeVersion))
            {
                lblStatus.Invoke(new Action(
                    () =>
                    {
                        lblStatus.Text = "当前没有最新版本。";
                    }));


                btnUpgrade.Invoke(new Action(
                    () =>
                    {
                        btnUpgrade.Enabled = false;
                    }));

                return false;
            }
            else
            {
                lblStatus.Invoke(new Action(
                    () =>
                    {
                        lblStatus.Text = "当前存在最新版本" + upgradeVersion + "，点击更新。。。";
                    }));


                // The Upgrade button is left enabled on this path.
                return true;
            }
        }

        /// <summary>
        /// 启动线程监控是否有最新版本更新
        /// </summary>
        private void BeginCheckAsync()
        {
            Func<bool> func = CheckVersionAndUpgrade;

            // The delegate is passed as the async state, so EndCheckAsync can call EndInvoke on
            // it.
            IAsyncResult iar = func.BeginInvoke(new AsyncCallback(EndCheckAsync), func);

            lblStatus.Text = "正在检测更新，请稍候。。。";
        }

        /// <summary>
        /// 线程停止后执行的操作
        /// </summary>
        private void EndCheckAsync(IAsyncResult iar)
        {
            // Runs on the worker thread when the check ends; EndInvoke rethrows any exception the
            // check raised, and that message is then shown in the label.
            Func<bool> func = (Func<bool>)iar.AsyncState;
            bool bl;
            try
            {
                bl = func.EndInvoke(iar);
            }
            catch (Exception ex)
            {
                lblStatus.Invoke(new Action(
                    () =>
                    {
                        lblStatus.Text = "检测更新失败：" + ex.Message;
                        btnUpgrade.Enabled = false;
                    }));

                return;
            }

            // Subscribers are called on this worker thread, not the UI thread, and only after a
            // check that did not throw.
            if (OnExistUpgradeVersionEventHandler != null)
            {
                OnExistUpgradeVersionEventHandler(bl);
            }
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancelling closes and disposes the form, then launches the existing executable from
            // the startup folder.
            this.Close();
            this.Dispose();
            Process.Start(Application.StartupPath+@"\LogAnalysiser.exe");
        }

        /// <summary>
        /// 更新按钮事件
        /// </summary>
        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            if (client == null)
            {
                client = new UpgradeFormApplication.UpgradeWebService.Service1SoapClient();
            }

            // The service's file name value is used as the download URL, and the download
            // overwrites LogAnalysiser.exe in the startup folder.
            string url = client.GetUpgradeFileName();
            string fileName = Application.StartupPath + @"\LogAnalysiser.exe";

            BeginDownload(url, fileName, upgradePrograssBar, lblStatus);
        }

        /// <summary>
        /// 启动线程下载最新版本
        /// </summary>
        private void BeginDownload(string url, string filename, ProgressBar progress, Label label)
        {
            Action<string, string, ProgressBar, Label> action = DownLoadVersion;

            // The action itself is the async state, which lets EndDownload recover it for
            // EndInvoke.
            IAsyncResult iar = action.BeginInvoke(url, filename, progress, label, new AsyncCallback(EndDownload), action);
        }

        /// <summary>
        /// 下载线程停止后执行的动作
        /// </summary>
        private void EndDownload(IAsyncResult iar)
        {
            Action<string, string, ProgressBar, Label> action = (Action<string, string, ProgressBar, Label>)iar.AsyncState;
            try
            {
                // A failed download, including an incomplete one, only reports the error; the
                // program is not restarted.
                action.EndInvoke(iar);
            }
            catch (Exception ex)
            {
                lblStatus.Invoke(new Action(
                    () =>
                    {
                        lblStatus.Text = "更新失败：" + ex.Message;
                    }));

                return;
            }

            lblStatus.Invoke(new Action(
                () =>
                {
                    lblStatus.Text = "更新完毕。";
                }
                ));

            // After a short pause showing the message, the updated executable is started and this
            // application exits.
            Thread.Sleep(1000);
            string fileName = Application.StartupPath + @"\LogAnalysiser.exe";
            Process.Start(fileName);

            Application.Exit();
        }

        /// <summary>
        /// 下载最新文件
        /// </summary>
        private void DownLoadVersion(string url, string filename, ProgressBar progress, Label label)
        {
            int percent = 0;

            //从Uri地址创建HttpWebRequest对象  
            HttpWebRequest httprequest = (HttpWebRequest)WebRequest.Create(url);
            httprequest.ContentType = "application/octet-stream";

            httprequest.Credentials = CredentialCache.DefaultCredentials;
            //获取响应内容  
            using (HttpWebResponse httpreponse = (HttpWebResponse)httprequest.GetResponse())
            {
                // ContentLength is -1 when the server sends no length; Math.Max then sets the bar
                // maximum to 0, and the completeness check below is skipped.
                long totalBytes = httpreponse.ContentLength;

                progress.Invoke(new Action(
                    () =>
                    {
                        progress.Maximum = (int)Math.Max(totalBytes, 0);
                    }));

                //从响应中获取流
                Stream responseStream = httpreponse.GetResponseStream();

                //创建文件流，先写入临时文件，下载完整后再替换原文件
                using (Stream filestream = new FileStream(filename + ".tmp", FileMode.Create))
                {
                    long totalDownloadBytes = 0;

                    byte[] byteBuffer = new byte[1024];
                    int currentSize = responseStream.Read(byteBuffer, 0, byteBuffer.Length);
                    //开始接收数据并写入文件
                    while (currentSize > 0)
                    {
                        totalDownloadBytes = totalDownloadBytes + currentSize;
                        filestream.Write(byteBuffer, 0, currentSize);

                        // Invoke waits for the UI thread, so the closure sees the current byte
                        // count; Math.Min keeps Value within Maximum.
                        progress.Invoke(new Action(
                            () =>
                            {
                                progress.Value = (int)Math.Min(totalDownloadBytes, progress.Maximum);
                            }));



                        currentSize = responseStream.Read(byteBuffer, 0, byteBuffer.Length);
                        // For example, with a length of 2048, two 1024-byte chunks bring the total
                        // to 2048 and percent to 100.
                        percent = (int)(((float)totalDownloadBytes / (float)totalBytes) * 100);

                        label.Invoke(new Action(
                            () =>
                            {
                                label.Text = "当前已经更新：" + percent.ToString() + "%";
                            }));
                    }

                    responseStream.Close();
                    filestream.Close();

                    //连接中途断开时下载不完整，保留原文件
                    if (totalBytes >= 0 && totalDownloadBytes != totalBytes)
                    {
                        // Throwing here leaves the target executable untouched, because only the
                        // .tmp file has been written; the failure surfaces in EndDownload.
                        throw new IOException("下载不完整。");
                    }
                }
            }

            // Reached when the loop ends without an exception; the temporary file overwrites the
            // target and is then deleted.
            File.Copy(filename + ".tmp", filename, true);
            File.Delete(filename + ".tmp");
        }
    }
}
