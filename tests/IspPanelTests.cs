/*
 * Builds the ISP panel inside the test process and drives its private fields and handlers by
 * reflection, as a user's clicks would. Most actions start a thread held by the IspEngine
 * singleton, and Click presses the button, joins that thread and then re-enables the panel.
 * Results come back through Dump, which runs a full dump into a file, through labels the jobs fill
 * in, and through Environment.ExitCode, which carries each job's result. The settings file is
 * copied in the constructor and written back in Dispose, so changes made to it do not outlast the
 * test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using renraZo.FunIsp;
using renraZo.Util;
using Xunit;

namespace renraZo.Tests
{
    /// <summary>
    /// Drives the ISP panel in this process, on the simulated board and debug adapter.
    /// </summary>
    [Collection("GUI")]
    public class IspPanelTests : IDisposable
    {
        /// <summary>
        /// The panel's settings file, kept byte for byte and restored after each test.
        /// </summary>
        readonly string cfgPath = WelveVan.InstallPath + CfgIsp.strConfigFileName;
        readonly byte[] cfgSaved;
        readonly string dir = Path.Combine(Path.GetTempPath(), "IspPanel-" + Guid.NewGuid().ToString("N"));
        readonly IspCtrl panel;

        public IspPanelTests()
        {
            cfgSaved = File.ReadAllBytes(cfgPath);
            Directory.CreateDirectory(dir);
            // As the program's Main does before the window opens.
            renraZo.Hardware.DrvMyPortIO.Initiate();
            panel = new IspCtrl();
        }

        public void Dispose()
        {
            panel.Dispose();
            File.WriteAllBytes(cfgPath, cfgSaved);
            Directory.Delete(dir, true);
        }

        T Get<T>(string name)
        {
            // Reads a private instance field of the panel; a wrong name makes GetField return
            // null, and the call then throws.
            return (T)typeof(IspCtrl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
        }

        /// <summary>
        /// Clicks a button and waits for the engine thread it starts.
        /// </summary>
        void Click(string button, string thread = "threadIsp")
        {
            // The control may be a Button or a ToolStripButton; any other type fails the cast.
            object control = typeof(IspCtrl).GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
            if (control is Button)
                ((Button)control).PerformClick();
            else
                ((ToolStripButton)control).PerformClick();
            // The engine is a static singleton, and its thread field is named by the caller,
            // threadIsp unless another is given.
            object engine = typeof(IspEngine).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Thread t = (Thread)typeof(IspEngine).GetField(thread, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine);
            // The job must end within 60 seconds, or the test fails.
            Assert.True(t.Join(60000));
            // The job unlocks through the main window, which these tests leave out.
            panel.UnlockControl();
        }

        void Location(string path)
        {
            ComboBox cbo = Get<ComboBox>("cboLocation");
            // The path is added at the top of the list and selected, so the panel takes it as its
            // current file whatever the list already held.
            cbo.Items.Insert(0, path);
            cbo.SelectedIndex = 0;
        }

        string Image(string name, int size, int seed)
        {
            byte[] data = new byte[size];
            new Random(seed).NextBytes(data);
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        byte[] Dump(string name)
        {
            // A full dump whatever mode was set before; the file is read only after the engine
            // thread has ended.
            Get<RadioButton>("rdoBtnDump").Checked = true;
            Get<RadioButton>("rdoBtnFull").Checked = true;
            Location(Path.Combine(dir, name));
            Click("btnExec");
            // The panel reports each job's result through Environment.ExitCode, where 0 means
            // success.
            Assert.Equal(0, Environment.ExitCode);
            return File.ReadAllBytes(Path.Combine(dir, name));
        }

        void Program(string file)
        {
            Get<RadioButton>("rdoBtnProgram").Checked = true;
            Location(file);
            Click("btnExec");
            Assert.Equal(0, Environment.ExitCode);
        }

        /// <summary>
        /// Programs a full 256K image over LPC and dumps it back, then writes a 32K user-mode image
        /// and checks the layout it leaves.
        /// </summary>
        [Fact]
        public void LpcFullUserModeAndSignature()
        {
            Get<RadioButton>("rdoBtnLpc").Checked = true;
            string full = Image("full.bin", 0x40000, 1);
            Program(full);
            Assert.Equal(File.ReadAllBytes(full), Dump("d1.bin"));

            // User mode, duplicated: the image's part after the 4K ISP area at 0x1000 and again
            // at the 64K code size (Total combo index 0).
            Get<ComboBox>("cboCodeSize").SelectedIndex = 0;
            Get<RadioButton>("rdoBtnUserMode").Checked = true;
            Get<CheckBox>("chkBox_DupUserMode").Checked = true;
            Get<CheckBox>("chkBox_IspSignaturePro").Checked = true;
            string user = Image("user.bin", 0x8000, 2);
            Program(user);
            byte[] flash = Dump("d2.bin");
            byte[] u = File.ReadAllBytes(user);
            // The offsets work out as follows. 0x0000-0x0FFF keep the full image, 0x1000-0x7FFF
            // take user.bin from its offset 0x1000, and 0x8000-0xFFFF are erased to 0xFF. The
            // duplicate of the user part starts at 0x10000.
            Assert.Equal(File.ReadAllBytes(full).Take(0x1000), flash.Take(0x1000));
            Assert.Equal(u.Skip(0x1000), flash.Skip(0x1000).Take(0x7000));
            Assert.Equal(u.Skip(0x1000), flash.Skip(0x10000).Take(0x7000));
            Assert.True(flash.Skip(0x8000).Take(0x8000).All(b => b == 0xFF));
        }

        [Fact]
        public void LpcFlashInfoStatusRegisterAndFirmwareInfo()
        {
            Get<RadioButton>("rdoBtnLpc").Checked = true;
            Click("btnGetFlashInfo");
            // The label starts with the simulated part's name and its 256K size.
            Assert.StartsWith("Winbond 2M-bit   Size: 256K bytes", Get<Label>("labFlashInfo").Text);

            // Index 1 of this combo sets the bit that reads back as 0x08. Writing with index 0
            // clears it again, so the test ends with the register at 0x00.
            Get<ComboBox>("cboBox_Sts3").SelectedIndex = 1;
            Click("btnWriteStatus");
            Get<ComboBox>("cboBox_Sts3").SelectedIndex = 0;
            Click("btnReadStatus");
            Assert.Equal("0x08", Get<Label>("labStatusReg").Text);
            Click("btnWriteStatus");
            Click("btnReadStatus");
            Assert.Equal("0x00", Get<Label>("labStatusReg").Text);

            // Pressed without joining a thread; the label is read right after the click.
            Get<Button>("btnGetFwInfo").PerformClick();
            Assert.StartsWith("Page 0x06 [0x00-0x1F]- ", Get<Label>("labFwInfo").Text);
        }

        [Fact]
        public void StatusRegisterClearedBeforeAndSetAfterProgram()
        {
            Get<RadioButton>("rdoBtnLpc").Checked = true;
            Get<CheckBox>("chkBox_StatusRegInitial").Checked = true;
            Get<CheckBox>("chkBox_StatusRegFinal").Checked = true;
            // Index 1 sets the bit read back as 0x80 after programming, with the boxes for
            // clearing before and setting after both checked.
            Get<ComboBox>("cboBox_Sts7").SelectedIndex = 1;
            Get<RadioButton>("rdoBtnPartialData").Checked = true;
            // Partial data starts at offset 8192 (0x2000) and runs for 4096 bytes, so bytes
            // 0x2000-0x2FFF of the dump must equal part.bin.
            Get<ComboBox>("cboPartialData").SelectedIndex = 1;
            // Cleared to type a new value.
            Get<NumEdit>("numEditDataOffset").Text = "";
            Get<NumEdit>("numEditDataOffset").Text = "8192";
            Get<NumEdit>("numEditDataSize").Text = "4096";
            Program(Image("part.bin", 0x1000, 9));
            Click("btnReadStatus");
            Assert.Equal("0x80", Get<Label>("labStatusReg").Text);
            Assert.Equal(File.ReadAllBytes(Path.Combine(dir, "part.bin")), Dump("part-d.bin").Skip(0x2000).Take(0x1000));

            // Clears the bit again so the register ends at 0.
            Get<ComboBox>("cboBox_Sts7").SelectedIndex = 0;
            Click("btnWriteStatus");
        }

        [Fact]
        public void DebugPortProgramDumpAndChipErase()
        {
            // Uses debug-port access with flash type index 1. A full 256K image must dump back
            // unchanged, and after a chip erase every byte must be 0xFF.
            Get<RadioButton>("rdoBtnDebugPort").Checked = true;
            Get<ToolStripComboBox>("tsCboBoxFlash").SelectedIndex = 1;
            string full = Image("dbg.bin", 0x40000, 3);
            Program(full);
            Assert.Equal(File.ReadAllBytes(full), Dump("dbg-d.bin"));

            Click("btnChipErase");
            Assert.True(Dump("dbg-e.bin").All(b => b == 0xFF));
        }

        [Fact]
        public void Test1LoopChecksCodeAndSectorErase()
        {
            Get<RadioButton>("rdoBtnDebugPort").Checked = true;
            Get<ToolStripComboBox>("tsCboBoxFlash").SelectedIndex = 0;
            string code = Image("t1.bin", 0x40000, 7);
            Program(code);

            // Calls the test label's click handler by reflection, with no sender, before the test
            // controls are set.
            typeof(IspCtrl).GetMethod("labTestEn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { null, EventArgs.Empty });
            Get<RadioButton>("rdoBtn_T1").Checked = true;
            // One loop of test T1.
            Get<NumericUpDown>("numUD").Value = 1;
            // The test needs its image: a missing one starts nothing.
            Location(Path.Combine(dir, "none.bin"));
            Get<Button>("btnTestStart").PerformClick();
            // A missing image starts no thread, so thTest stays null.
            Assert.Null(Get<Thread>("thTest"));

            Location(code);
            Get<Button>("btnTestStart").PerformClick();
            Assert.True(Get<Thread>("thTest").Join(60000));
            // An empty log means the loop reported nothing.
            Assert.Equal("", Get<RichTextBox>("richTxtBox_Test").Text);

            byte[] flash = Dump("t1-d.bin");
            // Afterwards the first 0x38000 bytes still match the code, and the last 0x8000 bytes
            // up to 0x40000 are erased.
            Assert.Equal(File.ReadAllBytes(code).Take(0x38000), flash.Take(0x38000));
            Assert.True(flash.Skip(0x38000).All(b => b == 0xFF));
        }

        [Fact]
        public void DumpRomCodeReadsTheCodeSpace()
        {
            Get<RadioButton>("rdoBtnLpc").Checked = true;
            string full = Image("rom.bin", 0x40000, 4);
            Program(full);
            // Code size index 0 is 64K, so the ROM code dump holds the first 0x10000 bytes of the
            // programmed image.
            Get<ComboBox>("cboCodeSize").SelectedIndex = 0;
            Get<RadioButton>("rdoBtnDumpRomCode").Checked = true;
            Location(Path.Combine(dir, "rom-d.bin"));
            Click("btnExec");
            Assert.Equal(File.ReadAllBytes(full).Take(0x10000), File.ReadAllBytes(Path.Combine(dir, "rom-d.bin")));
        }

        [Fact]
        public void ImageMergePadsAndDuplicatesTheUserMode()
        {
            Get<ComboBox>("cboCodeSize").SelectedIndex = 0;     // 64K
            Get<ComboBox>("cboIspSize").SelectedIndex = 0;      // 4K
            byte[] isp = File.ReadAllBytes(Image("isp.bin", 0x800, 5));
            byte[] user = File.ReadAllBytes(Image("um.bin", 0x3000, 6));
            // The sizes are set on the panel before the merge form is made; the merged length and
            // offsets below follow 64K and 4K.
            using (var merge = new renraZo.FunIsp.ImageMerge())
            {
                Field<TextBox>(merge, "txtIsp").Text = Path.Combine(dir, "isp.bin");
                Field<TextBox>(merge, "txtUserMode").Text = Path.Combine(dir, "um.bin");
                Field<TextBox>(merge, "txtOutput").Text = Path.Combine(dir, "merged.bin");
                Field<CheckBox>(merge, "chkBox_DupUserMode").Checked = true;
                merge.Show();
                Field<Button>(merge, "btnMerge").PerformClick();
            }
            byte[] merged = File.ReadAllBytes(Path.Combine(dir, "merged.bin"));
            // 0x1F000 bytes in all: the 64K first copy plus a 60K second copy, which is the code
            // size less the 4K ISP area.
            Assert.Equal(0x10000 + 0xF000, merged.Length);
            Assert.Equal(isp, merged.Take(0x800));
            // The 0x800-byte ISP file is padded with 0xFF up to the 4K boundary; um.bin from its
            // offset 0x1000 then follows at 0x1000 and again at 0x10000.
            Assert.True(merged.Skip(0x800).Take(0x800).All(b => b == 0xFF));
            Assert.Equal(user.Skip(0x1000), merged.Skip(0x1000).Take(0x2000));
            Assert.Equal(user.Skip(0x1000), merged.Skip(0x10000).Take(0x2000));
        }

        static T Field<T>(object obj, string name)
        {
            // Reads a private instance field of any object, like Get but not tied to the panel.
            return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        [Fact]
        public void NumberBoxTakesNoTextPasteAndALoneMinus()
        {
            NumEdit box = Get<NumEdit>("numEditDataOffset");
            // The clipboard holds a 2x2 image and no text, and ProcessCmdKey must still report
            // Ctrl+V as handled.
            Clipboard.SetImage(new System.Drawing.Bitmap(2, 2));
            Message msg = new Message();
            Assert.True((bool)typeof(BinEdit).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { msg, Keys.Control | Keys.V }));

            BinEdit intBox = new BinEdit { IntType = true, Text = "-" };
            // Leaving an integer box that holds only a minus sign turns its text into 0.
            typeof(BinEdit).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(intBox, new object[] { EventArgs.Empty });
            Assert.Equal("0", intBox.Text);
        }

        [Fact]
        public void MissingFileIsRefused()
        {
            Get<RadioButton>("rdoBtnProgram").Checked = true;
            Location(Path.Combine(dir, "none.bin"));
            // No thread is joined here: with a missing file the panel sets ReadFile as the exit
            // code and stays enabled.
            Get<Button>("btnExec").PerformClick();
            Assert.Equal(ErrCode.ReadFile, Environment.ExitCode);
            Assert.True(panel.Enabled);
        }
    }
}
