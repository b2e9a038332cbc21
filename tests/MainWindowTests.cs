/*
 * Builds the main form in the test process and checks that it restores its size and default panel
 * from the saved settings. It also checks that the form switches panels from its menu and writes
 * each choice, its size and the log state back to the settings file. The file's bytes are kept in
 * the constructor and restored in Dispose, which also clears the form's static instance.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using renraZo.Util;
using Xunit;

namespace renraZo.Tests
{
    /// <summary>
    /// Opens the main window in this process (under Xvfb) with the settings files beside it.
    /// </summary>
    [Collection("GUI")]
    public class MainWindowTests : IDisposable
    {
        readonly string cfgPath = WelveVan.InstallPath + CfgRENRAZO.strConfigFileName;
        readonly byte[] cfgSaved;

        public MainWindowTests()
        {
            cfgSaved = File.ReadAllBytes(cfgPath);
        }

        public void Dispose()
        {
            File.WriteAllBytes(cfgPath, cfgSaved);
            // Later in-process tests run without a main window, as a console caller does.
            typeof(FMain).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        static T Field<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        static Control Panel(FMain form)
        {
            return Field<SplitContainer>(form, "splitContainer1").Panel1.Controls[0];
        }

        [Fact]
        public void OpensSavedPanelSwitchesAndSavesOnClose()
        {
            // The settings are saved before the form is made, since the constructor reads them.
            CfgRENRAZO cfg = CfgRENRAZO.Load();
            cfg.BasicConfig.FormWidth = 700;
            cfg.BasicConfig.FormHeight = 500;
            cfg.BasicConfig.DefaultFunction = "renraZo.FunRegConfig.RegConfigCtrl";
            cfg.Save();

            FMain form = new FMain(new string[0]);
            // The constructor, given no arguments, leaves the exit code at 0.
            Assert.Equal(0, Environment.ExitCode);
            Assert.Equal(new Size(700, 500), form.Size);
            Assert.IsType<renraZo.FunRegConfig.RegConfigCtrl>(Panel(form));
            form.Show();

            string[] menus = { "tsmiIsp", "tsmiScalarRefresher", "tsmiDpRefresher", "tsmiRegConfig" };
            string[] panels = { "renraZo.FunIsp.IspCtrl", "renraZo.FunScalarRefresher.ScalarRsCtrl", "renraZo.FunDpRefresher.DpRefresherCtrl", "renraZo.FunRegConfig.RegConfigCtrl" };
            // Each menu item swaps the panel and saves its full type name as the default at once,
            // which reloading the file shows.
            for (int i = 0; i < menus.Length; i++)
            {
                Field<ToolStripMenuItem>(form, menus[i]).PerformClick();
                Assert.Equal(panels[i], Panel(form).GetType().FullName);
                Assert.Equal(panels[i], CfgRENRAZO.Load().BasicConfig.DefaultFunction);
            }

            // Cancel All Task re-enables a disabled panel.
            Panel(form).Enabled = false;
            Field<ToolStripMenuItem>(form, "tsmiCancelAllTask").PerformClick();
            Assert.True(Panel(form).Enabled);

            Field<RichTextBox>(form, "richTextLogView").AppendText("line\n");
            Field<ToolStripButton>(form, "toolStripBtn_Log_Clear").PerformClick();
            Assert.Equal("", Field<RichTextBox>(form, "richTextLogView").Text);
            // Toggling the log view saves Expand as false.
            Field<ToolStripMenuItem>(form, "tsmiLogView").PerformClick();
            Assert.False(CfgRENRAZO.Load().BasicConfig.LogView.Expand);

            form.Size = new Size(720, 520);
            form.Close();
            // Lets the close run its handlers, after which the last size, 720x520, is in the file.
            Application.DoEvents();
            cfg = CfgRENRAZO.Load();
            Assert.Equal(720, cfg.BasicConfig.FormWidth);
            Assert.Equal(520, cfg.BasicConfig.FormHeight);
        }
    }
}
