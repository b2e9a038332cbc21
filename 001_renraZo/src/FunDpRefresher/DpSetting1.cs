/*
 * A WinForms control that edits, saves and runs DP refresher Program/Dump operations for scaler
 * firmware and EDID images. LoadConfig copies a CfgDpRefresher into the controls and then sets
 * bConfigOK. From then on, each change handler asks DpRefresherCtrl to save, and SaveConfig reads
 * the controls back into the same config shape. The two Execute buttons pass through GetOpInfo,
 * which fills the shared static DpRsEngine.opInfo and checks the inputs and the file before
 * DpRsEngine.Start is called. Get Version queries the SIO and scaler firmware versions through
 * IspUtil and shows them in two labels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.IO;

using renraZo.Util;

using renraZo.FunIsp;

namespace renraZo.FunDpRefresher
{
    /// <summary>
    /// DP refresher settings UI
    /// </summary>
    public class DpSetting1 : UserControl
    {
        #region Declaration
        /// <summary>
        /// Assigned by the constructor, so it refers to the most recently constructed control.
        /// </summary>
        private static DpSetting1 instance = null;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(DpSetting1));
        /// <summary>
        /// Stays false until LoadConfig has filled every control. Every change handler returns
        /// early while it is false, so events raised during designer setup or loading do not save a
        /// half-filled config.
        /// </summary>
        private bool bConfigOK = false;

        private GroupBox groupBox1;
        private RadioButton rdoBtnDump;
        private RadioButton rdoBtnProgram;
        private GroupBox groupBox2;
        private Button btnExecScaler;
        private ComboBox cboLocationScaler;
        private Label label2;
        private Button btnBrowseScaler;
        private GroupBox groupBox3;
        private Button btnExecEdid;
        private ComboBox cboLocationEdid;
        private Label label1;
        private Button btnBrowseEdid;
        private GroupBox groupBox4;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private GroupBox groupBox8;
        private RadioButton rdoBtnAdr9X;
        private RadioButton rdoBtnAdr1X;
        private ComboBox cboImage;
        /// <summary>
        /// Its SelectedIndex is stored as EdidLen: 0 is "128 Bytes" and 1 is "256 Bytes", the order
        /// of the designer items.
        /// </summary>
        private ComboBox cboEdidLen;
        private Label label3;
        private Label label4;
        private ComboBox cboEdidSel;
        /// <summary>
        /// Holds the user-defined size in kilobytes. GetOpInfo multiplies it by 1024 before handing
        /// it to the engine.
        /// </summary>
        private NumEdit numEditSize;
        /// <summary>
        /// The designer creates this box disabled, so its value normally comes from LoadConfig and
        /// not from typing.
        /// </summary>
        private NumEdit numEditOffset;
        private Label label6;
        private Label label5;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label labSioFwInfo;
        private Label label11;
        private Label label10;
        private Label labScalerFwInfo;
        private Button btnGetVersion;
        public GroupBox grpBoxVer_6681;

        /// <summary>
        /// UI components layout management 
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Class constructor
        /// </summary>
        public DpSetting1()
        {
            // Cleared before InitializeComponent so the Checked and Text values the designer
            // assigns cannot trigger a save.
            bConfigOK = false;
            InitializeComponent();
            instance = this;
        }
        #endregion

        #region Configuration Control
        /// <summary>
        /// Config Load function
        /// </summary>
        /// <param name="dpConfig"></param>
        public void LoadConfig(CfgDpRefresher dpConfig)
        {
            // Only Addr_1X checks the 1X button. Any other value just clears it, and SaveConfig
            // treats an unchecked 1X as Addr_9X.
            if (dpConfig.DpCfg.AddrSelect == DpCfgAddrSelect.Addr_1X)
                rdoBtnAdr1X.Checked = true; else rdoBtnAdr1X.Checked = false;

            if (dpConfig.DpCfg.ActionType == DpCfgActionType.Program)
                rdoBtnProgram.Checked = true; else rdoBtnDump.Checked = true;

            // The designer's fixed items are replaced with the description text of each
            // DpCfgImageType value. Because the list is DropDownList, assigning Text then selects
            // the entry whose text matches.
            cboImage.Items.Clear();
            foreach (DpCfgImageType imageType in Enum.GetValues(typeof(DpCfgImageType)))
            {
                cboImage.Items.Add(imageType.ToDescription());
            }
            cboImage.Text = dpConfig.DpCfg.ImageType.ToDescription();

            numEditOffset.Text = dpConfig.DpCfg.UserDefine_Offset.ToString();
            numEditSize.Text = dpConfig.DpCfg.UserDefine_Size.ToString();

            cboEdidSel.Items.Clear();
            foreach (DpCfgEdidSel edidSel in Enum.GetValues(typeof(DpCfgEdidSel)))
            {
                cboEdidSel.Items.Add(edidSel.ToDescription());
            }
            cboEdidSel.Text = dpConfig.DpCfg.EdidSel.ToDescription();
            // Indexes straight into the two designer items. A stored value outside 0..1 makes
            // SelectedIndex throw ArgumentOutOfRangeException.
            cboEdidLen.SelectedIndex = dpConfig.DpCfg.EdidLen;

            // Each stored FilePaths list is handed to WelveVan.FilesLocation_AdjustUI together
            // with its location combo.
            WelveVan.FilesLocation_AdjustUI(dpConfig.FT_Scaler.FilePaths, cboLocationScaler);
            WelveVan.FilesLocation_AdjustUI(dpConfig.FT_EDID.FilePaths, cboLocationEdid);
            // Set last, after all controls are filled, so that only later user edits reach the
            // save handlers.
            bConfigOK = true;
        }
        /// <summary>
        /// Config Save function
        /// </summary>
        /// <param name="dpConfig"></param>
        public void SaveConfig(CfgDpRefresher dpConfig)
        {
            // The inverse of LoadConfig. A cleared 1X button maps to Addr_9X, and a cleared
            // Program button maps to Dump.
            if (rdoBtnAdr1X.Checked) dpConfig.DpCfg.AddrSelect = DpCfgAddrSelect.Addr_1X; else dpConfig.DpCfg.AddrSelect = DpCfgAddrSelect.Addr_9X;
            if (rdoBtnProgram.Checked) dpConfig.DpCfg.ActionType = DpCfgActionType.Program; else dpConfig.DpCfg.ActionType = DpCfgActionType.Dump;
            // The combo holds the enum description text written by LoadConfig. That text is given
            // to EnumUtil.GetEnumObj to recover the enum value.
            dpConfig.DpCfg.ImageType = (DpCfgImageType)(EnumUtil.GetEnumObj(typeof(DpCfgImageType), cboImage.Text));
            // int.Parse throws FormatException if the text is empty or not a number. The exception
            // is not caught here.
            dpConfig.DpCfg.UserDefine_Offset = int.Parse(numEditOffset.Text);
            dpConfig.DpCfg.UserDefine_Size = int.Parse(numEditSize.Text);
            dpConfig.DpCfg.EdidSel = (DpCfgEdidSel)(EnumUtil.GetEnumObj(typeof(DpCfgEdidSel), cboEdidSel.Text));
            dpConfig.DpCfg.EdidLen = cboEdidLen.SelectedIndex;

            WelveVan.FilesLocation_SaveConfig(dpConfig.FT_Scaler.FilePaths, cboLocationScaler);
            WelveVan.FilesLocation_SaveConfig(dpConfig.FT_EDID.FilePaths, cboLocationEdid);
        }
        #endregion

        #region Event Functions
        /// <summary>
        /// Picks a path for the given location combo. In Program mode it opens an existing file to
        /// read. In Dump mode it chooses a target with a save dialog. Any exception is logged and
        /// swallowed, leaving the combo unchanged.
        /// </summary>
        private void SelectFile(ref ComboBox combox)
        {
            try
            {
                if (rdoBtnProgram.Checked)
                {
                    OpenFileDialog openFileDialog1 = new OpenFileDialog();
                    openFileDialog1.Title = "Select File";
                    openFileDialog1.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
                    openFileDialog1.FilterIndex = 1;
                    openFileDialog1.RestoreDirectory = true;

                    if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
                    // A new path is inserted at the top and selected only when it differs from
                    // the current text. Selecting index 0 fires TextChanged, which saves the config.
                    if (combox.Text != openFileDialog1.FileName)
                    {
                        combox.Items.Insert(0, openFileDialog1.FileName);
                        combox.SelectedIndex = 0;
                    }
                }
                else
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Select Location";
                    saveFileDialog1.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
                    saveFileDialog1.FilterIndex = 1;
                    saveFileDialog1.RestoreDirectory = true;

                    if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
                    // Same rule as the open branch. A path already further down the list but not
                    // currently shown is inserted again at the top.
                    if (combox.Text != saveFileDialog1.FileName)
                    {
                        combox.Items.Insert(0, saveFileDialog1.FileName);
                        combox.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// Fills the static DpRsEngine.opInfo for a scaler run (true) or an EDID run (false). On
        /// the first invalid input it shows an error message and returns false. True means opInfo
        /// is ready for DpRsEngine.Start.
        /// </summary>
        private bool GetOpInfo(bool bScalerFW)
        {
            DpRsEngine.opInfo.bDoNot_MPU_Action = false;
            // bShowVersion is forced false here, so both blocks guarded by !bShowVersion below
            // always run from this method.
            DpRsEngine.opInfo.bShowVersion = false;
            DpRsEngine.opInfo.bScalerFW = bScalerFW;

            if (!DpRsEngine.opInfo.bShowVersion)
            {
                if (DpRsEngine.opInfo.bScalerFW)
                {
                    DpRsEngine.opInfo.fileName = cboLocationScaler.Text.Trim();
                    DpRsEngine.opInfo.imageType = (DpCfgImageType)(EnumUtil.GetEnumObj(typeof(DpCfgImageType), cboImage.Text));
                    uint uSize;
                    // The offset is parsed directly into opInfo. If either parse fails, opInfo may
                    // already hold a partly updated offset when the method returns false.
                    if (!uint.TryParse(numEditOffset.Text, out DpRsEngine.opInfo.uUserDefine_Offset) || !uint.TryParse(numEditSize.Text, out uSize))
                    {
                        FMain.InvokeShowMessage("User Define Config is invalid. (Offset/Size)", MessageBoxIcon.Error);
                        return false;
                    }
                    // Converts kilobytes to bytes: 64 becomes 65536. With the box's MaxLength of
                    // 6, the largest input 999999 gives 1023998976, which fits in uint.
                    DpRsEngine.opInfo.uUserDefine_Size = uSize * 1024;
                }
                else
                {
                    // The EDID branch leaves imageType, offset and size as they were from any
                    // earlier scaler run.
                    DpRsEngine.opInfo.fileName = cboLocationEdid.Text.Trim();
                    DpRsEngine.opInfo.edidSel = (DpCfgEdidSel)(EnumUtil.GetEnumObj(typeof(DpCfgEdidSel), cboEdidSel.Text));
                }

                // A path that is empty after trimming is rejected before any file access.
                if (DpRsEngine.opInfo.fileName.Length == 0)
                {
                    FMain.InvokeShowMessage("Please Select File", MessageBoxIcon.Error);
                    return false;
                }
            }

            // Called only after a file name has been accepted, and before the address and action
            // are filled in.
            DpRefresherCtrl.InvokeConfig();

            if (rdoBtnAdr1X.Checked) DpRsEngine.opInfo.addr = DpCfgAddrSelect.Addr_1X; else DpRsEngine.opInfo.addr = DpCfgAddrSelect.Addr_9X;

            if (!DpRsEngine.opInfo.bShowVersion)
            {
                // Program reads the chosen file, so the file must already exist.
                if (rdoBtnProgram.Checked)
                {
                    DpRsEngine.opInfo.action = DpCfgActionType.Program;
                    if (!File.Exists(DpRsEngine.opInfo.fileName))
                    {
                        FMain.InvokeShowMessage(string.Format("File not exist: {0}", DpRsEngine.opInfo.fileName), MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    DpRsEngine.opInfo.action = DpCfgActionType.Dump;
                    // Stores the EDID length combo index, 0 or 1, not a byte count.
                    DpRsEngine.opInfo.nEdidLen = cboEdidLen.SelectedIndex;

                    try
                    {
                        // FileMode.Create creates or truncates the target right away. An existing
                        // file is emptied here even if the dump fails later. An invalid path or
                        // denied access throws and is reported by the catch below with the same
                        // warning.
                        Stream fileStream = File.Open(DpRsEngine.opInfo.fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                        if (!fileStream.CanWrite)
                        {
                            FMain.InvokeShowMessage(string.Format("Create file failed: {0}", DpRsEngine.opInfo.fileName), MessageBoxIcon.Warning);
                            fileStream.Close();
                            return false;
                        }
                        fileStream.Close();
                    }
                    catch (Exception) 
                    {
                        FMain.InvokeShowMessage(string.Format("Create file failed: {0}", DpRsEngine.opInfo.fileName), MessageBoxIcon.Warning);
                        return false;
                    }
                }

                // Final check on the assembled opInfo. If it fails, the message shown is
                // DpRsEngine.strErr.
                if (!DpRsEngine.opInfo.PrepareInfo())
                {
                    FMain.InvokeShowMessage(DpRsEngine.strErr, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        private void btnBrowseScaler_Click(object sender, EventArgs e)
        {
            SelectFile(ref cboLocationScaler);
        }
        private void btnBrowseEdid_Click(object sender, EventArgs e)
        {
            SelectFile(ref cboLocationEdid);
        }
        /// <summary>
        /// The engine starts only when GetOpInfo accepted every input. The EDID button below
        /// follows the same pattern with false.
        /// </summary>
        private void btnExecScaler_Click(object sender, EventArgs e)
        {
            if (!GetOpInfo(true)) return;
            DpRsEngine.Start();
        }
        private void btnExecEdid_Click(object sender, EventArgs e)
        {
            if (!GetOpInfo(false)) return;
            DpRsEngine.Start();
        }

        /// <summary>
        /// This and every handler below up to Get Version share one pattern: ignore the change
        /// during load, otherwise request a config save.
        /// </summary>
        private void rdoBtnAdr1X_CheckedChanged(object sender, EventArgs e)
        {
            if (!bConfigOK) return;
            DpRefresherCtrl.InvokeSaveConfig();
        }
        private void rdoBtnAdr9X_CheckedChanged(object sender, EventArgs e)
        {
            if (!bConfigOK) return;
            DpRefresherCtrl.InvokeSaveConfig();
        }
        private void rdoBtnProgram_CheckedChanged(object sender, EventArgs e)
        {
            if (!bConfigOK) return;
            DpRefresherCtrl.InvokeSaveConfig();
        }
        private void rdoBtnDump_CheckedChanged(object sender, EventArgs e)
        {
            if (!bConfigOK) return;
            DpRefresherCtrl.InvokeSaveConfig();
        }
        private void rdoBtnGetFwVer_CheckedChanged(object sender, EventArgs e)
        {
            if (!bConfigOK) return;
            DpRefresherCtrl.InvokeSaveConfig();
        }
        private void cboImage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bConfigOK) return;
            DpRefresherCtrl.InvokeSaveConfig();
        }
        private void cboEdidSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bConfigOK) return;
            DpRefresherCtrl.InvokeSaveConfig();
        }
        private void cboEdidLen_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bConfigOK) return;
            DpRefresherCtrl.InvokeSaveConfig();
        }
        /// <summary>
        /// Also fires when SelectFile selects a newly inserted path, so choosing a file saves the
        /// config.
        /// </summary>
        private void cboLocationScaler_TextChanged(object sender, EventArgs e)
        {
            if (!bConfigOK) return;
            DpRefresherCtrl.InvokeSaveConfig();
        }
        private void cboLocationEdid_TextChanged(object sender, EventArgs e)
        {
            if (!bConfigOK) return;
            DpRefresherCtrl.InvokeSaveConfig();
        }
        private void numEditOffset_TextChanged(object sender, EventArgs e)
        {
            if (!bConfigOK) return;
            DpRefresherCtrl.InvokeSaveConfig();
        }
        private void numEditSize_TextChanged(object sender, EventArgs e)
        {
            if (!bConfigOK) return;
            DpRefresherCtrl.InvokeSaveConfig();
        }
        /// <summary>
        /// The two version queries are independent. An empty string counts as failure for either
        /// one. A failed SIO query still lets the scaler query run, so both error messages can
        /// appear. This handler is not guarded by bConfigOK.
        /// </summary>
        private void btnGetVersion_Click(object sender, EventArgs e)
        {
            string strVer = "";

            strVer = IspUtil.GetSIOVer();
            if (strVer.Length == 0)
            {
                // "UNKNOW" is the same text the designer puts in the label at start, so a failure
                // restores the initial display.
                labSioFwInfo.Text = "UNKNOW";
                FMain.InvokeShowMessage("Get SIO Version failed.", MessageBoxIcon.Error);
            }
            else
            {
                labSioFwInfo.Text = strVer;
            }

            strVer = IspUtil.GetDpFlashVer();
            if (strVer.Length == 0)
            {
                labScalerFwInfo.Text = "UNKNOW";
                FMain.InvokeShowMessage("Get Scaler Version failed.", MessageBoxIcon.Error);
            }
            else
            {
                labScalerFwInfo.Text = strVer;
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on explicit disposal, then lets the
            // base control release its handle and child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cboEdidSel = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cboEdidLen = new System.Windows.Forms.ComboBox();
            this.cboImage = new System.Windows.Forms.ComboBox();
            this.rdoBtnDump = new System.Windows.Forms.RadioButton();
            this.rdoBtnProgram = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnExecScaler = new System.Windows.Forms.Button();
            this.cboLocationScaler = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnBrowseScaler = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnExecEdid = new System.Windows.Forms.Button();
            this.cboLocationEdid = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrowseEdid = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.rdoBtnAdr9X = new System.Windows.Forms.RadioButton();
            this.rdoBtnAdr1X = new System.Windows.Forms.RadioButton();
            this.numEditSize = new renraZo.Util.NumEdit();
            this.numEditOffset = new renraZo.Util.NumEdit();
            this.grpBoxVer_6681 = new System.Windows.Forms.GroupBox();
            this.btnGetVersion = new System.Windows.Forms.Button();
            this.labScalerFwInfo = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labSioFwInfo = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.grpBoxVer_6681.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.numEditSize);
            this.groupBox1.Controls.Add(this.cboEdidSel);
            this.groupBox1.Controls.Add(this.numEditOffset);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cboEdidLen);
            this.groupBox1.Controls.Add(this.cboImage);
            this.groupBox1.Controls.Add(this.rdoBtnDump);
            this.groupBox1.Controls.Add(this.rdoBtnProgram);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(8, 51);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(530, 105);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Program/Dump";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label9.Location = new System.Drawing.Point(290, 77);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(106, 15);
            this.label9.TabIndex = 61;
            this.label9.Text = "(Option for Dump)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label8.Location = new System.Drawing.Point(173, 77);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(27, 15);
            this.label8.TabIndex = 60;
            this.label8.Text = "Size";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label7.Location = new System.Drawing.Point(415, 46);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 15);
            this.label7.TabIndex = 59;
            this.label7.Text = "(KB)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label6.Location = new System.Drawing.Point(313, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(27, 15);
            this.label6.TabIndex = 58;
            this.label6.Text = "Size";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label5.Location = new System.Drawing.Point(190, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 15);
            this.label5.TabIndex = 57;
            this.label5.Text = "Offset";
            // 
            // cboEdidSel
            // 
            this.cboEdidSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEdidSel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboEdidSel.FormattingEnabled = true;
            this.cboEdidSel.Items.AddRange(new object[] {
            "DP EDID",
            "HDMI/DVI EDID",
            "VGA EDID"});
            this.cboEdidSel.Location = new System.Drawing.Point(43, 74);
            this.cboEdidSel.Name = "cboEdidSel";
            this.cboEdidSel.Size = new System.Drawing.Size(117, 23);
            this.cboEdidSel.TabIndex = 25;
            this.cboEdidSel.SelectedIndexChanged += new System.EventHandler(this.cboEdidSel_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label4.Location = new System.Drawing.Point(7, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 15);
            this.label4.TabIndex = 24;
            this.label4.Text = "EDID";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label3.Location = new System.Drawing.Point(7, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 15);
            this.label3.TabIndex = 23;
            this.label3.Text = "Scaler F/W";
            // 
            // cboEdidLen
            // 
            this.cboEdidLen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEdidLen.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboEdidLen.FormattingEnabled = true;
            this.cboEdidLen.Items.AddRange(new object[] {
            "128 Bytes",
            "256 Bytes"});
            this.cboEdidLen.Location = new System.Drawing.Point(204, 74);
            this.cboEdidLen.Name = "cboEdidLen";
            this.cboEdidLen.Size = new System.Drawing.Size(80, 23);
            this.cboEdidLen.TabIndex = 22;
            this.cboEdidLen.SelectedIndexChanged += new System.EventHandler(this.cboEdidLen_SelectedIndexChanged);
            // 
            // cboImage
            // 
            this.cboImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboImage.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboImage.FormattingEnabled = true;
            this.cboImage.Items.AddRange(new object[] {
            "1 M Bytes",
            "2 M Bytes",
            "3 M Bytes",
            "4 M Bytes",
            "5 M Bytes",
            "6 M Bytes"});
            this.cboImage.Location = new System.Drawing.Point(78, 41);
            this.cboImage.Name = "cboImage";
            this.cboImage.Size = new System.Drawing.Size(102, 23);
            this.cboImage.TabIndex = 21;
            this.cboImage.SelectedIndexChanged += new System.EventHandler(this.cboImage_SelectedIndexChanged);
            // 
            // rdoBtnDump
            // 
            this.rdoBtnDump.AutoSize = true;
            this.rdoBtnDump.Checked = true;
            this.rdoBtnDump.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnDump.Location = new System.Drawing.Point(90, 16);
            this.rdoBtnDump.Name = "rdoBtnDump";
            this.rdoBtnDump.Size = new System.Drawing.Size(58, 19);
            this.rdoBtnDump.TabIndex = 6;
            this.rdoBtnDump.TabStop = true;
            this.rdoBtnDump.Text = "Dump";
            this.rdoBtnDump.UseVisualStyleBackColor = true;
            this.rdoBtnDump.CheckedChanged += new System.EventHandler(this.rdoBtnDump_CheckedChanged);
            // 
            // rdoBtnProgram
            // 
            this.rdoBtnProgram.AutoSize = true;
            this.rdoBtnProgram.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnProgram.Location = new System.Drawing.Point(8, 16);
            this.rdoBtnProgram.Name = "rdoBtnProgram";
            this.rdoBtnProgram.Size = new System.Drawing.Size(71, 19);
            this.rdoBtnProgram.TabIndex = 7;
            this.rdoBtnProgram.Text = "Program";
            this.rdoBtnProgram.UseVisualStyleBackColor = true;
            this.rdoBtnProgram.CheckedChanged += new System.EventHandler(this.rdoBtnProgram_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnExecScaler);
            this.groupBox2.Controls.Add(this.cboLocationScaler);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.btnBrowseScaler);
            this.groupBox2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.groupBox2.Location = new System.Drawing.Point(8, 161);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(662, 52);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Scaler F/W";
            // 
            // btnExecScaler
            // 
            this.btnExecScaler.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnExecScaler.Location = new System.Drawing.Point(582, 18);
            this.btnExecScaler.Name = "btnExecScaler";
            this.btnExecScaler.Size = new System.Drawing.Size(71, 23);
            this.btnExecScaler.TabIndex = 23;
            this.btnExecScaler.Text = "Execute";
            this.btnExecScaler.UseVisualStyleBackColor = true;
            this.btnExecScaler.Click += new System.EventHandler(this.btnExecScaler_Click);
            // 
            // cboLocationScaler
            // 
            this.cboLocationScaler.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLocationScaler.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboLocationScaler.FormattingEnabled = true;
            this.cboLocationScaler.Location = new System.Drawing.Point(61, 19);
            this.cboLocationScaler.Name = "cboLocationScaler";
            this.cboLocationScaler.Size = new System.Drawing.Size(487, 23);
            this.cboLocationScaler.TabIndex = 20;
            this.cboLocationScaler.TextChanged += new System.EventHandler(this.cboLocationScaler_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label2.Location = new System.Drawing.Point(5, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 15);
            this.label2.TabIndex = 19;
            this.label2.Text = "Location";
            // 
            // btnBrowseScaler
            // 
            this.btnBrowseScaler.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnBrowseScaler.Location = new System.Drawing.Point(554, 18);
            this.btnBrowseScaler.Name = "btnBrowseScaler";
            this.btnBrowseScaler.Size = new System.Drawing.Size(26, 23);
            this.btnBrowseScaler.TabIndex = 21;
            this.btnBrowseScaler.Text = "...";
            this.btnBrowseScaler.UseVisualStyleBackColor = true;
            this.btnBrowseScaler.Click += new System.EventHandler(this.btnBrowseScaler_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnExecEdid);
            this.groupBox3.Controls.Add(this.cboLocationEdid);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.btnBrowseEdid);
            this.groupBox3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.groupBox3.Location = new System.Drawing.Point(8, 218);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(662, 52);
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "EDID";
            // 
            // btnExecEdid
            // 
            this.btnExecEdid.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnExecEdid.Location = new System.Drawing.Point(582, 18);
            this.btnExecEdid.Name = "btnExecEdid";
            this.btnExecEdid.Size = new System.Drawing.Size(71, 23);
            this.btnExecEdid.TabIndex = 23;
            this.btnExecEdid.Text = "Execute";
            this.btnExecEdid.UseVisualStyleBackColor = true;
            this.btnExecEdid.Click += new System.EventHandler(this.btnExecEdid_Click);
            // 
            // cboLocationEdid
            // 
            this.cboLocationEdid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLocationEdid.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboLocationEdid.FormattingEnabled = true;
            this.cboLocationEdid.Location = new System.Drawing.Point(61, 19);
            this.cboLocationEdid.Name = "cboLocationEdid";
            this.cboLocationEdid.Size = new System.Drawing.Size(487, 23);
            this.cboLocationEdid.TabIndex = 20;
            this.cboLocationEdid.TextChanged += new System.EventHandler(this.cboLocationEdid_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label1.Location = new System.Drawing.Point(5, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 15);
            this.label1.TabIndex = 19;
            this.label1.Text = "Location";
            // 
            // btnBrowseEdid
            // 
            this.btnBrowseEdid.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnBrowseEdid.Location = new System.Drawing.Point(554, 18);
            this.btnBrowseEdid.Name = "btnBrowseEdid";
            this.btnBrowseEdid.Size = new System.Drawing.Size(26, 23);
            this.btnBrowseEdid.TabIndex = 21;
            this.btnBrowseEdid.Text = "...";
            this.btnBrowseEdid.UseVisualStyleBackColor = true;
            this.btnBrowseEdid.Click += new System.EventHandler(this.btnBrowseEdid_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButton1);
            this.groupBox4.Controls.Add(this.radioButton2);
            this.groupBox4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(8, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(180, 40);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Program/Dump";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.radioButton1.Location = new System.Drawing.Point(87, 16);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(58, 19);
            this.radioButton1.TabIndex = 6;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Dump";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.radioButton2.Location = new System.Drawing.Point(8, 16);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(71, 19);
            this.radioButton2.TabIndex = 7;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Program";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.rdoBtnAdr9X);
            this.groupBox8.Controls.Add(this.rdoBtnAdr1X);
            this.groupBox8.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox8.Location = new System.Drawing.Point(8, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(180, 40);
            this.groupBox8.TabIndex = 8;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Address";
            // 
            // rdoBtnAdr9X
            // 
            this.rdoBtnAdr9X.AutoSize = true;
            this.rdoBtnAdr9X.Checked = true;
            this.rdoBtnAdr9X.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnAdr9X.Location = new System.Drawing.Point(90, 16);
            this.rdoBtnAdr9X.Name = "rdoBtnAdr9X";
            this.rdoBtnAdr9X.Size = new System.Drawing.Size(74, 19);
            this.rdoBtnAdr9X.TabIndex = 6;
            this.rdoBtnAdr9X.TabStop = true;
            this.rdoBtnAdr9X.Text = "94h / 9Eh";
            this.rdoBtnAdr9X.UseVisualStyleBackColor = true;
            this.rdoBtnAdr9X.CheckedChanged += new System.EventHandler(this.rdoBtnAdr9X_CheckedChanged);
            // 
            // rdoBtnAdr1X
            // 
            this.rdoBtnAdr1X.AutoSize = true;
            this.rdoBtnAdr1X.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnAdr1X.Location = new System.Drawing.Point(8, 16);
            this.rdoBtnAdr1X.Name = "rdoBtnAdr1X";
            this.rdoBtnAdr1X.Size = new System.Drawing.Size(74, 19);
            this.rdoBtnAdr1X.TabIndex = 7;
            this.rdoBtnAdr1X.TabStop = true;
            this.rdoBtnAdr1X.Text = "14h / 1Eh";
            this.rdoBtnAdr1X.UseVisualStyleBackColor = true;
            this.rdoBtnAdr1X.CheckedChanged += new System.EventHandler(this.rdoBtnAdr1X_CheckedChanged);
            // 
            // numEditSize
            // 
            this.numEditSize.Font = new System.Drawing.Font("Courier New", 9F);
            this.numEditSize.Location = new System.Drawing.Point(343, 43);
            this.numEditSize.MaxLength = 6;
            this.numEditSize.Name = "numEditSize";
            this.numEditSize.Size = new System.Drawing.Size(68, 21);
            this.numEditSize.TabIndex = 56;
            this.numEditSize.Text = "0";
            this.numEditSize.TextChanged += new System.EventHandler(this.numEditSize_TextChanged);
            // 
            // numEditOffset
            // 
            this.numEditOffset.Enabled = false;
            this.numEditOffset.Font = new System.Drawing.Font("Courier New", 9F);
            this.numEditOffset.Location = new System.Drawing.Point(232, 43);
            this.numEditOffset.MaxLength = 6;
            this.numEditOffset.Name = "numEditOffset";
            this.numEditOffset.Size = new System.Drawing.Size(68, 21);
            this.numEditOffset.TabIndex = 55;
            this.numEditOffset.Text = "0";
            this.numEditOffset.TextChanged += new System.EventHandler(this.numEditOffset_TextChanged);
            // 
            // grpBoxVer_6681
            // 
            this.grpBoxVer_6681.Controls.Add(this.btnGetVersion);
            this.grpBoxVer_6681.Controls.Add(this.labScalerFwInfo);
            this.grpBoxVer_6681.Controls.Add(this.label11);
            this.grpBoxVer_6681.Controls.Add(this.label10);
            this.grpBoxVer_6681.Controls.Add(this.labSioFwInfo);
            this.grpBoxVer_6681.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBoxVer_6681.Location = new System.Drawing.Point(196, 6);
            this.grpBoxVer_6681.Name = "grpBoxVer_6681";
            this.grpBoxVer_6681.Size = new System.Drawing.Size(342, 40);
            this.grpBoxVer_6681.TabIndex = 26;
            this.grpBoxVer_6681.TabStop = false;
            this.grpBoxVer_6681.Text = "Version";
            // 
            // btnGetVersion
            // 
            this.btnGetVersion.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnGetVersion.Location = new System.Drawing.Point(241, 14);
            this.btnGetVersion.Name = "btnGetVersion";
            this.btnGetVersion.Size = new System.Drawing.Size(92, 23);
            this.btnGetVersion.TabIndex = 36;
            this.btnGetVersion.Text = "Get Version";
            this.btnGetVersion.UseVisualStyleBackColor = true;
            this.btnGetVersion.Click += new System.EventHandler(this.btnGetVersion_Click);
            // 
            // labScalerFwInfo
            // 
            this.labScalerFwInfo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labScalerFwInfo.ForeColor = System.Drawing.Color.DarkRed;
            this.labScalerFwInfo.Location = new System.Drawing.Point(53, 20);
            this.labScalerFwInfo.Name = "labScalerFwInfo";
            this.labScalerFwInfo.Size = new System.Drawing.Size(77, 18);
            this.labScalerFwInfo.TabIndex = 35;
            this.labScalerFwInfo.Text = "UNKNOW";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label11.Location = new System.Drawing.Point(7, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(43, 15);
            this.label11.TabIndex = 34;
            this.label11.Text = "Scaler-";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label10.Location = new System.Drawing.Point(140, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(30, 15);
            this.label10.TabIndex = 33;
            this.label10.Text = "SIO-";
            // 
            // labSioFwInfo
            // 
            this.labSioFwInfo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labSioFwInfo.ForeColor = System.Drawing.Color.DarkRed;
            this.labSioFwInfo.Location = new System.Drawing.Point(170, 20);
            this.labSioFwInfo.Name = "labSioFwInfo";
            this.labSioFwInfo.Size = new System.Drawing.Size(65, 18);
            this.labSioFwInfo.TabIndex = 32;
            this.labSioFwInfo.Text = "UNKNOW";
            // 
            // DpSetting1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBoxVer_6681);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DpSetting1";
            this.Size = new System.Drawing.Size(734, 303);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.grpBoxVer_6681.ResumeLayout(false);
            this.grpBoxVer_6681.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
