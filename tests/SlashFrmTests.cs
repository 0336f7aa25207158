/*
 * Starts LogAnalysiser.exe under mono in a fresh folder that has no config. It checks that the
 * splash exits on its own with code 0 within 20 seconds and leaves a config whose root is
 * configuration.
 */
using System.IO;
using System.Diagnostics;
using System.Xml.Linq;
using Xunit;

namespace LogAnalysiser.Tests
{
    public class SlashFrmTests
    {
        [Fact]
        public void SplashRecreatesMissingConfigAndEnds()
        {
            string folder = Support.FolderWith("LogAnalysiser.exe");

            using (Process splash = Support.Run("mono", "LogAnalysiser.exe", folder))
            {
                Assert.True(splash.WaitForExit(20000), "the splash does not close by itself");
                Assert.Equal(0, splash.ExitCode);
            }
            Assert.Equal("configuration", XDocument.Load(Path.Combine(folder, "LogAnalysiser.exe.config")).Root.Name.LocalName);
        }
    }
}
