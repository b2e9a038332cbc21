/*
 * Lets the user pick a register profile (xml) and an image (bin), then either load the profile,
 * import registers from the image into it, or export them to the image through RegConfigUtil; a
 * second tab picks two profiles and a report path. Recently used paths live in CfgRegConfig: the
 * constructor fills every combo box from its saved list, and the profile and image handlers write
 * their combo contents back through WelveVan.FilesLocation_SaveConfig before Save. Each handler
 * loads a fresh CfgRegConfig instead of keeping one, so every save starts from what is on disk at
 * that moment.
 */
using System;
using System.Windows.Forms;
using log4net;
using renraZo.Util;
using System.IO;


namespace renraZo.FunRegConfig
{
    public partial class ConfigDiag : Form
    {
        #region --> Member Function

        /// <summary>
        /// One logger shared by all dialog instances; every catch block in this class writes to it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(ConfigDiag));

        /// <summary>
        /// Load configuration file.
        /// </summary>
        private void LoadConfig()
        {
            // Any failure while reading the config or filling a combo is logged and swallowed, so
            // the dialog still opens, with only the combos filled before the failure.
            try
            {
                CfgRegConfig config = CfgRegConfig.Load();
                // Each saved path list feeds exactly one combo box: two for the load/import/export
                // tab, three for the compare tab.
                WelveVan.FilesLocation_AdjustUI(config.ProfileList.FilePaths, this.cboProfile);
                WelveVan.FilesLocation_AdjustUI(config.ImageList.FilePaths, this.cboImage);

                WelveVan.FilesLocation_AdjustUI(config.CP1_FileList.FilePaths, this.cboBox_Profile1);
                WelveVan.FilesLocation_AdjustUI(config.CP2_FileList.FilePaths, this.cboBox_Profile2);
                WelveVan.FilesLocation_AdjustUI(config.Report_FileList.FilePaths, this.cboBox_Report);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }


        #endregion

        public ConfigDiag()
        {
            InitializeComponent();
            // Must run after InitializeComponent, since the combo boxes it fills are created
            // there.
            LoadConfig();
        }

        #region --> User Interface

        private void btnProfileBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "Select File";
                ofd.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                ofd.FilterIndex = 1;
                ofd.RestoreDirectory = true;

                if (DialogResult.OK != ofd.ShowDialog())
                {
                    return;
                }

                // The check is exact and case-sensitive against the current text only; choosing
                // the selected path again changes nothing, while a path further down the list is
                // inserted again at the top.
                if (!cboProfile.Text.Equals(ofd.FileName))
                {
                    this.cboProfile.Items.Insert(0, ofd.FileName);
                    this.cboProfile.SelectedIndex = 0;
                }

                // Saving right away keeps the browsed profile in the recent list even if the
                // dialog is closed without Execute.
                CfgRegConfig regConfig = CfgRegConfig.Load();
                WelveVan.FilesLocation_SaveConfig(regConfig.ProfileList.FilePaths, cboProfile);
                regConfig.Save();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            } 
        }

        private void btnProfile_SaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Select Location";
                sfd.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                sfd.FilterIndex = 1;
                sfd.RestoreDirectory = true;

                if (DialogResult.OK != sfd.ShowDialog())
                {
                    return;
                }

                // Trimmed, case-insensitive comparison, so "C:\a.xml" and "c:\A.xml " count as the
                // same file and copying a profile onto itself is refused.
                if (cboProfile.Text.Trim().Equals(sfd.FileName.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    FMain.InvokeShowMessage(@"Please Select Another File", MessageBoxIcon.Asterisk);
                    return;
                }

                // Overwrites an existing target; an empty or missing source makes File.Copy throw,
                // which lands in the catch and is shown to the user.
                File.Copy(cboProfile.Text, sfd.FileName, true);
                if (!cboProfile.Text.Equals(sfd.FileName))
                {
                    cboProfile.Items.Insert(0, sfd.FileName);
                }
                // Runs in both cases: after an insert it selects the new copy, otherwise the first
                // item. The config is not saved here, so the copy joins the saved list only when a
                // later browse or execute writes the combo back.
                cboProfile.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                FMain.InvokeShowMessage(string.Format(@"Error: {0}", ex.Message), MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow as the profile browse, for the bin image list.
        /// </summary>
        private void btnImageBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "Select File";
                ofd.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
                ofd.FilterIndex = 1;
                ofd.RestoreDirectory = true;

                if (DialogResult.OK != ofd.ShowDialog())
                {
                    return;
                }

                if (!cboImage.Text.Equals(ofd.FileName))
                {
                    this.cboImage.Items.Insert(0, ofd.FileName);
                    this.cboImage.SelectedIndex = 0;
                }

                CfgRegConfig regConfig = CfgRegConfig.Load();
                WelveVan.FilesLocation_SaveConfig(regConfig.ImageList.FilePaths, cboImage);
                regConfig.Save();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            } 
        }

        /// <summary>
        /// Same copy rules as the profile copy: a target equal to the current image is refused and
        /// an existing target is overwritten.
        /// </summary>
        private void btnImage_SaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Select Location";
                sfd.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
                sfd.FilterIndex = 1;
                sfd.RestoreDirectory = true;

                if (DialogResult.OK != sfd.ShowDialog())
                {
                    return;
                }

                if (cboImage.Text.Trim().Equals(sfd.FileName.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    FMain.InvokeShowMessage(@"Please Select Another File", MessageBoxIcon.Asterisk);
                    return;
                }

                File.Copy(cboImage.Text, sfd.FileName, true);
                if (!cboImage.Text.Equals(sfd.FileName))
                {
                    cboImage.Items.Insert(0, sfd.FileName);
                }
                cboImage.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                FMain.InvokeShowMessage(string.Format(@"Error: {0}", ex.Message), MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The order matters: a profile must be chosen, it is written into the loaded config's
        /// list, RegConfigUtil.CheckProfile must accept it, and only then is an image required. An
        /// early return skips Save, so list changes made before it are dropped.
        /// </summary>
        private void btnExec_Click(object sender, EventArgs e)
        {
            string file_Profile = "";

            CfgRegConfig regConfig = CfgRegConfig.Load();

            if (cboProfile.Text.Trim().Length == 0)
            {
                FMain.InvokeShowMessage(@"Please Select Profile", MessageBoxIcon.Asterisk);
                return;
            }

            WelveVan.FilesLocation_SaveConfig(regConfig.ProfileList.FilePaths, cboProfile);
            file_Profile = cboProfile.Text.Trim();

            if (!RegConfigUtil.CheckProfile(file_Profile))
            {
                return;
            }

            // Load mode never reads the image combo, so an empty image is accepted there.
            if (rdoBtnImport.Checked || rdoBtnExport.Checked)
            {
                if (cboImage.Text.Trim().Length == 0)
                {
                    FMain.InvokeShowMessage(@"Please Select Image", MessageBoxIcon.Asterisk);
                    return;
                }

                WelveVan.FilesLocation_SaveConfig(regConfig.ImageList.FilePaths, cboImage);
            }

            if (rdoBtnImport.Checked)
            {
                // The first argument picks the direction: true imports from the image into the
                // profile, false (below) exports to the image; both pass the trimmed paths,
                // profile first.
                RegConfigUtil.ImportExport(true, file_Profile, cboImage.Text.Trim());
                regConfig.Save();              
            }
            else if (rdoBtnExport.Checked)
            {
                RegConfigUtil.ImportExport(false, file_Profile, cboImage.Text.Trim());
                regConfig.Save();
            }
            else /* Load */
            {
                // Only the load path records the profile as DefaultProfile and closes the dialog;
                // import and export keep it open for further operations.
                RegConfigUtil.SelectProfile(file_Profile);

                regConfig.ProfileList.DefaultProfile = file_Profile;
                regConfig.Save();
                this.Close();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion


 

        /// <summary>
        /// Compare-tab pickers only update their combo box; nothing is written back to the config
        /// here.
        /// </summary>
        private void btnSelProfile1_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "Select File";
                ofd.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                ofd.FilterIndex = 1;
                ofd.RestoreDirectory = true;

                if (DialogResult.OK != ofd.ShowDialog())
                {
                    return;
                }

                if (!cboBox_Profile1.Text.Equals(ofd.FileName))
                {
                    this.cboBox_Profile1.Items.Insert(0, ofd.FileName);
                    this.cboBox_Profile1.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

        }


        private void btnSelProfile2_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "Select File";
                ofd.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                ofd.FilterIndex = 1;
                ofd.RestoreDirectory = true;

                if (DialogResult.OK != ofd.ShowDialog())
                {
                    return;
                }

                if (!cboBox_Profile2.Text.Equals(ofd.FileName))
                {
                    this.cboBox_Profile2.Items.Insert(0, ofd.FileName);
                    this.cboBox_Profile2.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// A save dialog is used because the report file can be new; as with the profile pickers,
        /// only the combo box changes and errors are also shown to the user.
        /// </summary>
        private void btnSelReport_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Select Location";
                sfd.Filter = "pdf files (*.pdf)|*.pdf|All files (*.*)|*.*";
                sfd.FilterIndex = 1;
                sfd.RestoreDirectory = true;

                if (DialogResult.OK != sfd.ShowDialog())
                {
                    return;
                }

                if (!cboBox_Report.Text.Equals(sfd.FileName))
                {
                    this.cboBox_Report.Items.Insert(0, sfd.FileName);
                    this.cboBox_Report.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                FMain.InvokeShowMessage(string.Format(@"Error: {0}", ex.Message), MessageBoxIcon.Error);
            }
        }

    }
}
