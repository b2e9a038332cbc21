using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace renraZo.Tests
{
    /// <summary>
    /// Starts MideroECIOProg.exe from an install folder of its own (under Xvfb), as the config's
    /// Args and the command line select.
    /// </summary>
    [Collection("GUI")]
    public class GuiCommandLineTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "MideroECIO-" + Guid.NewGuid().ToString("N"));

        public GuiCommandLineTests()
        {
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        void Run(string configArgs, params string[] args)
        {
            string cfg = Path.Combine(dir, "CfgRENRAZO.xml");
            File.WriteAllText(cfg, File.ReadAllText(cfg).Replace("Args=\"\"", "Args=\"" + configArgs + "\""));
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "MideroECIOProg.exe") + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
            };
            psi.EnvironmentVariables["RENRAZO_SIM_DIR"] = Path.Combine(dir, "sim");
            using (var p = Process.Start(psi))
            {
                Assert.True(p.WaitForExit(60000));
            }
        }

        [Fact]
        public void IspVersionToFile()
        {
            // The EC shows the firmware in its flash: a blank chip gives 2255-255-255.
            Run("renrazo -v1");
            Assert.StartsWith("2255-255-255 ", File.ReadAllLines(Path.Combine(dir, "ver.txt"))[0]);
        }
    }
}
