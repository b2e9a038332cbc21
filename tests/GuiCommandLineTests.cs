/*
 * Runs the GUI program under mono from a private copy of the test output folder. Its mode is
 * chosen through the Args attribute of CfgRENRAZO.xml and through command-line switches. Start
 * edits the copied config before each launch and passes the simulator folder as an environment
 * variable. Run and Exit wait for the process to end on its own; tests that open a dialog instead
 * kill it once ver.txt appears, or press a key in its window through xdotool. Results are read
 * from the files the program writes: ver.txt, the EDID dumps and the simulated scalar flash.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
        /// <summary>
        /// One folder per test instance, deleted with all its contents by Dispose.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "MideroECIO-" + Guid.NewGuid().ToString("N"));

        public GuiCommandLineTests()
        {
            Directory.CreateDirectory(dir);
            // Copies every file of the test output folder; MideroECIOProg.exe and CfgRENRAZO.xml,
            // which Start uses from here, must be among them.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        Process Start(string configArgs, params string[] args)
        {
            string cfg = Path.Combine(dir, "CfgRENRAZO.xml");
            // Replaces only an empty Args attribute. Once a test has set it, the next Start finds
            // nothing to replace unless Args is emptied again, as
            // VersionDialogsWriteTheVersionFile does after each round.
            File.WriteAllText(cfg, File.ReadAllText(cfg).Replace("Args=\"\"", "Args=\"" + configArgs + "\""));
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "MideroECIOProg.exe") + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
            };
            psi.EnvironmentVariables["RENRAZO_SIM_DIR"] = Path.Combine(dir, "sim");
            return Process.Start(psi);
        }

        void Run(string configArgs, params string[] args)
        {
            // Waits up to 60 seconds; the exit code is not checked.
            using (var p = Start(configArgs, args))
                Assert.True(p.WaitForExit(60000));
        }

        /// <summary>
        /// Presses a key in the window whose title holds the text, once it shows.
        /// </summary>
        static void PressKey(string title, string key)
        {
            // Polls up to 60 times in half-second steps, about 30 seconds. If no window matches,
            // it returns without pressing anything, and the caller's wait for exit then fails.
            for (int i = 0; i < 60; i++)
            {
                var search = Process.Start(new ProcessStartInfo("xdotool", "search --name \"" + title + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
                string window = search.StandardOutput.ReadToEnd().Trim();
                search.WaitForExit();
                if (window.Length > 0)
                {
                    // A second passes between finding the window and sending the key.
                    System.Threading.Thread.Sleep(1000);
                    Process.Start("xdotool", "key " + key).WaitForExit();
                    return;
                }
                System.Threading.Thread.Sleep(500);
            }
        }

        int Exit(params string[] args)
        {
            using (var p = Start("", args))
            {
                // Allows up to two minutes for the process to end, then returns its exit code.
                Assert.True(p.WaitForExit(120000));
                return p.ExitCode;
            }
        }

        [Fact]
        public void VersionDialogsWriteTheVersionFile()
        {
            // The dialog writes ver.txt as it opens; it is closed by ending the process.
            foreach (string args in new[] { "renrazo -ver", "Kestrel troy" })
            {
                // Deleted first so the wait below sees only a file written in this round.
                string ver = Path.Combine(dir, "ver.txt");
                File.Delete(ver);
                using (var p = Start(args))
                {
                    // Waits at most about 30 seconds for the file, then another half second before
                    // the kill.
                    for (int i = 0; i < 60 && !File.Exists(ver); i++)
                        System.Threading.Thread.Sleep(500);
                    System.Threading.Thread.Sleep(500);
                    p.Kill();
                }
                Assert.Equal(2, File.ReadAllLines(ver).Length);
                // Puts Args back to empty so the next round's Start can set it.
                File.WriteAllText(Path.Combine(dir, "CfgRENRAZO.xml"), File.ReadAllText(Path.Combine(dir, "CfgRENRAZO.xml")).Replace("Args=\"" + args + "\"", "Args=\"\""));
            }
        }

        [Fact]
        public void SilentVersionAndEdidDump()
        {
            byte[] edid = new byte[256];
            new Random(14).NextBytes(edid);
            File.WriteAllBytes(Path.Combine(dir, "edid.bin"), edid);
            // Programs the DP EDID first. "Kestrel0 troy" then writes ver.txt and both EDID dumps:
            // the DP dump must match what was programmed, and the HDMI dump is checked only for
            // its 256-byte length.
            Assert.Equal(0, Exit("/DP-DP-P", "edid.bin"));
            Run("Kestrel0 troy");
            string[] ver = File.ReadAllLines(Path.Combine(dir, "ver.txt"));
            Assert.Equal(2, ver.Length);
            // The version of the configured NCT6683, whose flash is blank.
            Assert.StartsWith("2255-255-255 ", ver[0]);
            Assert.Equal(edid, File.ReadAllBytes(Path.Combine(dir, "edid_dp.bin")));
            Assert.Equal(256, File.ReadAllBytes(Path.Combine(dir, "edid_hdmi.bin")).Length);
        }

        [Fact]
        public void DpSwitches()
        {
            byte[] edid = new byte[256];
            new Random(13).NextBytes(edid);
            File.WriteAllBytes(Path.Combine(dir, "edid.bin"), edid);
            // EDID programmed to HDMI and then dumped to hdmi.bin must come back unchanged.
            Assert.Equal(0, Exit("/DP-HDMI-P", "edid.bin"));
            Assert.Equal(0, Exit("/DP-HDMI-D", "hdmi.bin"));
            Assert.Equal(edid, File.ReadAllBytes(Path.Combine(dir, "hdmi.bin")));

            // With -V:HDMI, ver.txt shows the HDMI EDID bytes 16 and 17 in hex on its fourth line,
            // and the scaler line reads all FF.
            Assert.Equal(0, Exit("/DP-V", "-V:HDMI"));
            string[] ver = File.ReadAllLines(Path.Combine(dir, "ver.txt"));
            Assert.StartsWith("renraZo ", ver[0]);
            Assert.Equal("Scaler FF-FF-FF-FF", ver[1]);
            Assert.Equal(string.Format("HDMI {0:X2}-{1:X2}", edid[16], edid[17]), ver[3]);

            // A 100-byte EDID file is refused with exit 1, as is the unknown switch /DP-X.
            File.WriteAllBytes(Path.Combine(dir, "short.bin"), new byte[100]);
            Assert.Equal(1, Exit("/DP-DP-P", "short.bin"));
            Assert.Equal(1, Exit("/DP-X"));
        }

        [Fact]
        public void ScalarUpdateFromCommandLine()
        {
            byte[] image = new byte[0x10000];
            new Random(9).NextBytes(image);
            string file = Path.Combine(dir, "Scalar.bin");
            File.WriteAllBytes(file, image);
            // The dialog programs even when the panel last saved a Dump.
            string cfg = Path.Combine(dir, "CfgScalarRefresher.xml");
            File.WriteAllText(cfg, File.ReadAllText(cfg).Replace("ActionType=\"Program\"", "ActionType=\"Dump\""));
            // /SR with a file opens the Scalar Refresher dialog; the space key confirms it, and
            // the process must then exit 0.
            using (var p = Start("", "/SR", file))
            {
                PressKey("Scalar Refresher", "space");
                Assert.True(p.WaitForExit(60000));
                Assert.Equal(0, p.ExitCode);
            }
            // The source file is unchanged, so no dump overwrote it, and the simulated scalar
            // flash begins with its 0x10000 bytes.
            Assert.Equal(image, File.ReadAllBytes(file));
            byte[] flash = File.ReadAllBytes(Path.Combine(dir, "sim", "scalar_flash.bin"));
            Assert.Equal(image, flash.Take(0x10000));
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
