using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// The tests share the stub's port and the display, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LogAnalysiser.Tests
{
    static class Support
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
        public static readonly string Bin = Path.Combine(Root, "bin");
        /// <summary>
        /// Folder beside the test output holding the newer LogAnalysiser.exe build, which the
        /// update test expects at version 1.1.0.0.
        /// </summary>
        public static readonly string HigherVersion = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update");

        /// <summary>A fresh folder holding copies of the named files of bin/.</summary>
        public static string FolderWith(params string[] files)
        {
            // A GUID name gives each call its own folder; with no file names the folder stays
            // empty.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in files)
                File.Copy(Path.Combine(Bin, file), Path.Combine(folder, file));
            return folder;
        }

        public static Process Run(string program, string arguments, string folder)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.WorkingDirectory = folder;
            info.UseShellExecute = false;
            // With all, mono resolves paths case-insensitively and accepts backslashes, as in
            // XmlOperation's config path.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }

        /// <summary>Waits for upgrade.exe's window, focuses it and types the keys.</summary>
        public static void PressInUpgradeWindow(string keys)
        {
            using (Process xdotool = Run("xdotool", "search --sync --onlyvisible --name welnorio windowfocus --sync key " + keys, Root))
            {
                // A hung xdotool is killed after 30 seconds, so the test cannot block forever.
                if (!xdotool.WaitForExit(30000))
                    xdotool.Kill();
                Assert.Equal(0, xdotool.ExitCode);
            }
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
                Thread.Sleep(50);
            // Checks once more after the deadline, so a condition met during the last 50 ms sleep
            // still counts.
            return condition();
        }
    }

    /// <summary>The upgrade web service's stand-in, serving a folder at upgrade.exe.config's address.</summary>
    sealed class Stub : IDisposable
    {
        readonly Process process;

        public Stub(string folder)
        {
            process = Support.Run("mono", "\"" + Path.Combine(Support.Root, "stubs", "UpgradeWebService", "bin", "UpgradeWebService.exe") + "\" http://127.0.0.1:8731/ \"" + folder + "\"", Support.Root);
            // Polls with TCP connects, so no request goes out before the listener has started.
            Assert.True(Support.WaitFor(Listening, 20000), "the stub does not listen");
        }

        static bool Listening()
        {
            try
            {
                using (new TcpClient("127.0.0.1", 8731))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            // Kill is the only way to stop the server, whose loop never ends.
            process.Kill();
            process.WaitForExit();
            process.Dispose();
        }
    }
}
