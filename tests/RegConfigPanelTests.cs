/*
 * Drives the Register Configuration panel and its profile dialog against a private copy of the
 * sample profile and a generated 64K image. The constructor shows the panel in a host form and
 * snapshots the configuration file. Dispose restores that file, because loading, importing and
 * exporting record the profile and image paths in it. Tests pick a dialog action through private
 * fields read by reflection, then check the grid, the profile file and the image bytes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using renraZo.FunRegConfig;
using renraZo.Util;
using Xunit;

namespace renraZo.Tests
{
    /// <summary>
    /// Drives the Register Configuration panel and its profile dialog in this process.
    /// </summary>
    [Collection("GUI")]
    public class RegConfigPanelTests : IDisposable
    {
        readonly string cfgPath = WelveVan.InstallPath + CfgRegConfig.strConfigFileName;
        /// <summary>
        /// Bytes of the configuration file taken before the test, written back in Dispose.
        /// </summary>
        readonly byte[] cfgSaved;
        /// <summary>
        /// A new GUID per instance gives each test its own folder, since xUnit builds one instance
        /// per test.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "RegConfig-" + Guid.NewGuid().ToString("N"));
        readonly string profile;
        readonly string image;
        readonly Form host = new Form();
        readonly RegConfigCtrl panel = new RegConfigCtrl();

        public RegConfigPanelTests()
        {
            cfgSaved = File.ReadAllBytes(cfgPath);
            Directory.CreateDirectory(dir);
            profile = Path.Combine(dir, "profile.xml");
            // Copies the sample profile so that edits and imports change only the copy.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "profile.xml"), profile);
            image = Path.Combine(dir, "image.bin");
            // Byte i of the image is i & 0xFF, so offset 0x1010 starts as 0x10. Reading 0xAB there
            // after an export proves the export wrote it.
            File.WriteAllBytes(image, Enumerable.Range(0, 0x10000).Select(i => (byte)i).ToArray());
            host.Controls.Add(panel);
            host.Show();
        }

        public void Dispose()
        {
            // The form goes first, taking the panel with it, before the configuration file is
            // restored and the folder deleted.
            host.Dispose();
            File.WriteAllBytes(cfgPath, cfgSaved);
            Directory.Delete(dir, true);
        }

        static T Get<T>(object obj, string name)
        {
            // Reads a private instance field declared on the runtime type. A wrong name makes
            // GetField return null, so the test fails with a NullReferenceException.
            return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>
        /// Runs the dialog's Execute with one of its actions on the given files.
        /// </summary>
        static void Execute(string action, string profilePath, string imagePath)
        {
            using (ConfigDiag dlg = new ConfigDiag())
            {
                dlg.Show();
                // Each path is inserted at index 0 and selected, so it is the current choice
                // whether or not the combo already listed it.
                foreach (var pick in new[] { Tuple.Create("cboProfile", profilePath), Tuple.Create("cboImage", imagePath) })
                {
                    ComboBox cbo = Get<ComboBox>(dlg, pick.Item1);
                    cbo.Items.Insert(0, pick.Item2);
                    cbo.SelectedIndex = 0;
                }
                Get<RadioButton>(dlg, action).Checked = true;
                // PerformClick runs the click handler synchronously, so the action has finished
                // before the dialog is disposed.
                Get<Button>(dlg, "btnExec").PerformClick();
            }
        }

        DataGridView Grid()
        {
            // Assumes the grid is the first child control of the page control.
            return (DataGridView)Get<RegPageUC>(panel, "regPageUC1").Controls[0];
        }

        [Fact]
        public void LoadListsPagesSearchesAndEditsTheProfile()
        {
            // Load needs only a profile, so the image path is empty.
            Execute("rdoBtnLoad", profile, "");
            ToolStripComboBox pages = Get<ToolStripComboBox>(panel, "tsCboBoxPage");
            Assert.Equal(new[] { "Page 0", "Page 1", "Page 2" }, pages.Items.Cast<string>());
            Assert.Equal(new[] { "0x0010", "0x0011" }, Grid().Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            // Loading records the chosen profile as the default in the configuration file.
            Assert.Equal(profile, CfgRegConfig.Load().ProfileList.DefaultProfile);

            // A second search leaves only the row it found selected.
            Get<ToolStripTextBox>(panel, "tsTxtBoxSearch").Text = "VRTC_CFG1";
            // The test relies on setting Text alone to run a search.
            Get<ToolStripTextBox>(panel, "tsTxtBoxSearch").Text = "VRTC_CFG0";
            Assert.Equal(new[] { 0 }, Grid().SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));

            // The last VSB page is reachable by search.
            Get<ToolStripTextBox>(panel, "tsTxtBoxSearch").Text = "VSB_PAGE2";
            Assert.Equal(2, pages.SelectedIndex);
            Assert.True(Grid().Rows[0].Selected);
            Assert.Equal("C3", Grid().Rows[0].Cells[2].Value);

            // A name in several groups shows its first match.
            Get<ToolStripTextBox>(panel, "tsTxtBoxSearch").Text = "V";
            // "V" matches in more than one group, and the search lands on page 0.
            Assert.Equal(0, pages.SelectedIndex);
            Get<ToolStripTextBox>(panel, "tsTxtBoxSearch").Text = "VSB_PAGE2";

            // Column 2 of row 0 on page 2 holds the value that the VSB_PAGE2 search showed as
            // "C3".
            Grid().CurrentCell = Grid().Rows[0].Cells[2];
            Grid().BeginEdit(false);
            Grid().EditingControl.Text = "7e";
            Grid().EndEdit();
            // Lets pending window messages run before the profile file is read back.
            Application.DoEvents();
            RegItem item = CfgRegProfile.LoadFile(profile).ModuleCfgs[1].RegGroup[0].RegItem[1];
            Assert.Equal(new byte[] { 0x7E }, item.Value);
        }

        [Fact]
        public void ExportThenImportMoveValuesBetweenProfileAndImage()
        {
            // Turns CRC generation off in the profile copy before exporting.
            File.WriteAllText(profile, File.ReadAllText(profile).Replace("GenerateCrc=\"true\"", "GenerateCrc=\"false\""));
            Execute("rdoBtnExport", profile, image);
            byte[] data = File.ReadAllBytes(image);
            Assert.Equal(0xAB, data[0x1010]);
            Assert.Equal(0xC3, data[0x8134]);

            // Changes one byte in the image so the import has a known value to bring back.
            data[0x8005] = 0x11;
            File.WriteAllBytes(image, data);
            Execute("rdoBtnImport", profile, image);
            Assert.Equal(new byte[] { 0x11 }, CfgRegProfile.LoadFile(profile).ModuleCfgs[1].RegGroup[0].RegItem[0].Value);
            // Importing records the image as the first entry of the image list.
            Assert.Equal(image, CfgRegConfig.Load().ImageList.FilePaths[0].Path);
        }

        [Fact]
        public void ImageTooSmallIsRefused()
        {
            File.WriteAllBytes(image, new byte[0x2000]);
            Execute("rdoBtnExport", profile, image);
            // A zero-filled 0x2000-byte image must come back unchanged, so the export wrote
            // nothing.
            Assert.Equal(new byte[0x2000], File.ReadAllBytes(image));
        }
    }
}
