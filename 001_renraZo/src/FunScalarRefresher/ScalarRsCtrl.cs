/*
 * Lets a user pick a programming device (the renraZo radio or the SMBus exerciser), choose Program
 * or Dump with a bank range, pick a file, and hand the job to ScalarRsEngine as a
 * ScalarRefresherInfo. The constructor builds the controls, fills the bank lists, shows the
 * exerciser state and applies the saved CfgScalarRefresher settings; if static args was set
 * beforehand it runs a modal program dialog and ends the process. Settings are written back on
 * SaveSetting and before every Execute. Each action locks the controls, sets bStartAction and
 * starts the engine, and the static Invoke methods let other code reach the latest instance
 * through SafeInvoke.
 */
using System;
using System.Windows.Forms;
using renraZo.Util;
using renraZo.Hardware;
using System.IO;
using renraZo.FunRegConfig;


namespace renraZo.FunScalarRefresher
{
    public partial class ScalarRsCtrl : FeatureCtrl
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ScalarRsCtrl));
        /// <summary>
        /// Set by every constructor call, so it refers to the most recently built control; the
        /// static Invoke methods do nothing while it is null.
        /// </summary>
        private static ScalarRsCtrl instance = null;

        /// <summary>
        /// Read once, at the end of the constructor, so it must be assigned before the control is
        /// built; any non-null value sends construction into ProcessArgs.
        /// </summary>
        public static string[] args = null;
        /// <summary>
        /// Set true each time an action is handed to the engine; nothing in this file sets it back
        /// to false.
        /// </summary>
        public static bool bStartAction = false;
        /// <summary>
        /// Stays false until LoadConfig has finished, so cboLocation_SelectedIndexChanged ignores
        /// selection changes made while the saved file list is applied.
        /// </summary>
        private bool bConfigOK = false;
        /// <summary>
        /// Used here only for the initial FindDevice(false) check; later availability changes
        /// arrive through InvokeUsbChange.
        /// </summary>
        private DeviceSMBus devSMBus = new DeviceSMBus();


        public ScalarRsCtrl()
        {
            bConfigOK = false;

            InitializeComponent();

            instance = this;
            title = "Scalar Refresher";
            // InitControl must run before LoadConfig, because LoadConfig sets SelectedIndex on the
            // bank lists and that throws unless the ten entries already exist.
            InitControl();
            SetUsbState(devSMBus.FindDevice(false));

            LoadConfig();

            bConfigOK = true;
            // ProcessArgs never returns normally: both of its paths call Environment.Exit.
            if (args != null)
                ProcessArgs();

        }

        public override void CancelAllTask()
        {
            // Cancelling stops the engine; the locked controls are restored through UnlockControl.
            ScalarRsEngine.End();
        }

        public override void UnlockControl()
        {
            base.UnlockControl();
            // Focus lands on Execute after an action, so Enter can start the next one.
            btnExec.Focus();
        }

        private void ProcessArgs()
        {
            try
            {
                // The dialog updates the scalar, whatever action the panel saved last.
                rdoBtnProgram.Checked = true;
                ScalarProgramDiag progDiag = new ScalarProgramDiag(args);
                progDiag.ShowDialog();
                progDiag.Dispose();
                // The process exits with the current ExitCode after the dialog closes, and also
                // after a logged failure.
                Environment.Exit(Environment.ExitCode);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Environment.Exit(Environment.ExitCode);
            }
        }

        private void LoadConfig()
        {
            try
            {
                CfgScalarRefresher cfg = CfgScalarRefresher.Load();
                // Only Daltaza_renraZo selects the renraZo radio; any other stored device selects
                // the SMBus exerciser, and likewise any action other than Program selects Dump.
                if (cfg.RefresherConfig.ProgrammingDevice == RefresherConfigProgrammingDevice.Daltaza_renraZo)
                    rdoBtneSIO.Checked = true;
                else
                    rdoBtneSIO.Checked = false;
                rdoBtnSMBusExerciser.Checked = !rdoBtneSIO.Checked;
                if (cfg.RefresherConfig.ActionType == RefresherConfigActionType.Program)
                    rdoBtnProgram.Checked = true;
                else
                    rdoBtnProgram.Checked = false;
                rdoBtnDump.Checked = !rdoBtnProgram.Checked;

                chkBox_CheckVer.Checked = cfg.RefresherConfig.CheckVersionExist;

                // Stored bank indices are applied unchecked; a value outside 0 to 9 throws, the
                // catch logs it, and the file list and file preload below are skipped.
                cboBoxBankStart.SelectedIndex = cfg.RefresherConfig.DumpBankStart;
                cboBoxBankEnd.SelectedIndex = cfg.RefresherConfig.DumpBankEnd;

                WelveVan.FilesLocation_AdjustUI(cfg.RefresherConfig.FilePaths, cboLocation);
                
                // Preloads whatever path ends up shown; a failed load is not reported here, unlike
                // in the selection handler.
                ScalarRsUtil.LoadFile(cboLocation.Text);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private bool SaveSelection()
        {
            try
            {
                // Only a reversed range is rejected, for example start Bank 5 with end Bank 2;
                // equal indices pass.
                if (cboBoxBankStart.SelectedIndex > cboBoxBankEnd.SelectedIndex)
                {
                    FMain.InvokeShowMessage("Dump Config is invalid. (Bank Range)", MessageBoxIcon.Error);
                    return false;
                }

                // The stored config is reloaded and only the fields below are overwritten, so
                // every other setting in it comes from storage, not from this panel.
                CfgScalarRefresher cfg = CfgScalarRefresher.Load();

                if (rdoBtneSIO.Checked)
                    cfg.RefresherConfig.ProgrammingDevice = RefresherConfigProgrammingDevice.Daltaza_renraZo;
                else
                    cfg.RefresherConfig.ProgrammingDevice = RefresherConfigProgrammingDevice.Daltaza_SMBus_Exerciser;

                if (rdoBtnProgram.Checked)
                    cfg.RefresherConfig.ActionType = RefresherConfigActionType.Program;
                else
                    cfg.RefresherConfig.ActionType = RefresherConfigActionType.Dump;

                cfg.RefresherConfig.CheckVersionExist = chkBox_CheckVer.Checked;
                cfg.RefresherConfig.DumpBankStart = cboBoxBankStart.SelectedIndex;
                cfg.RefresherConfig.DumpBankEnd = cboBoxBankEnd.SelectedIndex;

                WelveVan.FilesLocation_SaveConfig(cfg.RefresherConfig.FilePaths, cboLocation);

                cfg.Save();
                // The list is rebuilt from the saved paths so the combo matches what was
                // persisted.
                WelveVan.FilesLocation_AdjustUI(cfg.RefresherConfig.FilePaths, cboLocation);
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }

        private void InitControl()
        {
            cboBoxBankStart.Items.Clear();
            cboBoxBankEnd.Items.Clear();
            // Item index equals bank number, so SelectedIndex is stored and later cast to byte as
            // the bank itself.
            for (int i = 0; i < 10; i++)
            {
                cboBoxBankStart.Items.Add("Bank " + i);
                cboBoxBankEnd.Items.Add("Bank " + i);
            }
            cboBoxBankStart.SelectedIndex = 0;
            // Default range is Bank 0 to Bank 1 until LoadConfig applies saved values.
            cboBoxBankEnd.SelectedIndex = 1;
        }

        /// <summary>
        /// Starts an action that needs no file; btnGetVersion uses it for GetInfo, which skips all
        /// file and range checks.
        /// </summary>
        private bool ExecuteAction(RefresherConfigActionType act)
        {
            ScalarRefresherInfo info = new ScalarRefresherInfo();

            if (rdoBtneSIO.Checked)
                info.proDevice = RefresherConfigProgrammingDevice.Daltaza_renraZo;
            else
                info.proDevice = RefresherConfigProgrammingDevice.Daltaza_SMBus_Exerciser;

            info.actType = act;
            if (act == RefresherConfigActionType.GetInfo)
            {
                // PrepareData gets 0 here, while a dump passes its end bank index.
                ScalarRsUtil.PrepareData(0);
            }


            // Controls are locked before the engine starts and stay locked until UnlockControl is
            // called.
            LockControl();
            bStartAction = true;
            ScalarRsEngine.Start(info);
            return true;
        }

        /// <summary>
        /// Starts Program or Dump per the radio buttons; returns false, after showing a message,
        /// when the input file fails to load or its version date is invalid, or when the output
        /// file cannot be created.
        /// </summary>
        private bool ExecuteAction(string strFileName)
        {
            ScalarRefresherInfo info = new ScalarRefresherInfo();

            if (rdoBtneSIO.Checked)
                info.proDevice = RefresherConfigProgrammingDevice.Daltaza_renraZo;
            else
                info.proDevice = RefresherConfigProgrammingDevice.Daltaza_SMBus_Exerciser;

            if (rdoBtnProgram.Checked)
            {
                info.actType = RefresherConfigActionType.Program;
                // With version checking on, the file is loaded twice, since CheckVersionExist
                // loads it again.
                if (!ScalarRsUtil.LoadFile(strFileName))
                {
                    FMain.InvokeShowMessage(ScalarRsUtil.strErr, MessageBoxIcon.Error);
                    return false;
                }

                if (chkBox_CheckVer.Checked)
                {
                    if (!CheckVersionExist(strFileName))
                    {
                        FMain.InvokeShowMessage("Input File is invalid. (version info invalid)", MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            else
            {
                info.actType = RefresherConfigActionType.Dump;
                // Bank indices fit in a byte because the lists hold only 0 to 9.
                info.bBankStart = (byte)cboBoxBankStart.SelectedIndex;
                info.bBankEnd = (byte)cboBoxBankEnd.SelectedIndex;

                // The end bank sizes the prepared data, for example Bank 0 to Bank 3 passes 3.
                ScalarRsUtil.PrepareData(info.bBankEnd);

                try
                {
                    // FileMode.Create truncates any existing file at this path before the engine
                    // runs; the stream is only a writability probe and is closed at once.
                    Stream fs = File.Open(strFileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    if (!fs.CanWrite)
                    {
                        FMain.InvokeShowMessage("Create file failed.", MessageBoxIcon.Warning);
                        fs.Close();
                        return false;
                    }
                    fs.Close();
                }
                catch (Exception ex)
                {
                    FMain.InvokeShowMessage(string.Format("Create file failed. {0}", ex.Message), MessageBoxIcon.Warning);
                    log.Error(ex);
                    return false;
                }
            }
            // The same path field carries the input file for Program and the output file for Dump.
            info.fileName = strFileName;

            LockControl();
            bStartAction = true;
            ScalarRsEngine.Start(info);
            return true;
        }

        /// <summary>
        /// Passes only when the loaded file's date string parses exactly as yyyyMMdd: eight digits
        /// forming a real day; separators, extra characters or an empty string fail.
        /// </summary>
        private bool CheckVersionExist(string strFileName)
        {
            if (!ScalarRsUtil.LoadFile(strFileName))
            {
                FMain.InvokeShowMessage(ScalarRsUtil.strErr, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                // A null provider means the current culture is used for parsing.
                DateTime.ParseExact(ScalarRsUtil.fileVer.strDate, "yyyyMMdd", null);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A disabled label is drawn greyed out, which marks the exerciser as unavailable.
        /// </summary>
        private void SetUsbState(bool bAvailable)
        {
            if (bAvailable)
            {
                tsLabSmbDeviceState.Enabled = true;
                tsLabSmbDeviceState.Text = "SMBus Exerciser Available";
            }
            else
            {
                tsLabSmbDeviceState.Enabled = false;
                tsLabSmbDeviceState.Text = "SMBus Exerciser Unavailable";
            }
        }


        /// <summary>
        /// Looks up a description in cfg.FlashInfos from the manufacturer and device ID bytes held
        /// by ScalarRsUtil, so it only shows something meaningful after the engine has read them.
        /// </summary>
        private void UpdateUI_FlashInfo()
        {
            try
            {
                CfgScalarRefresher cfg = CfgScalarRefresher.Load();
                string strFlashInfo = "";
                WelveVan.Get_FlashInfo(ref strFlashInfo, cfg.FlashInfos,
                        ScalarRsUtil.bManufacturerID, ScalarRsUtil.bDeviceID1, ScalarRsUtil.bDeviceID2);
                labFlashInfo.Text = strFlashInfo;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #region UI Event
        private void tsBtnConfig_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigDiag diag = new ConfigDiag();
                diag.ShowDialog();
                diag.Dispose();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void tsBtnSaveSetting_Click(object sender, EventArgs e)
        {
            try
            {
                if (!SaveSelection())
                    return;
                FMain.InvokeShowMessage("Finished.", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                FMain.InvokeShowMessage("Save Setting failed.", MessageBoxIcon.Information);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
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
                    if (openFileDialog1.ShowDialog() != DialogResult.OK)
                        return;
                    // A new path is inserted and selected only when it differs from the current
                    // text, so a path already in the list but not selected can appear twice.
                    if (cboLocation.Text != openFileDialog1.FileName)
                    {
                        cboLocation.Items.Insert(0, openFileDialog1.FileName);
                        cboLocation.SelectedIndex = 0;
                    }

                    if (!ScalarRsUtil.LoadFile(openFileDialog1.FileName))
                    {
                        FMain.InvokeShowMessage(ScalarRsUtil.strErr, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Select Location";
                    saveFileDialog1.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
                    saveFileDialog1.FilterIndex = 1;
                    saveFileDialog1.RestoreDirectory = true;
                    if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                        return;
                    if (cboLocation.Text != saveFileDialog1.FileName)
                    {
                        cboLocation.Items.Insert(0, saveFileDialog1.FileName);
                        cboLocation.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void btnGetVersion_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteAction(RefresherConfigActionType.GetInfo);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void btnExec_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared before validation, so flash info from an earlier run never stays visible
                // even when this click stops early.
                labFlashInfo.Text = "UNKNOW";

                // Settings are saved before the empty-path check, so an empty location is
                // persisted too; a reversed bank range stops here.
                if (!SaveSelection())
                    return;

                if (cboLocation.Text.Trim().Length == 0)
                {
                    FMain.InvokeShowMessage("Select file first", MessageBoxIcon.Information);
                    return;
                }

                // The trimmed path is used, while SaveSelection stored the untrimmed combo text.
                ExecuteAction(cboLocation.Text.Trim());
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void cboLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignores selection changes raised during construction; LoadConfig loads the file
                // itself.
                if (!bConfigOK)
                    return;

                // In Dump mode the path is an output target, so nothing is loaded.
                if (rdoBtnProgram.Checked)
                {
                    if (!ScalarRsUtil.LoadFile(cboLocation.Text))
                    {
                        FMain.InvokeShowMessage(ScalarRsUtil.strErr, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        #region Invoke
        /// <summary>
        /// Marshals the state update onto the control through SafeInvoke so the label can be
        /// changed from another thread.
        /// </summary>
        public static void InvokeUsbChange(bool bAvailable)
        {
            try
            {
                if (instance == null)
                    return;
                instance.SafeInvoke(delegate
                {
                    instance.SetUsbState(bAvailable);
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Runs the file-path overload with the radio buttons as they stand at call time; its bool
        /// result is discarded.
        /// </summary>
        public static void InvokeExecuteAction(string strFilePath)
        {
            try
            {
                if (instance == null)
                    return;
                instance.SafeInvoke(delegate
                {
                    instance.ExecuteAction(strFilePath);
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Refreshes the flash label through SafeInvoke, reading the ID bytes when the delegate
        /// runs.
        /// </summary>
        public static void InvokeUpdateFlashInfo()
        {
            try
            {
                if (instance == null)
                    return;
                instance.SafeInvoke(delegate
                {
                    instance.UpdateUI_FlashInfo();
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion
    }
}
