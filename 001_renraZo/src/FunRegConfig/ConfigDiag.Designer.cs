namespace renraZo.FunRegConfig
{
    partial class ConfigDiag
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnClose = new System.Windows.Forms.Button();
            this.cboImage = new System.Windows.Forms.ComboBox();
            this.btnImageBrowse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.rdoBtnExport = new System.Windows.Forms.RadioButton();
            this.rdoBtnLoad = new System.Windows.Forms.RadioButton();
            this.rdoBtnImport = new System.Windows.Forms.RadioButton();
            this.btnExec = new System.Windows.Forms.Button();
            this.cboProfile = new System.Windows.Forms.ComboBox();
            this.btnProfileBrowse = new System.Windows.Forms.Button();
            this.Profile = new System.Windows.Forms.Label();
            this.btnProfile_SaveAs = new System.Windows.Forms.Button();
            this.btnImage_SaveAs = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnOpen = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnSelReport = new System.Windows.Forms.Button();
            this.cboBox_Report = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnCompare = new System.Windows.Forms.Button();
            this.cboBox_Profile1 = new System.Windows.Forms.ComboBox();
            this.btnSelProfile2 = new System.Windows.Forms.Button();
            this.cboBox_Profile2 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSelProfile1 = new System.Windows.Forms.Button();
            this.txtColPort = new XPTable.Models.TextColumn();
            this.txtColCmd_00 = new XPTable.Models.TextColumn();
            this.txtColCmd_01 = new XPTable.Models.TextColumn();
            this.txtColCmd_02 = new XPTable.Models.TextColumn();
            this.txtColCmd_03 = new XPTable.Models.TextColumn();
            this.txtColCmd_04 = new XPTable.Models.TextColumn();
            this.txtColCmd_05 = new XPTable.Models.TextColumn();
            this.txtColCmd_06 = new XPTable.Models.TextColumn();
            this.txtColCmd_07 = new XPTable.Models.TextColumn();
            this.txtColCmd_08 = new XPTable.Models.TextColumn();
            this.txtColCmd_09 = new XPTable.Models.TextColumn();
            this.txtCol_7 = new XPTable.Models.TextColumn();
            this.txtCol_6 = new XPTable.Models.TextColumn();
            this.txtCol_5 = new XPTable.Models.TextColumn();
            this.txtCol_4 = new XPTable.Models.TextColumn();
            this.txtCol_3 = new XPTable.Models.TextColumn();
            this.txtCol_2 = new XPTable.Models.TextColumn();
            this.txtCol_1 = new XPTable.Models.TextColumn();
            this.txtCol_0 = new XPTable.Models.TextColumn();
            this.ModuleCfgsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleCfgsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnClose.Location = new System.Drawing.Point(555, 208);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(71, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cboImage
            // 
            this.cboImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboImage.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboImage.FormattingEnabled = true;
            this.cboImage.Location = new System.Drawing.Point(51, 57);
            this.cboImage.Name = "cboImage";
            this.cboImage.Size = new System.Drawing.Size(452, 23);
            this.cboImage.TabIndex = 25;
            // 
            // btnImageBrowse
            // 
            this.btnImageBrowse.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnImageBrowse.Location = new System.Drawing.Point(505, 56);
            this.btnImageBrowse.Name = "btnImageBrowse";
            this.btnImageBrowse.Size = new System.Drawing.Size(26, 23);
            this.btnImageBrowse.TabIndex = 26;
            this.btnImageBrowse.Text = "...";
            this.btnImageBrowse.UseVisualStyleBackColor = true;
            this.btnImageBrowse.Click += new System.EventHandler(this.btnImageBrowse_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label2.Location = new System.Drawing.Point(5, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 15);
            this.label2.TabIndex = 24;
            this.label2.Text = "Image";
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label12.ForeColor = System.Drawing.Color.DarkRed;
            this.label12.Location = new System.Drawing.Point(5, 7);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(292, 22);
            this.label12.TabIndex = 51;
            this.label12.Text = "Please backup origal file before doing any operation.";
            // 
            // rdoBtnExport
            // 
            this.rdoBtnExport.AutoSize = true;
            this.rdoBtnExport.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnExport.Location = new System.Drawing.Point(8, 134);
            this.rdoBtnExport.Name = "rdoBtnExport";
            this.rdoBtnExport.Size = new System.Drawing.Size(153, 19);
            this.rdoBtnExport.TabIndex = 34;
            this.rdoBtnExport.TabStop = true;
            this.rdoBtnExport.Text = "Export Register to Image";
            this.rdoBtnExport.UseVisualStyleBackColor = true;
            // 
            // rdoBtnLoad
            // 
            this.rdoBtnLoad.AutoSize = true;
            this.rdoBtnLoad.Checked = true;
            this.rdoBtnLoad.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnLoad.Location = new System.Drawing.Point(8, 88);
            this.rdoBtnLoad.Name = "rdoBtnLoad";
            this.rdoBtnLoad.Size = new System.Drawing.Size(88, 19);
            this.rdoBtnLoad.TabIndex = 32;
            this.rdoBtnLoad.TabStop = true;
            this.rdoBtnLoad.Text = "Load Profile";
            this.rdoBtnLoad.UseVisualStyleBackColor = true;
            // 
            // rdoBtnImport
            // 
            this.rdoBtnImport.AutoSize = true;
            this.rdoBtnImport.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnImport.Location = new System.Drawing.Point(8, 111);
            this.rdoBtnImport.Name = "rdoBtnImport";
            this.rdoBtnImport.Size = new System.Drawing.Size(171, 19);
            this.rdoBtnImport.TabIndex = 33;
            this.rdoBtnImport.TabStop = true;
            this.rdoBtnImport.Text = "Import Register from Image";
            this.rdoBtnImport.UseVisualStyleBackColor = true;
            // 
            // btnExec
            // 
            this.btnExec.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnExec.Location = new System.Drawing.Point(535, 130);
            this.btnExec.Name = "btnExec";
            this.btnExec.Size = new System.Drawing.Size(71, 23);
            this.btnExec.TabIndex = 35;
            this.btnExec.Text = "Execute";
            this.btnExec.UseVisualStyleBackColor = true;
            this.btnExec.Click += new System.EventHandler(this.btnExec_Click);
            // 
            // cboProfile
            // 
            this.cboProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProfile.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboProfile.FormattingEnabled = true;
            this.cboProfile.Location = new System.Drawing.Point(51, 29);
            this.cboProfile.Name = "cboProfile";
            this.cboProfile.Size = new System.Drawing.Size(452, 23);
            this.cboProfile.TabIndex = 37;
            // 
            // btnProfileBrowse
            // 
            this.btnProfileBrowse.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnProfileBrowse.Location = new System.Drawing.Point(505, 28);
            this.btnProfileBrowse.Name = "btnProfileBrowse";
            this.btnProfileBrowse.Size = new System.Drawing.Size(26, 23);
            this.btnProfileBrowse.TabIndex = 38;
            this.btnProfileBrowse.Text = "...";
            this.btnProfileBrowse.UseVisualStyleBackColor = true;
            this.btnProfileBrowse.Click += new System.EventHandler(this.btnProfileBrowse_Click);
            // 
            // Profile
            // 
            this.Profile.AutoSize = true;
            this.Profile.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Profile.Location = new System.Drawing.Point(5, 33);
            this.Profile.Name = "Profile";
            this.Profile.Size = new System.Drawing.Size(41, 15);
            this.Profile.TabIndex = 36;
            this.Profile.Text = "Profile";
            // 
            // btnProfile_SaveAs
            // 
            this.btnProfile_SaveAs.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnProfile_SaveAs.Location = new System.Drawing.Point(534, 28);
            this.btnProfile_SaveAs.Name = "btnProfile_SaveAs";
            this.btnProfile_SaveAs.Size = new System.Drawing.Size(71, 23);
            this.btnProfile_SaveAs.TabIndex = 41;
            this.btnProfile_SaveAs.Text = "Copy To";
            this.btnProfile_SaveAs.UseVisualStyleBackColor = true;
            this.btnProfile_SaveAs.Click += new System.EventHandler(this.btnProfile_SaveAs_Click);
            // 
            // btnImage_SaveAs
            // 
            this.btnImage_SaveAs.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnImage_SaveAs.Location = new System.Drawing.Point(534, 56);
            this.btnImage_SaveAs.Name = "btnImage_SaveAs";
            this.btnImage_SaveAs.Size = new System.Drawing.Size(71, 23);
            this.btnImage_SaveAs.TabIndex = 42;
            this.btnImage_SaveAs.Text = "Copy To";
            this.btnImage_SaveAs.UseVisualStyleBackColor = true;
            this.btnImage_SaveAs.Click += new System.EventHandler(this.btnImage_SaveAs_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(10, 11);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(620, 186);
            this.tabControl1.TabIndex = 44;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnExec);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.rdoBtnExport);
            this.tabPage1.Controls.Add(this.btnImage_SaveAs);
            this.tabPage1.Controls.Add(this.rdoBtnLoad);
            this.tabPage1.Controls.Add(this.rdoBtnImport);
            this.tabPage1.Controls.Add(this.cboProfile);
            this.tabPage1.Controls.Add(this.btnImageBrowse);
            this.tabPage1.Controls.Add(this.btnProfile_SaveAs);
            this.tabPage1.Controls.Add(this.cboImage);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.Profile);
            this.tabPage1.Controls.Add(this.btnProfileBrowse);
            this.tabPage1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(612, 158);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Load / Import / Export";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnOpen);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.btnSelReport);
            this.tabPage2.Controls.Add(this.cboBox_Report);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.btnCompare);
            this.tabPage2.Controls.Add(this.cboBox_Profile1);
            this.tabPage2.Controls.Add(this.btnSelProfile2);
            this.tabPage2.Controls.Add(this.cboBox_Profile2);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.btnSelProfile1);
            this.tabPage2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(612, 158);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Compare";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnOpen
            // 
            this.btnOpen.Enabled = false;
            this.btnOpen.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnOpen.Location = new System.Drawing.Point(516, 122);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(89, 23);
            this.btnOpen.TabIndex = 53;
            this.btnOpen.Text = "Open Report";
            this.btnOpen.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label5.ForeColor = System.Drawing.Color.DarkRed;
            this.label5.Location = new System.Drawing.Point(5, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(351, 20);
            this.label5.TabIndex = 52;
            this.label5.Text = "Please make sure that two profile have the same register set.";
            // 
            // btnSelReport
            // 
            this.btnSelReport.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnSelReport.Location = new System.Drawing.Point(579, 86);
            this.btnSelReport.Name = "btnSelReport";
            this.btnSelReport.Size = new System.Drawing.Size(26, 23);
            this.btnSelReport.TabIndex = 48;
            this.btnSelReport.Text = "...";
            this.btnSelReport.UseVisualStyleBackColor = true;
            this.btnSelReport.Click += new System.EventHandler(this.btnSelReport_Click);
            // 
            // cboBox_Report
            // 
            this.cboBox_Report.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBox_Report.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBox_Report.FormattingEnabled = true;
            this.cboBox_Report.Location = new System.Drawing.Point(54, 87);
            this.cboBox_Report.Name = "cboBox_Report";
            this.cboBox_Report.Size = new System.Drawing.Size(522, 23);
            this.cboBox_Report.TabIndex = 47;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label4.Location = new System.Drawing.Point(5, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 15);
            this.label4.TabIndex = 46;
            this.label4.Text = "Report";
            // 
            // btnCompare
            // 
            this.btnCompare.Enabled = false;
            this.btnCompare.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnCompare.Location = new System.Drawing.Point(443, 122);
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Size = new System.Drawing.Size(71, 23);
            this.btnCompare.TabIndex = 45;
            this.btnCompare.Text = "Compare";
            this.btnCompare.UseVisualStyleBackColor = true;
            // 
            // cboBox_Profile1
            // 
            this.cboBox_Profile1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBox_Profile1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBox_Profile1.FormattingEnabled = true;
            this.cboBox_Profile1.Location = new System.Drawing.Point(54, 29);
            this.cboBox_Profile1.Name = "cboBox_Profile1";
            this.cboBox_Profile1.Size = new System.Drawing.Size(522, 23);
            this.cboBox_Profile1.TabIndex = 43;
            // 
            // btnSelProfile2
            // 
            this.btnSelProfile2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnSelProfile2.Location = new System.Drawing.Point(579, 56);
            this.btnSelProfile2.Name = "btnSelProfile2";
            this.btnSelProfile2.Size = new System.Drawing.Size(26, 23);
            this.btnSelProfile2.TabIndex = 41;
            this.btnSelProfile2.Text = "...";
            this.btnSelProfile2.UseVisualStyleBackColor = true;
            this.btnSelProfile2.Click += new System.EventHandler(this.btnSelProfile2_Click);
            // 
            // cboBox_Profile2
            // 
            this.cboBox_Profile2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBox_Profile2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBox_Profile2.FormattingEnabled = true;
            this.cboBox_Profile2.Location = new System.Drawing.Point(54, 57);
            this.cboBox_Profile2.Name = "cboBox_Profile2";
            this.cboBox_Profile2.Size = new System.Drawing.Size(522, 23);
            this.cboBox_Profile2.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label1.Location = new System.Drawing.Point(5, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 15);
            this.label1.TabIndex = 39;
            this.label1.Text = "Profile2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label3.Location = new System.Drawing.Point(5, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 15);
            this.label3.TabIndex = 42;
            this.label3.Text = "Profile1";
            // 
            // btnSelProfile1
            // 
            this.btnSelProfile1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnSelProfile1.Location = new System.Drawing.Point(579, 28);
            this.btnSelProfile1.Name = "btnSelProfile1";
            this.btnSelProfile1.Size = new System.Drawing.Size(26, 23);
            this.btnSelProfile1.TabIndex = 44;
            this.btnSelProfile1.Text = "...";
            this.btnSelProfile1.UseVisualStyleBackColor = true;
            this.btnSelProfile1.Click += new System.EventHandler(this.btnSelProfile1_Click);
            // 
            // txtColPort
            // 
            this.txtColPort.ContentWidth = 0;
            this.txtColPort.Width = 100;
            // 
            // txtColCmd_00
            // 
            this.txtColCmd_00.ContentWidth = 0;
            this.txtColCmd_00.Width = 24;
            // 
            // txtColCmd_01
            // 
            this.txtColCmd_01.ContentWidth = 0;
            this.txtColCmd_01.Width = 24;
            // 
            // txtColCmd_02
            // 
            this.txtColCmd_02.ContentWidth = 0;
            this.txtColCmd_02.Width = 24;
            // 
            // txtColCmd_03
            // 
            this.txtColCmd_03.ContentWidth = 0;
            this.txtColCmd_03.Width = 24;
            // 
            // txtColCmd_04
            // 
            this.txtColCmd_04.ContentWidth = 0;
            this.txtColCmd_04.Width = 24;
            // 
            // txtColCmd_05
            // 
            this.txtColCmd_05.ContentWidth = 0;
            this.txtColCmd_05.Width = 24;
            // 
            // txtColCmd_06
            // 
            this.txtColCmd_06.ContentWidth = 0;
            this.txtColCmd_06.Width = 24;
            // 
            // txtColCmd_07
            // 
            this.txtColCmd_07.ContentWidth = 0;
            this.txtColCmd_07.Width = 24;
            // 
            // txtColCmd_08
            // 
            this.txtColCmd_08.ContentWidth = 0;
            this.txtColCmd_08.Width = 24;
            // 
            // txtColCmd_09
            // 
            this.txtColCmd_09.ContentWidth = 0;
            this.txtColCmd_09.Width = 24;
            // 
            // txtCol_7
            // 
            this.txtCol_7.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.txtCol_7.ContentWidth = 0;
            this.txtCol_7.Editable = false;
            this.txtCol_7.Resizable = false;
            this.txtCol_7.Sortable = false;
            this.txtCol_7.Text = "7";
            this.txtCol_7.Width = 35;
            // 
            // txtCol_6
            // 
            this.txtCol_6.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.txtCol_6.ContentWidth = 0;
            this.txtCol_6.Editable = false;
            this.txtCol_6.Resizable = false;
            this.txtCol_6.Sortable = false;
            this.txtCol_6.Text = "6";
            this.txtCol_6.Width = 35;
            // 
            // txtCol_5
            // 
            this.txtCol_5.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.txtCol_5.ContentWidth = 0;
            this.txtCol_5.Editable = false;
            this.txtCol_5.Resizable = false;
            this.txtCol_5.Sortable = false;
            this.txtCol_5.Text = "5";
            this.txtCol_5.Width = 35;
            // 
            // txtCol_4
            // 
            this.txtCol_4.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.txtCol_4.ContentWidth = 0;
            this.txtCol_4.Editable = false;
            this.txtCol_4.Resizable = false;
            this.txtCol_4.Sortable = false;
            this.txtCol_4.Text = "4";
            this.txtCol_4.Width = 35;
            // 
            // txtCol_3
            // 
            this.txtCol_3.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.txtCol_3.ContentWidth = 0;
            this.txtCol_3.Editable = false;
            this.txtCol_3.Resizable = false;
            this.txtCol_3.Sortable = false;
            this.txtCol_3.Text = "3";
            this.txtCol_3.Width = 35;
            // 
            // txtCol_2
            // 
            this.txtCol_2.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.txtCol_2.ContentWidth = 0;
            this.txtCol_2.Editable = false;
            this.txtCol_2.Resizable = false;
            this.txtCol_2.Sortable = false;
            this.txtCol_2.Text = "2";
            this.txtCol_2.Width = 35;
            // 
            // txtCol_1
            // 
            this.txtCol_1.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.txtCol_1.ContentWidth = 0;
            this.txtCol_1.Editable = false;
            this.txtCol_1.Resizable = false;
            this.txtCol_1.Sortable = false;
            this.txtCol_1.Text = "1";
            this.txtCol_1.Width = 35;
            // 
            // txtCol_0
            // 
            this.txtCol_0.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.txtCol_0.ContentWidth = 0;
            this.txtCol_0.Editable = false;
            this.txtCol_0.Resizable = false;
            this.txtCol_0.Sortable = false;
            this.txtCol_0.Text = "0";
            this.txtCol_0.Width = 35;
            // 
            // ModuleCfgsBindingSource
            // 
            this.ModuleCfgsBindingSource.DataMember = "ModuleCfg";
            this.ModuleCfgsBindingSource.DataSource = typeof(renraZo.Util.ModuleCfgs);
            // 
            // ConfigDiag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 243);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigDiag";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Config";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleCfgsBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private XPTable.Models.TextColumn txtColPort;
        private XPTable.Models.TextColumn txtColCmd_00;
        private XPTable.Models.TextColumn txtColCmd_01;
        private XPTable.Models.TextColumn txtColCmd_02;
        private XPTable.Models.TextColumn txtColCmd_03;
        private XPTable.Models.TextColumn txtColCmd_04;
        private XPTable.Models.TextColumn txtColCmd_05;
        private XPTable.Models.TextColumn txtColCmd_06;
        private XPTable.Models.TextColumn txtColCmd_07;
        private XPTable.Models.TextColumn txtColCmd_08;
        private XPTable.Models.TextColumn txtColCmd_09;
        private System.Windows.Forms.Button btnClose;
        private XPTable.Models.TextColumn txtCol_7;
        private XPTable.Models.TextColumn txtCol_6;
        private XPTable.Models.TextColumn txtCol_5;
        private XPTable.Models.TextColumn txtCol_4;
        private XPTable.Models.TextColumn txtCol_3;
        private XPTable.Models.TextColumn txtCol_2;
        private XPTable.Models.TextColumn txtCol_1;
        private XPTable.Models.TextColumn txtCol_0;
        private System.Windows.Forms.ComboBox cboImage;
        private System.Windows.Forms.Button btnImageBrowse;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdoBtnExport;
        private System.Windows.Forms.RadioButton rdoBtnLoad;
        private System.Windows.Forms.RadioButton rdoBtnImport;
        private System.Windows.Forms.Button btnExec;
        private System.Windows.Forms.ComboBox cboProfile;
        private System.Windows.Forms.Button btnProfileBrowse;
        private System.Windows.Forms.Label Profile;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.BindingSource ModuleCfgsBindingSource;
        private System.Windows.Forms.Button btnProfile_SaveAs;
        private System.Windows.Forms.Button btnImage_SaveAs;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ComboBox cboBox_Profile1;
        private System.Windows.Forms.Button btnSelProfile2;
        private System.Windows.Forms.ComboBox cboBox_Profile2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSelProfile1;
        private System.Windows.Forms.Button btnCompare;
        private System.Windows.Forms.Button btnSelReport;
        private System.Windows.Forms.ComboBox cboBox_Report;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnOpen;
    }
}
