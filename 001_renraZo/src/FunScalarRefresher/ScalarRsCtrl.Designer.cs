namespace renraZo.FunScalarRefresher
{
    partial class ScalarRsCtrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScalarRsCtrl));
            this.panelFun = new System.Windows.Forms.Panel();
            this.labFlashInfo = new System.Windows.Forms.Label();
            this.labInfo0 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkBox_CheckVer = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnGetVersion = new System.Windows.Forms.Button();
            this.cboBoxBankEnd = new System.Windows.Forms.ComboBox();
            this.cboBoxBankStart = new System.Windows.Forms.ComboBox();
            this.rdoBtnProgram = new System.Windows.Forms.RadioButton();
            this.rdoBtnDump = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.scalarVerInfoUC1 = new ScalarVerInfoUC();
            this.btnExec = new System.Windows.Forms.Button();
            this.programFileUC1 = new ProgramFileUC();
            this.cboLocation = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.grpBoxAction = new System.Windows.Forms.GroupBox();
            this.rdoBtnSMBusExerciser = new System.Windows.Forms.RadioButton();
            this.rdoBtneSIO = new System.Windows.Forms.RadioButton();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsBtnConfig = new System.Windows.Forms.ToolStripButton();
            this.tsBtnSaveSetting = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLabSmbDeviceState = new System.Windows.Forms.ToolStripLabel();
            this.panelFun.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpBoxAction.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFun
            // 
            this.panelFun.Controls.Add(this.labFlashInfo);
            this.panelFun.Controls.Add(this.labInfo0);
            this.panelFun.Controls.Add(this.groupBox2);
            this.panelFun.Controls.Add(this.groupBox1);
            this.panelFun.Controls.Add(this.grpBoxAction);
            this.panelFun.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFun.Location = new System.Drawing.Point(0, 25);
            this.panelFun.Name = "panelFun";
            this.panelFun.Size = new System.Drawing.Size(949, 451);
            this.panelFun.TabIndex = 7;
            // 
            // labFlashInfo
            // 
            this.labFlashInfo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labFlashInfo.ForeColor = System.Drawing.Color.DarkRed;
            this.labFlashInfo.Location = new System.Drawing.Point(81, 9);
            this.labFlashInfo.Name = "labFlashInfo";
            this.labFlashInfo.Size = new System.Drawing.Size(569, 20);
            this.labFlashInfo.TabIndex = 26;
            this.labFlashInfo.Text = "UNKNOW";
            // 
            // labInfo0
            // 
            this.labInfo0.AutoSize = true;
            this.labInfo0.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labInfo0.Location = new System.Drawing.Point(15, 9);
            this.labInfo0.Name = "labInfo0";
            this.labInfo0.Size = new System.Drawing.Size(63, 15);
            this.labInfo0.TabIndex = 25;
            this.labInfo0.Text = "Flash Info-";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkBox_CheckVer);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.btnGetVersion);
            this.groupBox2.Controls.Add(this.cboBoxBankEnd);
            this.groupBox2.Controls.Add(this.cboBoxBankStart);
            this.groupBox2.Controls.Add(this.rdoBtnProgram);
            this.groupBox2.Controls.Add(this.rdoBtnDump);
            this.groupBox2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.groupBox2.Location = new System.Drawing.Point(9, 82);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(403, 101);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Program/Dump";
            // 
            // chkBox_CheckVer
            // 
            this.chkBox_CheckVer.AutoSize = true;
            this.chkBox_CheckVer.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chkBox_CheckVer.Location = new System.Drawing.Point(95, 18);
            this.chkBox_CheckVer.Name = "chkBox_CheckVer";
            this.chkBox_CheckVer.Size = new System.Drawing.Size(128, 19);
            this.chkBox_CheckVer.TabIndex = 63;
            this.chkBox_CheckVer.Text = "Check Version Data";
            this.chkBox_CheckVer.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label3.Location = new System.Drawing.Point(229, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 15);
            this.label3.TabIndex = 27;
            this.label3.Text = "--";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label1.Location = new System.Drawing.Point(75, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 15);
            this.label1.TabIndex = 62;
            this.label1.Text = "Bank Range :";
            // 
            // btnGetVersion
            // 
            this.btnGetVersion.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnGetVersion.Location = new System.Drawing.Point(9, 69);
            this.btnGetVersion.Name = "btnGetVersion";
            this.btnGetVersion.Size = new System.Drawing.Size(138, 23);
            this.btnGetVersion.TabIndex = 25;
            this.btnGetVersion.Text = "Get Info from Scalar";
            this.btnGetVersion.UseVisualStyleBackColor = true;
            this.btnGetVersion.Click += new System.EventHandler(this.btnGetVersion_Click);
            // 
            // cboBoxBankEnd
            // 
            this.cboBoxBankEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxBankEnd.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBoxBankEnd.FormattingEnabled = true;
            this.cboBoxBankEnd.Location = new System.Drawing.Point(250, 39);
            this.cboBoxBankEnd.Name = "cboBoxBankEnd";
            this.cboBoxBankEnd.Size = new System.Drawing.Size(65, 23);
            this.cboBoxBankEnd.TabIndex = 60;
            // 
            // cboBoxBankStart
            // 
            this.cboBoxBankStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxBankStart.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBoxBankStart.FormattingEnabled = true;
            this.cboBoxBankStart.Location = new System.Drawing.Point(160, 39);
            this.cboBoxBankStart.Name = "cboBoxBankStart";
            this.cboBoxBankStart.Size = new System.Drawing.Size(65, 23);
            this.cboBoxBankStart.TabIndex = 59;
            // 
            // rdoBtnProgram
            // 
            this.rdoBtnProgram.AutoSize = true;
            this.rdoBtnProgram.Checked = true;
            this.rdoBtnProgram.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnProgram.Location = new System.Drawing.Point(11, 17);
            this.rdoBtnProgram.Name = "rdoBtnProgram";
            this.rdoBtnProgram.Size = new System.Drawing.Size(71, 19);
            this.rdoBtnProgram.TabIndex = 4;
            this.rdoBtnProgram.TabStop = true;
            this.rdoBtnProgram.Text = "Program";
            this.rdoBtnProgram.UseVisualStyleBackColor = true;
            // 
            // rdoBtnDump
            // 
            this.rdoBtnDump.AutoSize = true;
            this.rdoBtnDump.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnDump.Location = new System.Drawing.Point(11, 42);
            this.rdoBtnDump.Name = "rdoBtnDump";
            this.rdoBtnDump.Size = new System.Drawing.Size(58, 19);
            this.rdoBtnDump.TabIndex = 5;
            this.rdoBtnDump.TabStop = true;
            this.rdoBtnDump.Text = "Dump";
            this.rdoBtnDump.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.scalarVerInfoUC1);
            this.groupBox1.Controls.Add(this.btnExec);
            this.groupBox1.Controls.Add(this.programFileUC1);
            this.groupBox1.Controls.Add(this.cboLocation);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnBrowse);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.groupBox1.Location = new System.Drawing.Point(9, 189);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(662, 227);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "BigBin File";
            // 
            // scalarVerInfoUC1
            // 
            this.scalarVerInfoUC1.Location = new System.Drawing.Point(8, 53);
            this.scalarVerInfoUC1.Name = "scalarVerInfoUC1";
            this.scalarVerInfoUC1.Size = new System.Drawing.Size(500, 164);
            this.scalarVerInfoUC1.TabIndex = 24;
            // 
            // btnExec
            // 
            this.btnExec.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnExec.Location = new System.Drawing.Point(582, 23);
            this.btnExec.Name = "btnExec";
            this.btnExec.Size = new System.Drawing.Size(71, 23);
            this.btnExec.TabIndex = 23;
            this.btnExec.Text = "Execute";
            this.btnExec.UseVisualStyleBackColor = true;
            this.btnExec.Click += new System.EventHandler(this.btnExec_Click);
            // 
            // programFileUC1
            // 
            this.programFileUC1.BackColor = System.Drawing.Color.DarkRed;
            this.programFileUC1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.programFileUC1.Location = new System.Drawing.Point(513, 53);
            this.programFileUC1.Name = "programFileUC1";
            this.programFileUC1.Padding = new System.Windows.Forms.Padding(1);
            this.programFileUC1.Size = new System.Drawing.Size(140, 164);
            this.programFileUC1.TabIndex = 22;
            // 
            // cboLocation
            // 
            this.cboLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLocation.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboLocation.FormattingEnabled = true;
            this.cboLocation.Location = new System.Drawing.Point(61, 24);
            this.cboLocation.Name = "cboLocation";
            this.cboLocation.Size = new System.Drawing.Size(487, 23);
            this.cboLocation.TabIndex = 20;
            this.cboLocation.SelectedIndexChanged += new System.EventHandler(this.cboLocation_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label2.Location = new System.Drawing.Point(5, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 15);
            this.label2.TabIndex = 19;
            this.label2.Text = "Location";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnBrowse.Location = new System.Drawing.Point(554, 23);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(26, 23);
            this.btnBrowse.TabIndex = 21;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // grpBoxAction
            // 
            this.grpBoxAction.Controls.Add(this.rdoBtnSMBusExerciser);
            this.grpBoxAction.Controls.Add(this.rdoBtneSIO);
            this.grpBoxAction.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.grpBoxAction.Location = new System.Drawing.Point(9, 32);
            this.grpBoxAction.Name = "grpBoxAction";
            this.grpBoxAction.Size = new System.Drawing.Size(202, 46);
            this.grpBoxAction.TabIndex = 22;
            this.grpBoxAction.TabStop = false;
            this.grpBoxAction.Text = "Programming Device";
            // 
            // rdoBtnSMBusExerciser
            // 
            this.rdoBtnSMBusExerciser.AutoSize = true;
            this.rdoBtnSMBusExerciser.Checked = true;
            this.rdoBtnSMBusExerciser.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnSMBusExerciser.Location = new System.Drawing.Point(73, 19);
            this.rdoBtnSMBusExerciser.Name = "rdoBtnSMBusExerciser";
            this.rdoBtnSMBusExerciser.Size = new System.Drawing.Size(109, 19);
            this.rdoBtnSMBusExerciser.TabIndex = 4;
            this.rdoBtnSMBusExerciser.TabStop = true;
            this.rdoBtnSMBusExerciser.Text = "SMBus Exerciser";
            this.rdoBtnSMBusExerciser.UseVisualStyleBackColor = true;
            // 
            // rdoBtneSIO
            // 
            this.rdoBtneSIO.AutoSize = true;
            this.rdoBtneSIO.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtneSIO.Location = new System.Drawing.Point(11, 19);
            this.rdoBtneSIO.Name = "rdoBtneSIO";
            this.rdoBtneSIO.Size = new System.Drawing.Size(49, 19);
            this.rdoBtneSIO.TabIndex = 5;
            this.rdoBtneSIO.TabStop = true;
            this.rdoBtneSIO.Text = "renraZo";
            this.rdoBtneSIO.UseVisualStyleBackColor = true;
            // 
            // toolStrip
            // 
            this.toolStrip.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnConfig,
            this.tsBtnSaveSetting,
            this.toolStripSeparator2,
            this.tsLabSmbDeviceState});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(3, 0, 1, 0);
            this.toolStrip.Size = new System.Drawing.Size(949, 25);
            this.toolStrip.TabIndex = 5;
            // 
            // tsBtnConfig
            // 
            this.tsBtnConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnConfig.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnConfig.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnConfig.Image")));
            this.tsBtnConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnConfig.Name = "tsBtnConfig";
            this.tsBtnConfig.Size = new System.Drawing.Size(47, 22);
            this.tsBtnConfig.Text = "Config";
            this.tsBtnConfig.Click += new System.EventHandler(this.tsBtnConfig_Click);
            // 
            // tsBtnSaveSetting
            // 
            this.tsBtnSaveSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnSaveSetting.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnSaveSetting.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnSaveSetting.Image")));
            this.tsBtnSaveSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnSaveSetting.Name = "tsBtnSaveSetting";
            this.tsBtnSaveSetting.Size = new System.Drawing.Size(72, 22);
            this.tsBtnSaveSetting.Text = "SaveSetting";
            this.tsBtnSaveSetting.Click += new System.EventHandler(this.tsBtnSaveSetting_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsLabSmbDeviceState
            // 
            this.tsLabSmbDeviceState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsLabSmbDeviceState.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsLabSmbDeviceState.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsLabSmbDeviceState.Name = "tsLabSmbDeviceState";
            this.tsLabSmbDeviceState.Size = new System.Drawing.Size(152, 22);
            this.tsLabSmbDeviceState.Text = "SMBusExerciser Unavailable";
            // 
            // ScalarRsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelFun);
            this.Controls.Add(this.toolStrip);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Name = "ScalarRsCtrl";
            this.Size = new System.Drawing.Size(949, 476);
            this.panelFun.ResumeLayout(false);
            this.panelFun.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpBoxAction.ResumeLayout(false);
            this.grpBoxAction.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.Panel panelFun;
        private System.Windows.Forms.ComboBox cboLocation;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grpBoxAction;
        private System.Windows.Forms.RadioButton rdoBtnSMBusExerciser;
        private System.Windows.Forms.RadioButton rdoBtneSIO;
        private System.Windows.Forms.GroupBox groupBox1;
        private ProgramFileUC programFileUC1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdoBtnProgram;
        private System.Windows.Forms.RadioButton rdoBtnDump;
        private System.Windows.Forms.Button btnExec;
        private System.Windows.Forms.ToolStripButton tsBtnConfig;
        private System.Windows.Forms.ToolStripButton tsBtnSaveSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel tsLabSmbDeviceState;
        private System.Windows.Forms.Button btnGetVersion;
        private ScalarVerInfoUC scalarVerInfoUC1;
        private System.Windows.Forms.Label labFlashInfo;
        private System.Windows.Forms.Label labInfo0;
        private System.Windows.Forms.ComboBox cboBoxBankEnd;
        private System.Windows.Forms.ComboBox cboBoxBankStart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkBox_CheckVer;
    }
}
