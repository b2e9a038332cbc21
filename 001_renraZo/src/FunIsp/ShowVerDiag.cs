/*
 * Shows the firmware version reported by the device next to the version read from a chosen file,
 * and writes both to ver.txt in the install folder. The constructor loads the chip selection and
 * the last file path from CfgIsp before calling ShowVersion, because the device read depends on
 * that selection. Picking a different file through the browse button replaces the single path in
 * the combo box, saves it, and refreshes both versions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using renraZo.Util;
using log4net;

namespace renraZo.FunIsp
{
    public class ShowVerDiag : Form
    {
        private Label label10;
        private Label labSioFwInfo;
        private ComboBox cboLocation;
        private Button btnBrowse;
        private Label label1;
        private Label labSioFwInfoFromFile;
        private System.ComponentModel.IContainer components = null;

        private static readonly ILog log = LogManager.GetLogger(typeof(ShowVerDiag));

        public ShowVerDiag()
        {
            InitializeComponent();
            LoadConfig();
            ShowVersion();
        }
        
        void LoadConfig()
        {
            try
            {
                CfgIsp cfg = CfgIsp.Load();
                // GetSIOVer reads the layout of this chip.
                IspAction.chipSel = cfg.ChipSel;

                // The combo box holds just this one entry, selected so that cboLocation.Text
                // returns it to ShowVersion.
                cboLocation.Items.Insert(0, cfg.ShowVer_Cfg);
                cboLocation.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Reloads CfgIsp and changes only the version-file path before saving; failures are only
        /// logged.
        /// </summary>
        void SaveConfig()
        {
            try
            {
                CfgIsp cfg = CfgIsp.Load();

                cfg.ShowVer_Cfg = cboLocation.Text;

                cfg.Save();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// ver.txt is overwritten on each call with two lines, the device version and then the file
        /// version. Each line reads "UNKNOW" when IspUtil returns an empty string.
        /// </summary>
        void ShowVersion()
        {
            try
            {
                string strInfo = "";

                StreamWriter s = new StreamWriter(WelveVan.InstallPath + "ver.txt", false);
                
                strInfo = IspUtil.GetSIOVer(); // get version from device
                if (strInfo.Length == 0)
                {
                    labSioFwInfo.Text = "UNKNOW";
                }
                else
                {
                    labSioFwInfo.Text = strInfo;
                }
                s.WriteLine(labSioFwInfo.Text);


                strInfo = IspUtil.GetSIOVerFromFile(cboLocation.Text);  // get version from file
                if (strInfo.Length == 0)
                {
                    labSioFwInfoFromFile.Text = "UNKNOW";
                }
                else
                {
                    labSioFwInfoFromFile.Text = strInfo;
                }
                s.WriteLine(labSioFwInfoFromFile.Text);

                s.Close();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "Select File";
                ofd.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
                ofd.FilterIndex = 1;
                ofd.RestoreDirectory = true;

                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // With a drop-down list, Text is the selected path. The config is rewritten only
                // when the path changes, but the versions are refreshed either way.
                if (cboLocation.Text != ofd.FileName)
                {
                    cboLocation.Items.Clear();

                    cboLocation.Items.Insert(0, ofd.FileName);
                    cboLocation.SelectedIndex = 0;
                    SaveConfig();
                }

                ShowVersion();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowVerDiag));
            this.label10 = new System.Windows.Forms.Label();
            this.labSioFwInfo = new System.Windows.Forms.Label();
            this.cboLocation = new System.Windows.Forms.ComboBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labSioFwInfoFromFile = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.label10.Location = new System.Drawing.Point(13, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(218, 30);
            this.label10.TabIndex = 33;
            this.label10.Text = "Current renraZo Version :";
            // 
            // labSioFwInfo
            // 
            this.labSioFwInfo.Font = new System.Drawing.Font("Segoe UI", 20.25F, System.Drawing.FontStyle.Bold);
            this.labSioFwInfo.ForeColor = System.Drawing.Color.DarkRed;
            this.labSioFwInfo.Location = new System.Drawing.Point(237, 10);
            this.labSioFwInfo.Name = "labSioFwInfo";
            this.labSioFwInfo.Size = new System.Drawing.Size(273, 36);
            this.labSioFwInfo.TabIndex = 32;
            this.labSioFwInfo.Text = "UNKNOW";
            // 
            // cboLocation
            // 
            this.cboLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLocation.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.cboLocation.FormattingEnabled = true;
            this.cboLocation.Location = new System.Drawing.Point(16, 99);
            this.cboLocation.Name = "cboLocation";
            this.cboLocation.Size = new System.Drawing.Size(527, 29);
            this.cboLocation.TabIndex = 34;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnBrowse.Location = new System.Drawing.Point(435, 134);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(108, 34);
            this.btnBrowse.TabIndex = 35;
            this.btnBrowse.Text = "Select File";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.label1.Location = new System.Drawing.Point(13, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(230, 30);
            this.label1.TabIndex = 36;
            this.label1.Text = "renraZo Version from File :";
            // 
            // labSioFwInfoFromFile
            // 
            this.labSioFwInfoFromFile.Font = new System.Drawing.Font("Segoe UI", 20.25F, System.Drawing.FontStyle.Bold);
            this.labSioFwInfoFromFile.ForeColor = System.Drawing.Color.DarkRed;
            this.labSioFwInfoFromFile.Location = new System.Drawing.Point(249, 57);
            this.labSioFwInfoFromFile.Name = "labSioFwInfoFromFile";
            this.labSioFwInfoFromFile.Size = new System.Drawing.Size(279, 36);
            this.labSioFwInfoFromFile.TabIndex = 37;
            this.labSioFwInfoFromFile.Text = "UNKNOW";
            // 
            // ShowVerDiag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 179);
            this.Controls.Add(this.labSioFwInfoFromFile);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboLocation);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.labSioFwInfo);
            this.Controls.Add(this.label10);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ShowVerDiag";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "renraZo- \u202DShowVersion";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
