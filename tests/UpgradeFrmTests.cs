using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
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
        public void CheckComparesServedVersionWithWorkingFolders(string served, bool expected)
        {
            string working = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Support.Bin;
            try
            {
                using (new Stub(Served(served)))
                using (UpgradeFrm form = new UpgradeFrm())
                {
                    IntPtr handle = form.Handle;
                    // As on load, the check runs off the form's thread, which pumps its Invoke calls.
                    Task<bool> check = Task.Run(() => form.CheckVersionAndUpgrade());
                    while (!check.IsCompleted)
                        Application.DoEvents();
                    Assert.Equal(expected, check.Result);
                }
            }
            finally
            {
                Environment.CurrentDirectory = working;
            }
        }

        [Fact]
        public void LoadHandsCheckResultToSubscriber()
        {
            string working = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Support.Bin;
            try
            {
                using (new Stub(Support.HigherVersion))
                using (UpgradeFrm form = new UpgradeFrm())
                {
                    bool? raised = null;
                    form.OnExistUpgradeVersionEventHandler += flag => raised = flag;
                    form.Show();
                    Stopwatch watch = Stopwatch.StartNew();
                    while (raised == null && watch.ElapsedMilliseconds < 30000)
                        Application.DoEvents();
                    Assert.True(raised);
                }
            }
            finally
            {
                Environment.CurrentDirectory = working;
            }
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
        public void CancelClosesAndStartsLogAnalysiser()
        {
            string folder = Support.FolderWith("LogAnalysiser.exe", "upgrade.exe", "upgrade.exe.config");

            using (new Stub(Support.Bin))
            using (Process upgrade = Support.Run("mono", "upgrade.exe", folder))
            {
                Support.PressInUpgradeWindow("alt+c");
                Assert.True(upgrade.WaitForExit(30000), "upgrade.exe does not close on Cancel");
                Assert.True(Support.WaitFor(() => File.Exists(Path.Combine(folder, "LogAnalysiser.exe.config")), 20000), "LogAnalysiser.exe does not start");
            }
        }
    }

    public class CommonUntilTests
    {
        [Fact]
        public void VersionsComeFromWorkingFoldersExeAndFromUpgradeExe()
        {
            string working = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Support.HigherVersion;
            try
            {
                Assert.Equal("1.1.0.0", CommonUntil.GetApplicationVersionFromExeFile());
                Assert.Equal(FileVersionInfo.GetVersionInfo(Path.Combine(Support.Bin, "upgrade.exe")).FileVersion, CommonUntil.GetApplicationVersionFromAssembly());
            }
            finally
            {
                Environment.CurrentDirectory = working;
            }
        }
    }
}
