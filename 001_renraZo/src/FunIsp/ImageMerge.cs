/*
 * Builds one combined binary image from an ISP image and a user-mode image, with the file paths
 * chosen through dialogs and kept in CfgIsp. On Merge, both input sizes are checked against limits
 * that IspUtil derives from IspCtrl. The ISP data is then written and padded with 0xFF up to the
 * ISP region size. Next, the user-mode data after its first ISP-region-sized bytes is appended and
 * padded, optionally a second time. Progress lines go to FMain's history and results to FMain
 * message boxes, with errors logged through log4net. The paths and checkbox are loaded when the
 * form opens and saved, which also closes the form, only after a successful merge.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using log4net;
using renraZo.Util;

namespace renraZo.FunIsp
{
    public class ImageMerge : Form
    {
        private Button btnMerge;
        private Button btnClose;
        private Button btnIsp;
        private TextBox txtIsp;
        private TextBox txtUserMode;
        private Label label3;
        private Button btnUserMode;
        private Button btnOutput;
        private Label label1;
        private TextBox txtOutput;
        private Label label2;
        private Label labImageSize;
        private CheckBox chkBox_DupUserMode;
        private System.ComponentModel.IContainer components = null;

        private static readonly ILog log = LogManager.GetLogger(typeof(ImageMerge));
        /// <summary>
        /// Static reference set by every constructor call, so it holds the most recently created
        /// form.
        /// </summary>
        static ImageMerge instance = null;

        public ImageMerge()
        {
            InitializeComponent();
            instance = this;

            // Appends the image-size text from IspCtrl to the designer caption "Image Size-  ";
            // this happens once per construction.
            labImageSize.Text += IspCtrl.ImageInfo;

            LoadConfig();
        }

        /// <summary>
        /// Copies the three saved paths and the duplicate flag from CfgIsp into the controls.
        /// </summary>
        void LoadConfig()
        {
            CfgIsp cfg = CfgIsp.Load();

            txtIsp.Text = cfg.ImageMerge.ISPImage;
            txtUserMode.Text = cfg.ImageMerge.UserModeImage;
            txtOutput.Text = cfg.ImageMerge.OutputImage;
            chkBox_DupUserMode.Checked = cfg.ImageMerge.DuplicateUserMode;
        }

        /// <summary>
        /// Reloads CfgIsp before writing so that its other settings are kept, then saves and closes
        /// the form; on failure the error is only logged and the form stays open.
        /// </summary>
        void SaveConfig()
        {
            try
            {
                CfgIsp cfg = CfgIsp.Load();

                cfg.ImageMerge.ISPImage = txtIsp.Text;
                cfg.ImageMerge.UserModeImage = txtUserMode.Text;
                cfg.ImageMerge.OutputImage = txtOutput.Text;
                cfg.ImageMerge.DuplicateUserMode = chkBox_DupUserMode.Checked;

                cfg.Save();

                Close();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        void btnIsp_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "Select File";
                ofd.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
                ofd.FilterIndex = 1;
                ofd.RestoreDirectory = true;

                // Cancelling the dialog leaves the current path text unchanged.
                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                txtIsp.Text = ofd.FileName;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        void btnUserMode_Click(object sender, EventArgs e)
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

                txtUserMode.Text = ofd.FileName;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        void btnOutput_Click(object sender, EventArgs e)
        {
            try
            {
                // A save dialog allows a file that does not yet exist to be chosen; the file
                // itself is only created when Merge runs.
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Select Location";
                sfd.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
                sfd.FilterIndex = 1;
                sfd.RestoreDirectory = true;

                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                txtOutput.Text = sfd.FileName;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Reads the whole file with a single Read call; if that call returns fewer bytes than the
        /// file length, an error message is shown and null is returned. Size limits are enforced
        /// earlier by CheckFileSize, and exceptions from File.Open reach the caller.
        /// </summary>
        byte[] GetImageData(string strImageType, string strFileName, int nMaxSize)
        {
            Stream inStream = File.Open(strFileName, FileMode.Open, FileAccess.Read, FileShare.Read);

            int nLen = (int)inStream.Length;
            byte[] lpBuf = new byte[nLen];
            if (nLen != inStream.Read(lpBuf, 0, nLen))
            {
                inStream.Close();
                FMain.InvokeShowMessage(string.Format("Load {0} Image failed", strImageType), MessageBoxIcon.Hand);
                return null;
            }

            inStream.Close();

            return lpBuf;
        }

        /// <summary>
        /// Fails only when the file is strictly longer than nMaxSize, so a file of exactly nMaxSize
        /// bytes passes. A missing file makes FileInfo.Length throw, and btnMerge_Click's catch
        /// handles that.
        /// </summary>
        bool CheckFileSize(string strImageType, string strFileName, int nMaxSize)
        {
            FileInfo fi = new FileInfo(strFileName);

            if (fi.Length > nMaxSize)
            {
                FMain.InvokeShowMessage(string.Format("{0} Image is over {1} bytes", strImageType, nMaxSize), MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        void btnMerge_Click(object sender, EventArgs e)
        {
            Stream outStream = null;
            try
            {
                int nFillLen = 0;
                // nIspCodeSize limits the ISP file and fixes where the user-mode data begins in
                // the output; nCodeSize limits the user-mode file and sets its padding.
                int nIspCodeSize = IspUtil.GetIspCodeSize(IspCtrl.IspCodeSize);
                int nUserModeCodeSize = IspUtil.GetUserModeCodeSize(IspCtrl.CodeSize, IspCtrl.IspCodeSize);
                int nCodeSize = IspUtil.GetCodeSize(IspCtrl.CodeSize);
                byte[] buff = null;

                FMain.InvokeUpdateHistory("************************************************************");
                FMain.InvokeUpdateHistory("Image Merge");

                // step 1. find and check file size
                if (!CheckFileSize("ISP", txtIsp.Text.Trim(), nIspCodeSize))
                {
                    return;
                }
                if (!CheckFileSize("UserMode", txtUserMode.Text.Trim(), nCodeSize))
                {
                    return;
                }

                // step 2. check and get import image data
                // new output file
                outStream = File.Open(txtOutput.Text.Trim(), FileMode.Create, FileAccess.Write, FileShare.ReadWrite);

                // get input image-1 (isp image)
                buff = GetImageData("ISP", txtIsp.Text.Trim(), nIspCodeSize);
                // From here on, early returns rely on the finally block to close the output file,
                // which has already been created.
                if (buff == null)
                {
                    return;
                }

                // save isp image
                FMain.InvokeUpdateHistory("Add ISP");
                outStream.Write(buff, 0, buff.Length);

                // fill with 0xff 
                nFillLen = nIspCodeSize - buff.Length;
                // Example: a 4096-byte ISP region and a 3000-byte ISP file give 1096 bytes of
                // 0xFF, so the next data starts at offset 4096.
                if (nFillLen > 0)
                {
                    FMain.InvokeUpdateHistory(string.Format("Pad 0xFF ({0} bytes)", nFillLen));

                    for (int i = 0; i < nFillLen; i++)
                    {
                        outStream.WriteByte(0xff);
                    }
                }

                // get input image-2 (user application image)
                buff = GetImageData("UserMode", txtUserMode.Text.Trim(), nCodeSize);
                if (buff == null)
                {
                    return;
                }

                FMain.InvokeUpdateHistory("Add UserMode");
                // Skips the first nIspCodeSize bytes of the user-mode file. Example: a 20000-byte
                // file with nIspCodeSize 4096 writes bytes 4096 to 19999, which is 15904 bytes. A
                // file shorter than nIspCodeSize makes Write throw an ArgumentException, which
                // ends in the failure message.
                outStream.Write(buff, nIspCodeSize, buff.Length - nIspCodeSize);

                // Padding is measured against the full file length rather than the bytes written:
                // with nCodeSize 32768 and the 20000-byte file, 12768 bytes of 0xFF follow.
                nFillLen = nCodeSize - buff.Length;
                if (nFillLen > 0)
                {
                    FMain.InvokeUpdateHistory(string.Format("Pad 0xFF ({0} bytes)", nFillLen));

                    for (int i = 0; i < nFillLen; i++)
                    {
                        outStream.WriteByte(0xff);
                    }
                }

                //2012/12/26 Needed to patch the data at the second region of ur image. 
                if (chkBox_DupUserMode.Checked)
                {
                    // > START, adding for 2nd Region copy use.
                    FMain.InvokeUpdateHistory("Duplicate UserMode");
                    // Repeats the same slice and the same padding directly after the first copy.
                    outStream.Write(buff, nIspCodeSize, buff.Length - nIspCodeSize);

                    nFillLen = nCodeSize - buff.Length;
                    if (nFillLen > 0)
                    {
                        FMain.InvokeUpdateHistory(string.Format("Pad 0xFF ({0} bytes)", nFillLen));

                        for (int i = 0; i < nFillLen; i++)
                        {
                            outStream.WriteByte(0xff);
                        }
                    }
                }

                // Closed before SaveConfig closes the form; the later Close in finally has no
                // further effect on an already closed stream.
                outStream.Close();

                // Paths are persisted only after a complete merge.
                SaveConfig();

                FMain.InvokeShowMessage("Merge Image ok.", MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // Any exception above lands here, including a missing input file or an output path
                // that cannot be opened.
                FMain.InvokeShowMessage("Merge image failed.", MessageBoxIcon.Hand);
            }
            finally
            {
                if (outStream != null)
                    outStream.Close();
            }
        }

        void btnClose_Click(object sender, EventArgs e)
        {
            Close();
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
            this.btnMerge = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnIsp = new System.Windows.Forms.Button();
            this.txtIsp = new System.Windows.Forms.TextBox();
            this.txtUserMode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnUserMode = new System.Windows.Forms.Button();
            this.btnOutput = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labImageSize = new System.Windows.Forms.Label();
            this.chkBox_DupUserMode = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnMerge
            // 
            this.btnMerge.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnMerge.Location = new System.Drawing.Point(465, 156);
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Size = new System.Drawing.Size(71, 23);
            this.btnMerge.TabIndex = 1;
            this.btnMerge.Text = "Merge";
            this.btnMerge.UseVisualStyleBackColor = true;
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnClose.Location = new System.Drawing.Point(542, 156);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(71, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnIsp
            // 
            this.btnIsp.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnIsp.Location = new System.Drawing.Point(588, 39);
            this.btnIsp.Name = "btnIsp";
            this.btnIsp.Size = new System.Drawing.Size(26, 23);
            this.btnIsp.TabIndex = 17;
            this.btnIsp.Text = "...";
            this.btnIsp.UseVisualStyleBackColor = true;
            this.btnIsp.Click += new System.EventHandler(this.btnIsp_Click);
            // 
            // txtIsp
            // 
            this.txtIsp.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtIsp.Location = new System.Drawing.Point(110, 41);
            this.txtIsp.Name = "txtIsp";
            this.txtIsp.Size = new System.Drawing.Size(474, 23);
            this.txtIsp.TabIndex = 19;
            // 
            // txtUserMode
            // 
            this.txtUserMode.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtUserMode.Location = new System.Drawing.Point(110, 66);
            this.txtUserMode.Name = "txtUserMode";
            this.txtUserMode.Size = new System.Drawing.Size(474, 23);
            this.txtUserMode.TabIndex = 20;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label3.Location = new System.Drawing.Point(9, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 15);
            this.label3.TabIndex = 21;
            this.label3.Text = "ISP Image";
            // 
            // btnUserMode
            // 
            this.btnUserMode.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnUserMode.Location = new System.Drawing.Point(588, 64);
            this.btnUserMode.Name = "btnUserMode";
            this.btnUserMode.Size = new System.Drawing.Size(26, 23);
            this.btnUserMode.TabIndex = 23;
            this.btnUserMode.Text = "...";
            this.btnUserMode.UseVisualStyleBackColor = true;
            this.btnUserMode.Click += new System.EventHandler(this.btnUserMode_Click);
            // 
            // btnOutput
            // 
            this.btnOutput.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnOutput.Location = new System.Drawing.Point(588, 118);
            this.btnOutput.Name = "btnOutput";
            this.btnOutput.Size = new System.Drawing.Size(26, 23);
            this.btnOutput.TabIndex = 24;
            this.btnOutput.Text = "...";
            this.btnOutput.UseVisualStyleBackColor = true;
            this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label1.Location = new System.Drawing.Point(9, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 15);
            this.label1.TabIndex = 25;
            this.label1.Text = "User Mode Image";
            // 
            // txtOutput
            // 
            this.txtOutput.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtOutput.Location = new System.Drawing.Point(110, 120);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.Size = new System.Drawing.Size(474, 23);
            this.txtOutput.TabIndex = 26;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label2.Location = new System.Drawing.Point(9, 123);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 15);
            this.label2.TabIndex = 27;
            this.label2.Text = "Output Image";
            // 
            // labImageSize
            // 
            this.labImageSize.AutoSize = true;
            this.labImageSize.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labImageSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labImageSize.Location = new System.Drawing.Point(9, 18);
            this.labImageSize.Name = "labImageSize";
            this.labImageSize.Size = new System.Drawing.Size(74, 15);
            this.labImageSize.TabIndex = 28;
            this.labImageSize.Text = "Image Size-  ";
            // 
            // chkBox_DupUserMode
            // 
            this.chkBox_DupUserMode.AutoSize = true;
            this.chkBox_DupUserMode.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chkBox_DupUserMode.Location = new System.Drawing.Point(110, 94);
            this.chkBox_DupUserMode.Name = "chkBox_DupUserMode";
            this.chkBox_DupUserMode.Size = new System.Drawing.Size(182, 19);
            this.chkBox_DupUserMode.TabIndex = 29;
            this.chkBox_DupUserMode.Text = "Duplicate \"User Mode Image\"";
            this.chkBox_DupUserMode.UseVisualStyleBackColor = true;
            // 
            // ImageMerge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(625, 197);
            this.Controls.Add(this.chkBox_DupUserMode);
            this.Controls.Add(this.labImageSize);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOutput);
            this.Controls.Add(this.btnUserMode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtUserMode);
            this.Controls.Add(this.txtIsp);
            this.Controls.Add(this.btnIsp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnMerge);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageMerge";
            this.Padding = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ImageMerge";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
