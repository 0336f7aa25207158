/*
 * Exercises UpgradeFrm in two ways: inside the test process, and as upgrade.exe under mono driven
 * by xdotool keys. In both, a Stub or a BreakingService answers on port 8731. Outcomes are read
 * from the check's return value, the raised event, and the bytes and version of the folder's
 * LogAnalysiser.exe. The config written by its splash also shows whether LogAnalysiser.exe
 * started. CommonUntil is checked against bin/'s files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace LogAnalysiser.Tests
{
    public class UpgradeFrmTests
    {
        static string Served(string what)
        {
            return what == "higher" ? Support.HigherVersion : what == "same" ? Support.Bin : Support.FolderWith();
        }

        [Theory]
        [InlineData("higher", true)]
        [InlineData("same", false)]
        [InlineData("none", false)]
        public void CheckComparesServedVersionWithInstalledOne(string served, bool expected)
        {
            // The installed LogAnalysiser.exe is bin/'s, copied beside the tests.
            using (new Stub(Served(served)))
            using (UpgradeFrm form = new UpgradeFrm())
            {
                // Reading Handle creates the window handle, which Invoke from another thread
                // needs.
                IntPtr handle = form.Handle;
                // As on load, the check runs off the form's thread, which pumps its Invoke calls.
                Task<bool> check = Task.Run(() => form.CheckVersionAndUpgrade());
                while (!check.IsCompleted)
                    Application.DoEvents();
                // Result is read only after completion, so it never blocks the pumping thread.
                Assert.Equal(expected, check.Result);
            }
        }

        [Fact]
        public void LoadHandsCheckResultToSubscriber()
        {
            using (new Stub(Support.HigherVersion))
            using (UpgradeFrm form = new UpgradeFrm())
            {
                bool? raised = null;
                // raised stays null until the event fires, which tells "not yet" apart from a
                // false result.
                form.OnExistUpgradeVersionEventHandler += flag => raised = flag;
                form.Show();
                Stopwatch watch = Stopwatch.StartNew();
                // Show raises Load, which starts the check; messages are pumped for up to 30
                // seconds.
                while (raised == null && watch.ElapsedMilliseconds < 30000)
                    Application.DoEvents();
                // Assert.True fails on a null bool?, so a timeout fails here too.
                Assert.True(raised);
            }
            // Lets the window go, or a later test's keys may find it.
            Application.DoEvents();
        }

        [Fact]
        public void UpdateDownloadsServedVersionOverLogAnalysiser()
        {
            string folder = Support.FolderWith("LogAnalysiser.exe", "upgrade.exe", "upgrade.exe.config");

            using (new Stub(Support.HigherVersion))
            using (Process upgrade = Support.Run("mono", "upgrade.exe", folder))
            {
                Support.PressInUpgradeWindow("Return");
                Assert.True(upgrade.WaitForExit(30000), "upgrade.exe does not end after the update");
                Assert.Equal("1.1.0.0", AssemblyName.GetAssemblyName(Path.Combine(folder, "LogAnalysiser.exe")).Version.ToString());
                // The new LogAnalysiser.exe starts: its splash writes its missing config.
                Assert.True(Support.WaitFor(() => File.Exists(Path.Combine(folder, "LogAnalysiser.exe.config")), 20000));
            }
        }

        [Fact]
        public void UpdateBrokenOffKeepsLogAnalysiserAndWindow()
        {
            string folder = Support.FolderWith("LogAnalysiser.exe", "upgrade.exe", "upgrade.exe.config");
            byte[] installed = File.ReadAllBytes(Path.Combine(folder, "LogAnalysiser.exe"));

            // Takes port 8731 in place of the Stub and offers half of the higher build's bytes.
            using (new BreakingService(File.ReadAllBytes(Path.Combine(Support.HigherVersion, "LogAnalysiser.exe"))))
            using (Process upgrade = Support.Run("mono", "upgrade.exe", folder))
            {
                Support.PressInUpgradeWindow("Return");
                // The process still running after three seconds shows the broken download did not
                // end it.
                Assert.False(upgrade.WaitForExit(3000), "upgrade.exe ends after a broken download");
                // Byte-for-byte equality shows the partial download did not replace the installed
                // file.
                Assert.Equal(installed, File.ReadAllBytes(Path.Combine(folder, "LogAnalysiser.exe")));
                // Killed here because it stays open; the using then only disposes the handle.
                upgrade.Kill();
            }
        }

        [Fact]
        public void CancelClosesAndStartsLogAnalysiserWhenServiceIsUnreachable()
        {
            string folder = Support.FolderWith("LogAnalysiser.exe", "upgrade.exe", "upgrade.exe.config");

            // Nothing listens on 8731 in this test, so the version check fails.
            using (Process upgrade = Support.Run("mono", "upgrade.exe", folder))
            {
                Assert.False(upgrade.WaitForExit(3000), "upgrade.exe ends when the check fails");
                Support.PressInUpgradeWindow("alt+c");
                Assert.True(upgrade.WaitForExit(30000), "upgrade.exe does not close on Cancel");
                Assert.True(Support.WaitFor(() => File.Exists(Path.Combine(folder, "LogAnalysiser.exe.config")), 20000), "LogAnalysiser.exe does not start");
            }
        }
    }

    /// <summary>A web service at upgrade.exe.config's address that offers an update and breaks its download off halfway.</summary>
    sealed class BreakingService : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        public BreakingService(byte[] update)
        {
            listener.Prefixes.Add("http://127.0.0.1:8731/");
            listener.Start();
            // A background thread lets the constructor return and does not keep the test process
            // alive.
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (HttpListenerException) { return; }
                    context.Request.InputStream.CopyTo(Stream.Null);
                    string action = context.Request.Headers["SOAPAction"];
                    byte[] body = action == null ? update : Encoding.UTF8.GetBytes(Envelope(action.Trim('"').Substring("http://tempuri.org/".Length)));
                    context.Response.ContentLength64 = body.Length;
                    // The full length is announced, but a download gets only half, e.g. 100 of 200
                    // bytes. Abort then resets the connection, so the client sees a truncated
                    // body.
                    context.Response.OutputStream.Write(body, 0, action == null ? body.Length / 2 : body.Length);
                    if (action == null)
                        context.Response.Abort();
                    else
                        context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        static string Envelope(string name)
        {
            // Any operation other than GetUpgradeVersion gets the download URL, which points back
            // at this listener.
            string result = name == "GetUpgradeVersion" ? "1.1.0.0" : "http://127.0.0.1:8731/LogAnalysiser.exe";
            return "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><" + name + "Response xmlns=\"http://tempuri.org/\"><"
                + name + "Result>" + result + "</" + name + "Result></" + name + "Response></soap:Body></soap:Envelope>";
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    public class CommonUntilTests
    {
        [Fact]
        public void VersionsComeFromInstalledExeWhateverTheWorkingFolderAndFromUpgradeExe()
        {
            string working = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Support.HigherVersion;
            try
            {
                Assert.Equal(AssemblyName.GetAssemblyName(Path.Combine(Support.Bin, "LogAnalysiser.exe")).Version.ToString(), CommonUntil.GetApplicationVersionFromExeFile());
                // The second value is compared with upgrade.exe's file version, not
                // LogAnalysiser.exe's.
                Assert.Equal(FileVersionInfo.GetVersionInfo(Path.Combine(Support.Bin, "upgrade.exe")).FileVersion, CommonUntil.GetApplicationVersionFromAssembly());
            }
            finally
            {
                Environment.CurrentDirectory = working;
            }
        }
    }
}
