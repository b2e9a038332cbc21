/*
 * A WinForms user control that shows toolbar combo boxes for I/O chip, page, chip, path and clock,
 * fills them from the stored CfgDpRefresher settings, and writes the settings back through
 * SaveConfig whenever a selection changes. The constructor loads the config before setting
 * bConfigOK, so selection events raised while the boxes are being filled do not save. A static
 * instance field lets other code call InvokeSaveConfig and InvokeConfig, which run through
 * SafeInvoke on the last constructed control and copy box values into DpRsEngine.opInfo. When the
 * static args array is set before construction, the control runs a command-line action and ends
 * the process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Management;
using log4net;

using renraZo.Util;
using renraZo.Comn;


namespace renraZo.FunDpRefresher
{
    public class DpRefresherCtrl : FeatureCtrl
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DpRefresherCtrl));

        /// <summary>
        /// Holds the most recently constructed control; the static Invoke methods return without
        /// doing anything while it is null.
        /// </summary>
        private static DpRefresherCtrl instance = null;

        /// <summary>
        /// False until LoadConfig has returned, so the SelectedIndexChanged handlers skip saving
        /// while LoadConfig is still setting box texts.
        /// </summary>
        private bool bConfigOK = false;

        private System.ComponentModel.IContainer components = null;

        public DpRefresherCtrl()
        {
            bConfigOK = false;
            InitializeComponent();
            // Assigned before LoadConfig so the static helpers can reach this control as soon as
            // construction starts.
            DpRefresherCtrl.instance = this;

            this.title = "DP Refresher";

            LoadConfig();
            bConfigOK = true;
            // args must be assigned before the control is created; ProcessArgs then ends the
            // process, so the constructor does not return in that case.
            if (DpRefresherCtrl.args != null)
                ProcessArgs();
        }

        /// <summary>
        /// Picks an action from args[0], compared case-insensitively, and calls Environment.Exit on
        /// every path. An empty args array makes args[0] throw, which the catch turns into exit
        /// code -1.
        /// </summary>
        void ProcessArgs()
        {
            try
            {
                if (String.Compare(DpRefresherCtrl.args[0], "Kestrel", true) == 0)
                {
                    ShowVerDiag diag = new ShowVerDiag();
                    diag.ShowDialog();
                    diag.Dispose();
                }
                else if (String.Compare(DpRefresherCtrl.args[0], "Kestrel0", true) == 0)
                {
                    ShowVerDiag.ShowVersionA();
                    ShowVerDiag.DumpEdid();
                }
                else if (String.Compare(DpRefresherCtrl.args[0], "/DP-V", true) == 0)
                {
                    // Both flags are cleared and any old ver.txt is deleted first, so only the
                    // options given on this run take effect. For example, "/dp-v -v:hdmi" leaves
                    // bVer_DP false and sets bVer_HDMI true.
                    DpRsEngine.opInfo.bVer_DP = false;
                    DpRsEngine.opInfo.bVer_HDMI = false;
                    string fileName = WelveVan.InstallPath + "ver.txt";
                    if (File.Exists(fileName)) File.Delete(fileName);

                    for (int i = 1; i < DpRefresherCtrl.args.Length; i++)
                    {
                        if (DpRefresherCtrl.args[i].ToUpper() == "-V:DP")
                            DpRsEngine.opInfo.bVer_DP = true;
                        if (DpRefresherCtrl.args[i].ToUpper() == "-V:HDMI")
                            DpRsEngine.opInfo.bVer_HDMI = true;
                    }
                    DpUtil.GetVersion();
                }
                else
                {
                    // Any first argument that is not one of the three keywords goes to
                    // DpUtil.CommandMode.
                    DpUtil.CommandMode();
                }
                // Exits with whatever ExitCode the chosen action left set.
                Environment.Exit(Environment.ExitCode);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Environment.ExitCode = -1;
                Environment.Exit(Environment.ExitCode);
            }

        }

        #region -- Override --
        public override void CancelAllTask()
        {
            // Stopping all tasks is delegated to DpRsEngine.End.
            DpRsEngine.End();
        }

        public override void UnlockControl()
        {
            base.UnlockControl();
        }
        #endregion

        #region -- Config --
        /// <summary>
        /// Each combo box is cleared and refilled with the description of every enum value, then
        /// set to the stored value's description. Page is applied as a raw SelectedIndex, so a
        /// stored page outside 0 to 20 throws; the catch only logs it, and the remaining steps,
        /// including dpSetting1.LoadConfig, are skipped.
        /// </summary>
        void LoadConfig()
        {
            try
            {
                CfgDpRefresher dp = CfgDpRefresher.Load();

                tsCboBoxeSIO.Items.Clear();
                foreach (DpCfgIoChip enumItem in Enum.GetValues(typeof(DpCfgIoChip)))
                {
                    tsCboBoxeSIO.Items.Add(enumItem.ToDescription());
                }
                tsCboBoxeSIO.Text = dp.DpCfg.IoChip.ToDescription();

                tsCboBoxPage.SelectedIndex = dp.DpCfg.Page;

                tsCboBoxChip.Items.Clear();
                foreach (DpCfgChipSel enumItem in Enum.GetValues(typeof(DpCfgChipSel)))
                {
                    tsCboBoxChip.Items.Add(enumItem.ToDescription());
                }
                tsCboBoxChip.Text = dp.DpCfg.ChipSel.ToDescription();

                tsCboBoxPath.Items.Clear();
                foreach (DpCfgSmbPath enumItem in Enum.GetValues(typeof(DpCfgSmbPath)))
                {
                    tsCboBoxPath.Items.Add(enumItem.ToDescription());
                }
                tsCboBoxPath.Text = dp.DpCfg.SmbPath.ToDescription();

                tsCboBoxClock.Items.Clear();
                foreach (DpCfgSmbClock enumItem in Enum.GetValues(typeof(DpCfgSmbClock)))
                {
                    tsCboBoxClock.Items.Add(enumItem.ToDescription());
                }
                tsCboBoxClock.Text = dp.DpCfg.SmbClock.ToDescription();
                dpSetting1.LoadConfig(dp);

                // Path and the 6681 version group are enabled only when the I/O chip text equals
                // the enum name of renraZo_6681.
                tsCboBoxPath.Enabled = (tsCboBoxeSIO.Text == DpCfgIoChip.renraZo_6681.ToString());
                dpSetting1.grpBoxVer_6681.Enabled = (tsCboBoxeSIO.Text == DpCfgIoChip.renraZo_6681.ToString());
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// Starts from CfgDpRefresher.Load() and overwrites only the fields this control and
        /// dpSetting1 own, mapping each box text back to its enum through EnumUtil.GetEnumObj.
        /// Returns false after logging if any step throws, including the save.
        /// </summary>
        bool SaveConfig()
        {
            try
            {
                CfgDpRefresher dp = CfgDpRefresher.Load();

                dp.DpCfg.IoChip = (DpCfgIoChip)EnumUtil.GetEnumObj(typeof(DpCfgIoChip), tsCboBoxeSIO.Text);
                dp.DpCfg.Page = tsCboBoxPage.SelectedIndex;
                dp.DpCfg.ChipSel = (DpCfgChipSel)EnumUtil.GetEnumObj(typeof(DpCfgChipSel), tsCboBoxChip.Text);
                dp.DpCfg.SmbPath = (DpCfgSmbPath)EnumUtil.GetEnumObj(typeof(DpCfgSmbPath), tsCboBoxPath.Text);
                dp.DpCfg.SmbClock = (DpCfgSmbClock)EnumUtil.GetEnumObj(typeof(DpCfgSmbClock), tsCboBoxClock.Text);
                dpSetting1.SaveConfig(dp);
                dp.Save();
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Besides saving, this handler reapplies the rule from LoadConfig that path and the 6681
        /// group are enabled only for the 6681 I/O chip.
        /// </summary>
        private void tsCboBoxeSIO_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bConfigOK)
                return;
            SaveConfig();
            tsCboBoxPath.Enabled = (tsCboBoxeSIO.Text == DpCfgIoChip.renraZo_6681.ToString());
            dpSetting1.grpBoxVer_6681.Enabled = (tsCboBoxeSIO.Text == DpCfgIoChip.renraZo_6681.ToString());
        }

        private void tsCboBoxPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bConfigOK)
                return;
            SaveConfig();
        }
        private void tsCboBoxChip_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bConfigOK)
                return;
            SaveConfig();
        }

        private void tsCboBoxPath_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bConfigOK)
                return;
            SaveConfig();
        }

        private void tsCboBoxClock_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bConfigOK)
                return;
            SaveConfig();
        }

        /// <summary>
        /// CheckOnClick is set on this button, so Checked already holds the new state when Click
        /// fires.
        /// </summary>
        private void tsBtnLog_Click(object sender, EventArgs e)
        {
            DP_Agent.LogProg = tsBtnLog.Checked;
        }

        /// <summary>
        /// Runs SaveConfig on the registered control; does nothing if no control has been created.
        /// </summary>
        public static void InvokeSaveConfig()
        {
            try
            {
                if (DpRefresherCtrl.instance == null) return;

                DpRefresherCtrl.instance.SafeInvoke(() =>
                {
                    instance.SaveConfig();
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Copies the current toolbar selections into DpRsEngine.opInfo. chipSel is always set to
        /// DP701 whatever the chip box shows, and pageSelect receives -1 if no page is selected.
        /// </summary>
        public static void InvokeConfig()
        {
            try
            {
                if (DpRefresherCtrl.instance == null) return;

                DpRefresherCtrl.instance.SafeInvoke(() =>
                {
                    DpRsEngine.opInfo.ioChip = (DpCfgIoChip)EnumUtil.GetEnumObj(typeof(DpCfgIoChip), instance.tsCboBoxeSIO.Text);
                    DpRsEngine.opInfo.pageSelect = instance.tsCboBoxPage.SelectedIndex;
                    DpRsEngine.opInfo.pathSel = (DpCfgSmbPath)EnumUtil.GetEnumObj(typeof(DpCfgSmbPath), instance.tsCboBoxPath.Text);
                    DpRsEngine.opInfo.clkSel = (DpCfgSmbClock)EnumUtil.GetEnumObj(typeof(DpCfgSmbClock), instance.tsCboBoxClock.Text);
                    DpRsEngine.opInfo.chipSel = DpCfgChipSel.DP701;
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing is true and the container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region -- Windows Form Designer generated code --
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DpRefresherCtrl));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsCboBoxeSIO = new System.Windows.Forms.ToolStripComboBox();
            this.tsCboBoxPage = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLabelPath = new System.Windows.Forms.ToolStripLabel();
            this.tsCboBoxPath = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLabelClock = new System.Windows.Forms.ToolStripLabel();
            this.tsCboBoxClock = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLabelChip = new System.Windows.Forms.ToolStripLabel();
            this.tsCboBoxChip = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnLog = new System.Windows.Forms.ToolStripButton();
            this.panelFun = new System.Windows.Forms.Panel();
            this.dpSetting1 = new renraZo.FunDpRefresher.DpSetting1();
            this.toolStrip.SuspendLayout();
            this.panelFun.SuspendLayout();
            this.SuspendLayout();
            // toolStrip
            this.toolStrip.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCboBoxeSIO,
            this.tsCboBoxPage,
            this.toolStripSeparator4,
            this.tsLabelPath,
            this.tsCboBoxPath,
            this.toolStripSeparator3,
            this.tsLabelClock,
            this.tsCboBoxClock,
            this.toolStripSeparator1,
            this.tsLabelChip,
            this.tsCboBoxChip,
            this.toolStripSeparator2,
            this.tsBtnLog});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(3, 0, 1, 0);
            this.toolStrip.Size = new System.Drawing.Size(792, 25);
            this.toolStrip.TabIndex = 6;
            // tsCboBoxeSIO
            this.tsCboBoxeSIO.BackColor = System.Drawing.SystemColors.Window;
            this.tsCboBoxeSIO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsCboBoxeSIO.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tsCboBoxeSIO.Items.AddRange(new object[] {
            "6681",
            "6683"});
            this.tsCboBoxeSIO.Name = "tsCboBoxeSIO";
            this.tsCboBoxeSIO.Size = new System.Drawing.Size(90, 25);
            this.tsCboBoxeSIO.SelectedIndexChanged += new System.EventHandler(this.tsCboBoxeSIO_SelectedIndexChanged);
            // tsCboBoxPage
            this.tsCboBoxPage.BackColor = System.Drawing.SystemColors.Window;
            this.tsCboBoxPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsCboBoxPage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tsCboBoxPage.Items.AddRange(new object[] {
            "Page 0",
            "Page 1",
            "Page 2",
            "Page 3",
            "Page 4",
            "Page 5",
            "Page 6",
            "Page 7",
            "Page 8",
            "Page 9",
            "Page 10",
            "Page 11",
            "Page 12",
            "Page 13",
            "Page 14",
            "Page 15",
            "Page 16",
            "Page 17",
            "Page 18",
            "Page 19",
            "Page 20"});
            this.tsCboBoxPage.Name = "tsCboBoxPage";
            this.tsCboBoxPage.Size = new System.Drawing.Size(75, 25);
            this.tsCboBoxPage.SelectedIndexChanged += new System.EventHandler(this.tsCboBoxPage_SelectedIndexChanged);
            // toolStripSeparator4
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // tsLabelPath
            this.tsLabelPath.Name = "tsLabelPath";
            this.tsLabelPath.Size = new System.Drawing.Size(32, 22);
            this.tsLabelPath.Text = "Path";
            // tsCboBoxPath
            this.tsCboBoxPath.BackColor = System.Drawing.SystemColors.Window;
            this.tsCboBoxPath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsCboBoxPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tsCboBoxPath.Items.AddRange(new object[] {
            "72 73",
            "74 75"});
            this.tsCboBoxPath.Name = "tsCboBoxPath";
            this.tsCboBoxPath.Size = new System.Drawing.Size(75, 25);
            this.tsCboBoxPath.SelectedIndexChanged += new System.EventHandler(this.tsCboBoxPath_SelectedIndexChanged);
            // toolStripSeparator3
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // tsLabelClock
            this.tsLabelClock.Name = "tsLabelClock";
            this.tsLabelClock.Size = new System.Drawing.Size(38, 22);
            this.tsLabelClock.Text = "Clock";
            // tsCboBoxClock
            this.tsCboBoxClock.BackColor = System.Drawing.SystemColors.Window;
            this.tsCboBoxClock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsCboBoxClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tsCboBoxClock.Items.AddRange(new object[] {
            "72 73",
            "74 75"});
            this.tsCboBoxClock.Name = "tsCboBoxClock";
            this.tsCboBoxClock.Size = new System.Drawing.Size(100, 25);
            this.tsCboBoxClock.SelectedIndexChanged += new System.EventHandler(this.tsCboBoxClock_SelectedIndexChanged);
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // tsLabelChip
            this.tsLabelChip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsLabelChip.Name = "tsLabelChip";
            this.tsLabelChip.Size = new System.Drawing.Size(32, 22);
            this.tsLabelChip.Text = "Chip";
            // tsCboBoxChip
            this.tsCboBoxChip.BackColor = System.Drawing.SystemColors.Window;
            this.tsCboBoxChip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsCboBoxChip.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tsCboBoxChip.Items.AddRange(new object[] {
            "DP701"});
            this.tsCboBoxChip.Name = "tsCboBoxChip";
            this.tsCboBoxChip.Size = new System.Drawing.Size(75, 25);
            this.tsCboBoxChip.SelectedIndexChanged += new System.EventHandler(this.tsCboBoxChip_SelectedIndexChanged);
            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // tsBtnLog
            this.tsBtnLog.CheckOnClick = true;
            this.tsBtnLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnLog.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnLog.Image")));
            this.tsBtnLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnLog.Name = "tsBtnLog";
            this.tsBtnLog.Size = new System.Drawing.Size(32, 22);
            this.tsBtnLog.Text = "Log";
            this.tsBtnLog.ToolTipText = "Log History";
            this.tsBtnLog.Click += new System.EventHandler(this.tsBtnLog_Click);
            // panelFun
            this.panelFun.Controls.Add(this.dpSetting1);
            this.panelFun.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFun.Location = new System.Drawing.Point(0, 25);
            this.panelFun.Name = "panelFun";
            this.panelFun.Size = new System.Drawing.Size(792, 386);
            this.panelFun.TabIndex = 8;
            // dpSetting1
            this.dpSetting1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dpSetting1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dpSetting1.Location = new System.Drawing.Point(0, 0);
            this.dpSetting1.Name = "dpSetting1";
            this.dpSetting1.Size = new System.Drawing.Size(792, 386);
            this.dpSetting1.TabIndex = 0;
            // DpRefresherCtrl
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelFun);
            this.Controls.Add(this.toolStrip);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DpRefresherCtrl";
            this.Size = new System.Drawing.Size(792, 411);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panelFun.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private ToolStrip toolStrip;
        private Panel panelFun;
        private DpSetting1 dpSetting1;
        private ToolStripLabel tsLabelChip;
        private ToolStripComboBox tsCboBoxChip;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel tsLabelPath;
        private ToolStripComboBox tsCboBoxPath;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsBtnLog;
        private ToolStripLabel tsLabelClock;
        private ToolStripComboBox tsCboBoxClock;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripComboBox tsCboBoxeSIO;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripComboBox tsCboBoxPage;

        /// <summary>
        /// Command-line arguments; a caller must assign them before constructing the control for
        /// ProcessArgs to run.
        /// </summary>
        public static string[] args = null;
    }
}
