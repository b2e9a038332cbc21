/*
 * Drives the Scalar Refresher panel against the scalar of the simulated board. It builds the panel
 * without a host form, with port I/O set up first, and restores the configuration file afterwards.
 * Each job runs on the engine's own thread. Click waits for that thread through reflection and
 * then unlocks the panel itself. One test programs an image and reads it back. The other checks
 * that a bad bank range and a bad version date are refused before any job starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using renraZo.FunScalarRefresher;
using renraZo.Util;
using Xunit;

namespace renraZo.Tests
{
    /// <summary>
    /// Drives the Scalar Refresher panel in this process, on the scalar of the simulated board.
    /// </summary>
    [Collection("GUI")]
    public class ScalarPanelTests : IDisposable
    {
        readonly string cfgPath = WelveVan.InstallPath + CfgScalarRefresher.strConfigFileName;
        readonly byte[] cfgSaved;
        readonly string dir = Path.Combine(Path.GetTempPath(), "Scalar-" + Guid.NewGuid().ToString("N"));
        readonly ScalarRsCtrl panel;

        public ScalarPanelTests()
        {
            // The panel writes its settings to this file, so the original bytes are kept for
            // Dispose.
            cfgSaved = File.ReadAllBytes(cfgPath);
            Directory.CreateDirectory(dir);
            // Port I/O is set up before the panel is constructed.
            renraZo.Hardware.DrvMyPortIO.Initiate();
            panel = new ScalarRsCtrl();
        }

        public void Dispose()
        {
            panel.Dispose();
            File.WriteAllBytes(cfgPath, cfgSaved);
            Directory.Delete(dir, true);
        }

        T Get<T>(string name)
        {
            return (T)typeof(ScalarRsCtrl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
        }

        void Click(string button)
        {
            Get<Button>(button).PerformClick();
            object engine = typeof(ScalarRsEngine).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Reads the engine's static singleton and joins its worker thread for up to 120000 ms,
            // two minutes. A job that hangs fails the assert instead of blocking the run.
            Assert.True(((Thread)typeof(ScalarRsEngine).GetField("thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine)).Join(120000));
            // The job unlocks through the main window, which these tests leave out.
            panel.UnlockControl();
        }

        void Location(string path)
        {
            ComboBox cbo = Get<ComboBox>("cboLocation");
            // Same pattern as the combo boxes in the register tests: insert the path at index 0,
            // then select it.
            cbo.Items.Insert(0, path);
            cbo.SelectedIndex = 0;
        }

        /// <summary>
        /// A two-bank image dated yyyyMMdd in its version block.
        /// </summary>
        string Image(string date)
        {
            byte[] data = new byte[0x18000];
            // Seed 8 gives the same pseudo-random contents on every run, so a dump can be compared
            // byte for byte.
            new Random(8).NextBytes(data);
            // Copies exactly 8 ASCII bytes. "20240315" and "2024-3-1" both have 8 characters.
            Array.Copy(Encoding.ASCII.GetBytes(date), 0, data, ScalarRsUtil.VersionDateOffset, 8);
            string path = Path.Combine(dir, "scalar.bin");
            File.WriteAllBytes(path, data);
            return path;
        }

        [Fact]
        public void ProgramThroughBridgeThenDumpAndInfoThroughExerciser()
        {
            string image = Image("20240315");
            Get<RadioButton>("rdoBtneSIO").Checked = true;
            Get<RadioButton>("rdoBtnProgram").Checked = true;
            Get<CheckBox>("chkBox_CheckVer").Checked = true;
            Location(image);
            Click("btnExec");
            Assert.Equal("", ScalarRsUtil.strErr);
            Assert.StartsWith("Winbond 8M-bit   Size: 1M bytes", Get<Label>("labFlashInfo").Text);
            XPTable.Models.Table table = (XPTable.Models.Table)typeof(ProgramFileUC).GetField("tableFile", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<ProgramFileUC>("programFileUC1"));
            // The CRC shown for bank 0 after programming, compared again after the version read.
            string bank0Crc = table.TableModel.Rows[0].Cells[2].Text;

            Get<RadioButton>("rdoBtnSMBusExerciser").Checked = true;
            Get<RadioButton>("rdoBtnDump").Checked = true;
            Get<ComboBox>("cboBoxBankStart").SelectedIndex = 0;
            // Banks 0 to 1 make a 0x20000-byte dump.
            Get<ComboBox>("cboBoxBankEnd").SelectedIndex = 1;
            Location(Path.Combine(dir, "dump.bin"));
            Click("btnExec");
            byte[] dump = File.ReadAllBytes(Path.Combine(dir, "dump.bin"));
            Assert.Equal(0x20000, dump.Length);
            Assert.Equal(File.ReadAllBytes(image), dump.Take(0x18000));
            // The first 0x18000 bytes match the programmed image. The remaining 0x8000 bytes were
            // never programmed and must read back as 0xFF.
            Assert.True(dump.Skip(0x18000).All(b => b == 0xFF));

            // Clears the date so that only the version read can fill it in again.
            ScalarRsUtil.fileVer.strDate = "";
            Click("btnGetVersion");
            Assert.Equal("20240315", ScalarRsUtil.fileVer.strDate);
            // The bank read back shows the CRC of the bank that was programmed.
            Assert.Equal(bank0Crc, table.TableModel.Rows[0].Cells[2].Text);
        }

        [Fact]
        public void WrongInputsAreRefused()
        {
            // Start bank 2 after end bank 1 is an invalid range.
            Get<ComboBox>("cboBoxBankStart").SelectedIndex = 2;
            Get<ComboBox>("cboBoxBankEnd").SelectedIndex = 1;
            Get<RadioButton>("rdoBtnDump").Checked = true;
            Location(Path.Combine(dir, "never.bin"));
            // Calls PerformClick directly instead of Click, since no job thread should start.
            Get<Button>("btnExec").PerformClick();
            Assert.False(File.Exists(Path.Combine(dir, "never.bin")));

            Get<ComboBox>("cboBoxBankStart").SelectedIndex = 0;
            Get<RadioButton>("rdoBtnProgram").Checked = true;
            Get<CheckBox>("chkBox_CheckVer").Checked = true;
            // "2024-3-1" is not yyyyMMdd, so with the version check on, programming must be
            // refused.
            Location(Image("2024-3-1"));
            Get<Button>("btnExec").PerformClick();
            // Jobs lock the panel, so an enabled panel shows that no job was started.
            Assert.True(panel.Enabled);
        }
    }
}
