/*
 * Runs the DP Refresher panel in this process and drives it through its private controls, which it
 * reaches by reflection. Each test instance saves the bytes of the panel's config file and makes a
 * new temp folder. Dispose writes those bytes back and deletes the folder, so no test leaves
 * settings or files behind. Run starts a job and blocks on the engine's worker thread before it
 * checks the error text, so each step begins only after the previous job has ended.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using renraZo.FunDpRefresher;
using renraZo.Util;
using Xunit;

namespace renraZo.Tests
{
    /// <summary>
    /// Drives the DP Refresher panel in this process, on the DP701 behind the board's bridge.
    /// </summary>
    [Collection("GUI")]
    public class DpPanelTests : IDisposable
    {
        /// <summary>
        /// The panel saves settings here during a run (the EDID selection checked below is read
        /// back from this file), which is why the constructor keeps its bytes for Dispose to
        /// restore.
        /// </summary>
        readonly string cfgPath = WelveVan.InstallPath + CfgDpRefresher.strConfigFileName;
        readonly byte[] cfgSaved;
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so every test instance gets its own
        /// folder name.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "Dp-" + Guid.NewGuid().ToString("N"));
        readonly DpRefresherCtrl panel;
        readonly DpSetting1 setting;

        public DpPanelTests()
        {
            cfgSaved = System.IO.File.ReadAllBytes(cfgPath);
            Directory.CreateDirectory(dir);
            renraZo.Hardware.DrvMyPortIO.Initiate();
            panel = new DpRefresherCtrl();
            // The named private fields are looked up by name. If one is renamed, GetField returns
            // null, and GetValue then throws NullReferenceException instead of a clear test
            // failure.
            setting = (DpSetting1)typeof(DpRefresherCtrl).GetField("dpSetting1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
        }

        public void Dispose()
        {
            panel.Dispose();
            System.IO.File.WriteAllBytes(cfgPath, cfgSaved);
            Directory.Delete(dir, true);
        }

        T Get<T>(string name)
        {
            return (T)typeof(DpSetting1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(setting);
        }

        /// <summary>
        /// The wait is at most 120000 ms. Join returns false on timeout, which fails the assertion.
        /// An empty strErr afterwards is what counts as success.
        /// </summary>
        void Run(string button, ComboBox location, string file, bool bProgram)
        {
            (bProgram ? Get<RadioButton>("rdoBtnProgram") : Get<RadioButton>("rdoBtnDump")).Checked = true;
            // The path goes in at index 0 rather than being appended, so SelectedIndex 0 picks it
            // whatever the list already held.
            location.Items.Insert(0, file);
            location.SelectedIndex = 0;
            Get<Button>(button).PerformClick();
            object engine = typeof(DpRsEngine).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.True(((Thread)typeof(DpRsEngine).GetField("thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine)).Join(120000));
            Assert.Equal("", DpRsEngine.strErr);
            // The job unlocks through the main window, which these tests leave out.
            panel.UnlockControl();
        }

        /// <summary>
        /// The same seed gives the same bytes each time on a given runtime, so a failure can be
        /// repeated.
        /// </summary>
        string Data(string name, int size, int seed)
        {
            byte[] data = new byte[size];
            new Random(seed).NextBytes(data);
            string path = Path.Combine(dir, name);
            System.IO.File.WriteAllBytes(path, data);
            return path;
        }

        [Fact]
        public void ScalerFirmwareAndEdidProgramAndDump()
        {
            Get<ComboBox>("cboImage").Text = "ALL";
            // 0x180000 bytes is 1.5 MiB. The dump to scaler-d.bin must match the programmed image
            // byte for byte.
            string image = Data("scaler.bin", 0x180000, 10);
            Run("btnExecScaler", Get<ComboBox>("cboLocationScaler"), image, true);
            Run("btnExecScaler", Get<ComboBox>("cboLocationScaler"), Path.Combine(dir, "scaler-d.bin"), false);
            Assert.Equal(System.IO.File.ReadAllBytes(image), System.IO.File.ReadAllBytes(Path.Combine(dir, "scaler-d.bin")));

            Get<ComboBox>("cboEdidSel").Text = "VGA_EDID";
            Get<ComboBox>("cboEdidLen").SelectedIndex = 0;
            string edid = Data("edid.bin", 128, 11);
            Run("btnExecEdid", Get<ComboBox>("cboLocationEdid"), edid, true);
            Run("btnExecEdid", Get<ComboBox>("cboLocationEdid"), Path.Combine(dir, "edid-d.bin"), false);
            Assert.Equal(System.IO.File.ReadAllBytes(edid), System.IO.File.ReadAllBytes(Path.Combine(dir, "edid-d.bin")));
            // This reads the setting back from the config file, not from the control, so it shows
            // the run saved the choice.
            Assert.Equal(DpCfgEdidSel.VGA_EDID, CfgDpRefresher.Load().DpCfg.EdidSel);

            // Get Version belongs to the 6681.
            ((ToolStripComboBox)typeof(DpRefresherCtrl).GetField("tsCboBoxeSIO", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel)).Text = "renraZo_6681";
            Get<Button>("btnGetVersion").PerformClick();
            byte[] data = System.IO.File.ReadAllBytes(image);
            // The expected text is the first four image bytes in two-digit uppercase hex with
            // single spaces; for example 0x0A, 0xFF, 0x03, 0x40 give "0A FF 03 40".
            Assert.Equal(string.Format("{0:X2} {1:X2} {2:X2} {3:X2}", data[0], data[1], data[2], data[3]), Get<Label>("labScalerFwInfo").Text);
        }

        [Fact]
        public void EdidOfTheWrongSizeIsRefused()
        {
            // 100 bytes is neither 128 nor 256. The job is refused at the click, so nothing is
            // waited on and the panel stays enabled, with no UnlockControl needed.
            string edid = Data("bad.bin", 100, 12);
            Get<RadioButton>("rdoBtnProgram").Checked = true;
            ComboBox location = Get<ComboBox>("cboLocationEdid");
            location.Items.Insert(0, edid);
            location.SelectedIndex = 0;
            Get<Button>("btnExecEdid").PerformClick();
            Assert.Equal("File Size Error. (must be 128 or 256 bytes)", DpRsEngine.strErr);
            Assert.True(panel.Enabled);

            // A size box cleared to type a new value starts no job.
            Get<NumEdit>("numEditSize").Text = "";
            Get<Button>("btnExecScaler").PerformClick();
            // strErr still holding the earlier refusal text is the only sign here that the click
            // started nothing.
            Assert.Equal("File Size Error. (must be 128 or 256 bytes)", DpRsEngine.strErr);
        }

        [Fact]
        public void SilentRunsReportTheirFailure()
        {
            // The version file can't be written: the scaler's MPU, stopped for the read, runs again.
            string ver = WelveVan.InstallPath + "ver.txt";
            // A folder with that name makes any write of the file fail. The finally block removes
            // it even if GetVersion throws, so later tests can write the file.
            Directory.CreateDirectory(ver);
            try
            {
                DpUtil.GetVersion();
            }
            finally
            {
                Directory.Delete(ver);
            }
            Assert.Equal(-1, Environment.ExitCode);
            byte[] mpu = new byte[1];
            // The write holds only the register number, so nothing is stored. The read then
            // returns register 0xBC of the simulated DP701.
            renraZo.Hardware.SimDp701.Transfer(renraZo.Hardware.SimDp701.Control7, new byte[] { 0xBC }, mpu);
            Assert.Equal(0x00, mpu[0]);

            // A failed switch after one that succeeded, as the EDID dumps of Kestrel0 run.
            Environment.ExitCode = 0;
            DpRefresherCtrl.args = new string[] { "/DP-X" };
            DpUtil.CommandMode();
            // args is static and ExitCode becomes the process's exit code when it ends, so both
            // are reset here to keep them from leaking into later tests or the runner's result.
            DpRefresherCtrl.args = null;
            Assert.Equal(1, Environment.ExitCode);
            Environment.ExitCode = 0;
        }
    }
}
