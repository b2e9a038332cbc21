using System.Windows.Forms;

namespace renraZo.FunRegConfig
{
    partial class RegConfigCtrl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegConfigCtrl));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsBtnProfile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLabelPage = new System.Windows.Forms.ToolStripLabel();
            this.tsCboBoxPage = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLabelSearch = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtBoxSearch = new System.Windows.Forms.ToolStripTextBox();
            this.panelFun = new System.Windows.Forms.Panel();
            this.regPageUC1 = new renraZo.FunRegConfig.RegPageUC();
            this.toolStrip.SuspendLayout();
            this.panelFun.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnProfile,
            this.toolStripSeparator1,
            this.tsLabelPage,
            this.tsCboBoxPage,
            this.toolStripSeparator2,
            this.tsLabelSearch,
            this.tsTxtBoxSearch});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(3, 0, 1, 0);
            this.toolStrip.Size = new System.Drawing.Size(949, 25);
            this.toolStrip.TabIndex = 5;
            // 
            // tsBtnProfile
            // 
            this.tsBtnProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnProfile.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsBtnProfile.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnProfile.Image")));
            this.tsBtnProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnProfile.Name = "tsBtnProfile";
            this.tsBtnProfile.Size = new System.Drawing.Size(45, 22);
            this.tsBtnProfile.Text = "Profile";
            this.tsBtnProfile.Click += new System.EventHandler(this.tsBtnProfile_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsLabelPage
            // 
            this.tsLabelPage.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsLabelPage.Name = "tsLabelPage";
            this.tsLabelPage.Size = new System.Drawing.Size(67, 22);
            this.tsLabelPage.Text = "Select Page";
            // 
            // tsCboBoxPage
            // 
            this.tsCboBoxPage.BackColor = System.Drawing.SystemColors.Window;
            this.tsCboBoxPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsCboBoxPage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tsCboBoxPage.Name = "tsCboBoxPage";
            this.tsCboBoxPage.Size = new System.Drawing.Size(75, 25);
            this.tsCboBoxPage.SelectedIndexChanged += new System.EventHandler(this.tsCboBoxPage_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsLabelSearch
            // 
            this.tsLabelSearch.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsLabelSearch.Name = "tsLabelSearch";
            this.tsLabelSearch.Size = new System.Drawing.Size(93, 22);
            this.tsLabelSearch.Text = "Search by Name";
            // 
            // tsTxtBoxSearch
            // 
            this.tsTxtBoxSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tsTxtBoxSearch.Name = "tsTxtBoxSearch";
            this.tsTxtBoxSearch.Size = new System.Drawing.Size(150, 25);
            this.tsTxtBoxSearch.TextChanged += new System.EventHandler(this.tsTxtBoxSearch_TextChanged);
            // 
            // panelFun
            // 
            this.panelFun.Controls.Add(this.regPageUC1);
            this.panelFun.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFun.Location = new System.Drawing.Point(0, 25);
            this.panelFun.Name = "panelFun";
            this.panelFun.Size = new System.Drawing.Size(949, 451);
            this.panelFun.TabIndex = 7;
            // 
            // regPageUC1
            // 
            this.regPageUC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.regPageUC1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.regPageUC1.Location = new System.Drawing.Point(0, 0);
            this.regPageUC1.Name = "regPageUC1";
            this.regPageUC1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.regPageUC1.Size = new System.Drawing.Size(949, 451);
            this.regPageUC1.TabIndex = 0;
            // 
            // RegConfigCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelFun);
            this.Controls.Add(this.toolStrip);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Name = "RegConfigCtrl";
            this.Size = new System.Drawing.Size(949, 476);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panelFun.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ToolStrip toolStrip;
        private Panel panelFun;
        private RegPageUC regPageUC1;
        private ToolStripComboBox tsCboBoxPage;
        private ToolStripLabel tsLabelPage;
        private ToolStripButton tsBtnProfile;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel tsLabelSearch;
        private ToolStripTextBox tsTxtBoxSearch;
    }
}
