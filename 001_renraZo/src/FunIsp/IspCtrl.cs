/*
 * Runs a Windows Forms panel that drives flash programming through IspAction and IspEngine. The
 * constructor fills the controls from CfgIsp with bConfigOK false, and after that almost every
 * control change writes the whole panel back through SaveSelection. The action buttons save first,
 * copy interface, action and end type into IspAction.instance.opInfo, and then call
 * IspEngine.Start. Execute instead hands the chosen path to IspAction.ExecuteAction and starts the
 * engine only if that call returns true. Static Invoke* methods let worker threads update labels
 * through the one instance kept in a static field, and a hidden test group runs erase or
 * power-cycle loops on a background thread using this panel's DeviceDbg.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using renraZo.Util;
using renraZo.Hardware;
using System.Threading;
using renraZo.FunRegConfig;

namespace renraZo.FunIsp
{
    /// <summary>
    /// Derives from FeatureCtrl, which supplies the title field and the LockControl and
    /// UnlockControl pair used around engine runs.
    /// </summary>
    public class IspCtrl : FeatureCtrl
    {
        /// <summary>
        /// Every catch block in this class logs the exception here and none rethrow it; some also
        /// show a message box.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(IspCtrl));

        /// <summary>
        /// Set by the constructor to the newest panel. The static properties and Invoke* methods
        /// read it, and while it is null they return defaults or do nothing.
        /// </summary>
        private static IspCtrl instance = null;

        public static string[] args = null;
        /// <summary>
        /// When it is non-null at construction, the constructor ends by calling ProcessArgsConfig,
        /// which ends the process on every path.
        /// </summary>
        public static string[] argsConfig = null;
        /// <summary>
        /// Worker thread of the last started test. btnTestStart_Click refuses a new start while it
        /// is alive, and btnTestStop_Click aborts it.
        /// </summary>
        Thread thTest;
        /// <summary>
        /// Image path captured on the UI thread for the test thread to read. Testing_PowerCycle
        /// writes its dump beside it with a ".1" suffix.
        /// </summary>
        string strFileNameTest = "";

        /// <summary>
        /// False while the constructor fills controls. Each handler that saves returns before
        /// saving while it is false, so the selections LoadConfig makes in code are not written
        /// back halfway through loading.
        /// </summary>
        bool bConfigOK = false;
        /// <summary>
        /// Debug device used for the USB presence check at startup and, in the tests, as
        /// IspAction.transportObj and for the GPIO pulses.
        /// </summary>
        DeviceDbg dev = new DeviceDbg();
        /// <summary>
        /// Cached user-config offset and size. They are loaded from config, refreshed from the text
        /// boxes by SaveSelection only in User Config mode, and written back into the boxes when
        /// UpdateUI_PartialData enters that mode.
        /// </summary>
        int nUserDefineOffset = 0;
        int nUserDefineSize = 0;

        #region Public Method

        /// <summary>
        /// The order matters. Controls are created, the static instance is published, the lists are
        /// filled and the config is loaded while saving is off, and the derived UI is refreshed.
        /// Only then does bConfigOK turn true, so later user changes save.
        /// </summary>
        public IspCtrl()
        {
            bConfigOK = false;

            InitializeComponent();
            
            instance = this;

            title = "In-System Programming";

            lab_lastExec.Text = "";

            // A UI sink set elsewhere is kept; only a missing one is replaced with IspUI_App,
            // which the test threads post history lines to.
            if (null == IspAction.UiObj)
                IspAction.UiObj = new IspUI_App();

            ControlInitial();
            LoadConfig();

            // These run after LoadConfig because the handlers that normally refresh the button
            // colour and image labels were skipped or not raised during load.
            Adjust_BtnColor();
            UpdateUI_OffsetInfo();

            // From here on, change handlers save. Setting it earlier would make each programmatic
            // selection in LoadConfig rewrite the config mid-load.
            bConfigOK = true;

            //check device
            SetUsbState(dev.FindDevice(false));

            // Command-line mode: the panel is built so that the version query can run, and then
            // the process exits.
            if (null != argsConfig)
                ProcessArgsConfig();
        }


        /// <summary>
        /// Only the engine is ended here; a running test thread is stopped separately through
        /// btnTestStop_Click.
        /// </summary>
        public override void CancelAllTask()
        {
            IspEngine.End();
        }


        /// <summary>
        /// After the base re-enables the controls, focus moves back to Execute.
        /// </summary>
        public override void UnlockControl()
        {
            base.UnlockControl();

            btnExec.Focus();
        }


        /// <summary>
        /// argsConfig[0] is never read. With one element the process exits at once. With two,
        /// argsConfig[1] is compared case-insensitively with -ver and -v1. Any count, and any
        /// exception after it is logged, ends in Environment.Exit with the current exit code.
        /// </summary>
        private void ProcessArgsConfig()
        {
            try
            {
                if (1 == argsConfig.Length)
                {
                    System.Environment.Exit(System.Environment.ExitCode);
                    return;
                }

                if (2 == argsConfig.Length)
                {
                    // -ver shows the version dialog modally. -v1 writes the SIO version string to
                    // ver.txt under the install path, or UNKNOW when that string is empty.
                    if (0 == string.Compare(argsConfig[1], "-ver", true))
                    {
                        //show version

                        ShowVerDiag f = new ShowVerDiag();
                        f.ShowDialog();
                        f.Dispose();
                    }
                    else if (0 == string.Compare(argsConfig[1], "-v1", true))
                    {
                        string strVer = "";

                        // The second argument is false (no append), so ver.txt is overwritten on
                        // each run.
                        StreamWriter sw = new StreamWriter(WelveVan.InstallPath + "ver.txt", false);

                        strVer = IspUtil.GetSIOVer();

                        if (0 == strVer.Length)
                        {
                            strVer = "UNKNOW";
                        }

                        sw.WriteLine(strVer);
                        sw.Close();
                    }              
                }

                System.Environment.Exit(System.Environment.ExitCode);
            }
            catch (Exception e)
            {
                log.Error(e);
                System.Environment.Exit(System.Environment.ExitCode);
                return;
            }
        }


        #endregion


        #region Private Method

        /// <summary>
        /// Sets only the tooltips and the end-type list. It must run before LoadConfig, which
        /// selects an end type by index.
        /// </summary>
        void ControlInitial()
        {
            //toolStrip
            tsBtnKB.ToolTipText = "DebugPort-  " + DebugPortAction.KeyboardMouse.ToDescription();
            tsBtnKBReset.ToolTipText = "DebugPort-  " + DebugPortAction.KeyboardMouseReset.ToDescription();
            tsBtnSPI.ToolTipText = "DebugPort-  " + DebugPortAction.Spi.ToDescription();
            tsBtnJTAG.ToolTipText = "DebugPort-  " + DebugPortAction.Jtag.ToDescription();
            tsBtnUart.ToolTipText = "DebugPort-  " + DebugPortAction.Uart.ToDescription();
            tsBtnUartReset.ToolTipText = "DebugPort-  " + DebugPortAction.UartReset.ToDescription();
            tsBtnSpiSwitch.ToolTipText = "DebugPort-  " + DebugPortAction.SpiSwitch.ToDescription();

            cboBoxIspEndType.Items.Clear();
            // Items follow the order Enum.GetValues returns. Elsewhere an index becomes the stored
            // or enum end type by adding 1, and the stored value becomes an index by subtracting
            // 1.
            foreach (IspEndTypeEnum enm in Enum.GetValues(typeof(IspEndTypeEnum)))
            {
                cboBoxIspEndType.Items.Add(enm.ToDescription());
            }



        }


        /// <summary>
        /// Copies a freshly loaded CfgIsp into the controls while bConfigOK is false, so the
        /// selection events this raises do not save. It also seeds IspAction.chipSel and flashSel,
        /// which the chip and flash handlers keep in step afterwards.
        /// </summary>
        void LoadConfig()
        {
            CfgIsp config = CfgIsp.Load();

            //cboBox Chip
            tsCboBoxChip.Items.Clear();
            foreach (CfgIspChipSel enm in Enum.GetValues(typeof(CfgIspChipSel)))
            {
                tsCboBoxChip.Items.Add(enm.ToDescription());
            }
           //cboBox chip SelectedIndex Inital
            tsCboBoxChip.Text=config.ChipSel.ToDescription();
            
            // chipSel is parsed back from the displayed description text rather than copied from
            // config.ChipSel, the same text-based mapping SaveSelection uses.
            IspAction.chipSel = (CfgIspChipSel)EnumUtil.GetEnumObj(typeof(CfgIspChipSel), tsCboBoxChip.Text);//ChipSelect inital

            //cboBox Flash
            tsCboBoxFlash.Items.Clear();
            tsCboBoxFlash.Items.Add("Flash 0");
            tsCboBoxFlash.Items.Add("Flash 1");
            //cboBox Flash SelectedIndex Inital
            tsCboBoxFlash.SelectedIndex = config.FlashSel;
 
            {
                // Seeds the flash selection from the index just applied, either 0 or 1 for the two
                // fixed entries.
                IspAction.flashSel = tsCboBoxFlash.SelectedIndex;
            }
            
            // IdxInterface 0 means LPC and any other value means DebugPort. The enabled states are
            // set here as well, because assigning Checked a value it already has, such as the
            // designer's default LPC, raises no CheckedChanged.
            if (0 == config.OpConfig.IdxInterface)
            {
                rdoBtnLpc.Checked = true;

                btnChipErase.Enabled = false;
                btnGetFwInfo.Enabled = true;
                chkBox_IspSignaturePro.Enabled = true;
            }
            else
            {
                rdoBtnDebugPort.Checked = true;

                btnChipErase.Enabled = true;
                btnGetFwInfo.Enabled = false;
                chkBox_IspSignaturePro.Enabled = false;
            }

            UpdateUI_SetDebugPortMenu(!rdoBtnLpc.Checked);

            cboBoxIspEndType.Enabled = rdoBtnLpc.Checked;

            // The stored IspEndType is one-based, so 1 selects the first entry. A stored 0 gives
            // -1, which leaves the box with no selection.
            cboBoxIspEndType.SelectedIndex = config.OpConfig.IspEndType - 1;

            chkBox_StatusRegInitial.Checked = config.OpConfig.UpdateFlashStatusRegisterInitial;

            chkBox_StatusRegFinal.Checked = config.OpConfig.UpdateFlashStatusRegisterFinal;

            // All eight boxes are reset to index 0 first, then set to index 1 only where
            // FlashStatus has the bit that MaskBit_Byte returns for that position.
            cboBox_Sts7.SelectedIndex = 0;
            cboBox_Sts6.SelectedIndex = 0;
            cboBox_Sts5.SelectedIndex = 0;
            cboBox_Sts4.SelectedIndex = 0;
            cboBox_Sts3.SelectedIndex = 0;
            cboBox_Sts2.SelectedIndex = 0;
            cboBox_Sts1.SelectedIndex = 0;
            cboBox_Sts0.SelectedIndex = 0;

            if (0 != ((config.OpConfig.FlashStatus) & MideroConverter.MaskBit_Byte(7))) cboBox_Sts7.SelectedIndex = 1;
            if (0 != ((config.OpConfig.FlashStatus) & MideroConverter.MaskBit_Byte(6))) cboBox_Sts6.SelectedIndex = 1;
            if (0 != ((config.OpConfig.FlashStatus) & MideroConverter.MaskBit_Byte(5))) cboBox_Sts5.SelectedIndex = 1;
            if (0 != ((config.OpConfig.FlashStatus) & MideroConverter.MaskBit_Byte(4))) cboBox_Sts4.SelectedIndex = 1;
            if (0 != ((config.OpConfig.FlashStatus) & MideroConverter.MaskBit_Byte(3))) cboBox_Sts3.SelectedIndex = 1;
            if (0 != ((config.OpConfig.FlashStatus) & MideroConverter.MaskBit_Byte(2))) cboBox_Sts2.SelectedIndex = 1;
            if (0 != ((config.OpConfig.FlashStatus) & MideroConverter.MaskBit_Byte(1))) cboBox_Sts1.SelectedIndex = 1;
            if (0 != ((config.OpConfig.FlashStatus) & MideroConverter.MaskBit_Byte(0))) cboBox_Sts0.SelectedIndex = 1;

            // IdxAction 0 selects Program and 1 selects Dump. Any other value, including the 3
            // that SaveSelection can write, selects Dump ROM Code.
            if (0 == config.OpConfig.IdxAction)
                rdoBtnProgram.Checked = true;
            else if (1 == config.OpConfig.IdxAction)
                rdoBtnDump.Checked = true;
            else
                rdoBtnDumpRomCode.Checked = true;

            cboCodeOffset.Items.Clear();
            // Offsets step by 512 from 0 to 7680, giving 16 entries. Labels read the value as K:
            // 512 shows as "512K", 1024 as "1M" and 1536 as "1M 512K". Only the index is stored,
            // and IspUtil.GetCodeOffset turns it into a byte offset.
            for (int i = 0; i < 8 * 1024; i += 512)
            {
                if (0 == i)
                    cboCodeOffset.Items.Add("0");
                else if (i < 1024)
                    cboCodeOffset.Items.Add(i.ToString() + "K");
                else if (0 == i % 1024)
                    cboCodeOffset.Items.Add((i / 1024).ToString() + "M");
                else
                    cboCodeOffset.Items.Add(string.Format("{0}M {1}K", i / 1024, i % 1024));
            }
            // The stored index must fall within the 16 entries just built.
            cboCodeOffset.SelectedIndex = config.OpConfig.IdxCodeOffset;

            cboCodeSize.Items.Clear();
            foreach (CodeSizeEnum enm in Enum.GetValues(typeof(CodeSizeEnum)))
            {
                cboCodeSize.Items.Add(enm.ToDescription());
            }
            cboCodeSize.SelectedIndex = config.OpConfig.IdxCodeSize;

            cboIspSize.Items.Clear();
            foreach (IspCodeSizeEnum enm in Enum.GetValues(typeof(IspCodeSizeEnum)))
            {
                cboIspSize.Items.Add(enm.ToDescription());
            }
            cboIspSize.SelectedIndex = config.OpConfig.IdxIspCodeSize;

            chkBox_DupUserMode.Checked = config.OpConfig.DuplicateUserMode;

            chkBox_IspSignaturePro.Checked = config.OpConfig.IspSignatureProcess;

            // IdxType 0 to 3 maps to Full, ISP, User Mode and Data. Any other value leaves the
            // designer default, User Mode, checked.
            if (0 == config.OpConfig.IdxType)
                rdoBtnFull.Checked = true;
            else if (1 == config.OpConfig.IdxType)
                rdoBtnIsp.Checked = true;
            else if (2 == config.OpConfig.IdxType)
                rdoBtnUserMode.Checked = true;
            else  if (3 == config.OpConfig.IdxType)
                rdoBtnPartialData.Checked = true;

            // The two entries are fixed: index 0 is All and index 1 is User Config.
            // UpdateUI_PartialData and SaveSelection test these exact indexes.
            cboPartialData.Items.Clear();
            cboPartialData.Items.Add("All");
            cboPartialData.Items.Add("User Config");

            nUserDefineOffset = config.OpConfig.PartialDatas.UserDefineOffset;
            nUserDefineSize = config.OpConfig.PartialDatas.UserDefineSize;

            // A stored index beyond the list leaves no selection, and UpdateUI_PartialData then
            // changes neither the boxes nor their enabled state.
            if (config.OpConfig.PartialDatas.Default < cboPartialData.Items.Count)
            {
                cboPartialData.SelectedIndex = config.OpConfig.PartialDatas.Default;
            }

            UpdateUI_PartialData();

            cboBox_UserDefineSize.Items.Clear();
            // 32 entries, where index i means i + 1 MB; the size handler turns the pick into
            // bytes.
            for (int i = 0; i < 32; i++)
            {
                cboBox_UserDefineSize.Items.Add(string.Format("{0} M", i + 1));
            }
            // This raises SelectedIndexChanged, but bConfigOK is still false, so the size box is
            // not overwritten with 1 MB during load.
            cboBox_UserDefineSize.SelectedIndex = 0;

            // Hands the saved file paths and the location box to WelveVan to build the list.
            WelveVan.FilesLocation_AdjustUI(config.OpConfig.FilePaths, cboLocation);
        }


        /// <summary>
        /// Works on a freshly loaded config each time, overwrites every field this panel controls
        /// from the current control states, and saves. It runs on nearly every control change and
        /// at the start of each action, so each action starts from what was just stored.
        /// </summary>
        void SaveSelection()
        {
            CfgIsp config = CfgIsp.Load();

            // Parsed from the displayed description, the same text mapping LoadConfig uses.
            config.ChipSel = (CfgIspChipSel)EnumUtil.GetEnumObj(typeof(CfgIspChipSel), tsCboBoxChip.Text);

            config.FlashSel = tsCboBoxFlash.SelectedIndex;            

            if (rdoBtnLpc.Checked)
                config.OpConfig.IdxInterface = 0;
            else
                config.OpConfig.IdxInterface = 1;

            // Index back to the one-based value, the inverse of LoadConfig. No selection (-1)
            // stores 0.
            config.OpConfig.IspEndType = cboBoxIspEndType.SelectedIndex + 1;

            config.OpConfig.UpdateFlashStatusRegisterInitial = chkBox_StatusRegInitial.Checked;
            config.OpConfig.UpdateFlashStatusRegisterFinal = chkBox_StatusRegFinal.Checked;

            // Rebuilt from zero each time so that a box switched back to 0 clears its bit.
            config.OpConfig.FlashStatus = 0;
            if (1 == cboBox_Sts7.SelectedIndex) config.OpConfig.FlashStatus |= MideroConverter.MaskBit_Byte(7);
            if (1 == cboBox_Sts6.SelectedIndex) config.OpConfig.FlashStatus |= MideroConverter.MaskBit_Byte(6);
            if (1 == cboBox_Sts5.SelectedIndex) config.OpConfig.FlashStatus |= MideroConverter.MaskBit_Byte(5);
            if (1 == cboBox_Sts4.SelectedIndex) config.OpConfig.FlashStatus |= MideroConverter.MaskBit_Byte(4);
            if (1 == cboBox_Sts3.SelectedIndex) config.OpConfig.FlashStatus |= MideroConverter.MaskBit_Byte(3);
            if (1 == cboBox_Sts2.SelectedIndex) config.OpConfig.FlashStatus |= MideroConverter.MaskBit_Byte(2);
            if (1 == cboBox_Sts1.SelectedIndex) config.OpConfig.FlashStatus |= MideroConverter.MaskBit_Byte(1);
            if (1 == cboBox_Sts0.SelectedIndex) config.OpConfig.FlashStatus |= MideroConverter.MaskBit_Byte(0);

            // Index 3 is written only when none of the three action buttons is checked.
            if (rdoBtnProgram.Checked)
                config.OpConfig.IdxAction = 0;
            else if (rdoBtnDump.Checked)
                config.OpConfig.IdxAction = 1;
            else if (rdoBtnDumpRomCode.Checked)
                config.OpConfig.IdxAction = 2;
            else
                config.OpConfig.IdxAction = 3;            

            config.OpConfig.IdxCodeOffset = cboCodeOffset.SelectedIndex;

            config.OpConfig.IdxCodeSize = cboCodeSize.SelectedIndex;

            config.OpConfig.IdxIspCodeSize = cboIspSize.SelectedIndex;

            config.OpConfig.DuplicateUserMode = chkBox_DupUserMode.Checked;

            config.OpConfig.IspSignatureProcess = chkBox_IspSignaturePro.Checked;

            // Falls through to 3 (Data) whenever Full, ISP and User Mode are all unchecked.
            if (rdoBtnFull.Checked)
                config.OpConfig.IdxType = 0;
            else if (rdoBtnIsp.Checked)
                config.OpConfig.IdxType = 1;
            else if (rdoBtnUserMode.Checked)
                config.OpConfig.IdxType = 2;
            else
                config.OpConfig.IdxType = 3;

            config.OpConfig.PartialDatas.Default = cboPartialData.SelectedIndex;

            // Offset and size are read from the text boxes only in User Config mode. In All mode
            // the boxes show 0 but the stored user values stay, so switching back to User Config
            // restores them. A box cleared to type a new value reads as 0, as the box shows
            // once it is left.
            if (1 == cboPartialData.SelectedIndex)
            {
                int.TryParse(numEditDataOffset.Text.Trim(), out nUserDefineOffset);
                int.TryParse(numEditDataSize.Text.Trim(), out nUserDefineSize);

                config.OpConfig.PartialDatas.UserDefineOffset = nUserDefineOffset;
                config.OpConfig.PartialDatas.UserDefineSize = nUserDefineSize;
            }

            // Location paths are written into the config before Save, and the box is rebuilt from
            // them after Save.
            WelveVan.FilesLocation_SaveConfig(config.OpConfig.FilePaths, cboLocation);

            config.Save();

            WelveVan.FilesLocation_AdjustUI(config.OpConfig.FilePaths, cboLocation);
        }


        /// <summary>
        /// The debug-port toolbar buttons are usable only with the DebugPort interface. LoadConfig
        /// and both interface handlers pass in that state.
        /// </summary>
        void UpdateUI_SetDebugPortMenu(bool bEnable)
        {
            tsLab_DebugPort.Enabled = bEnable;
            tsBtnKB.Enabled =bEnable;
            tsBtnKBReset.Enabled = bEnable;
            tsBtnSPI.Enabled = bEnable;
            tsBtnJTAG.Enabled = bEnable;
            tsBtnUart.Enabled = bEnable;
            tsBtnUartReset.Enabled = bEnable;
            tsBtnSpiSwitch.Enabled = bEnable;
        }


        /// <summary>
        /// All mode shows zeros and locks the inputs, and User Config unlocks them and restores the
        /// cached values. Writing Text raises TextChanged, which saves, but in All mode
        /// SaveSelection ignores the boxes, so the zeros are never stored.
        /// </summary>
        void UpdateUI_PartialData()
        {
            if (0 == cboPartialData.SelectedIndex)
            {
                numEditDataOffset.Text = "0";
                numEditDataSize.Text = "0";

                numEditDataOffset.Enabled = false;
                numEditDataSize.Enabled = false;
                cboBox_UserDefineSize.Enabled = false;
            }
            else if (1 == cboPartialData.SelectedIndex)
            {
                numEditDataOffset.Enabled = true;
                numEditDataSize.Enabled = true;
                cboBox_UserDefineSize.Enabled = true;

                // Set after enabling. The TextChanged these writes raise saves again in User
                // Config mode and reads back the same numbers.
                numEditDataOffset.Text = nUserDefineOffset.ToString();
                numEditDataSize.Text = nUserDefineSize.ToString();
            }
        }

        /// <summary>
        /// Rebuilds the Full, ISP and User Mode button labels from four IspUtil sizes. The ISP
        /// image sits at the chosen offset and the user-mode image right after it. With duplication
        /// on, Full shows ISP + 2 × user-mode size; for example, 4096 + 2 × 61440 = 126976, shown
        /// as 124K.
        /// </summary>
        void UpdateUI_OffsetInfo()
        {
            int nTotal = 0;
            int nOffset = IspUtil.GetCodeOffset(cboCodeOffset.SelectedIndex);
            int nSize = IspUtil.GetCodeSize((CodeSizeEnum)cboCodeSize.SelectedIndex);
            int nIspSize = IspUtil.GetIspCodeSize((IspCodeSizeEnum)cboIspSize.SelectedIndex);
            int nModeSize = IspUtil.GetUserModeCodeSize((CodeSizeEnum)cboCodeSize.SelectedIndex, (IspCodeSizeEnum)cboIspSize.SelectedIndex);

            if (false == chkBox_DupUserMode.Checked)
            {
                // {0:X2} pads to at least two hex digits and prints larger offsets in full. The K
                // figure uses integer division, so any part under 1024 bytes is dropped.
                rdoBtnFull.Text = string.Format("Full Image [ Offset: {0} (0x{0:X2}), Size: {1} ({2}K) ]", nOffset, nSize, nSize / 1024);
            }
            else
            {
                nTotal = nIspSize + (nModeSize * 2);
                rdoBtnFull.Text = string.Format("Full Image [ Offset: {0} (0x{0:X2}), Size: {1} ({2}K) ]", nOffset, nTotal, nTotal / 1024);
            }

            rdoBtnIsp.Text = string.Format("ISP Image [ Offset: {0} (0x{0:X2}), Size: {1} ({2}K) ]", nOffset, nIspSize, nIspSize / 1024);

            if (false == chkBox_DupUserMode.Checked)
            {
                rdoBtnUserMode.Text = string.Format("User Mode Image [ Offset: {0} (0x{0:X2}), Size: {1} ({2}K) ]", nOffset + nIspSize, nModeSize, nModeSize / 1024);
            }
            else
            {
                // The second copy is labelled with nSize as its offset and the same size as the
                // first copy.
                rdoBtnUserMode.Text = string.Format("User Mode Image [ Offset: {0} (0x{0:X2}), Size: {1} ({2}K) ]  [ Offset: {3} (0x{3:X2}), Size: {1} ({2}K) ]", nOffset + nIspSize, nModeSize, nModeSize / 1024, nSize);
            }
        }


        /// <summary>
        /// Greys out the toolbar label when no debug device is found. Called at startup and, on the
        /// UI thread, from InvokeUsbChange.
        /// </summary>
        void SetUsbState(bool bAvailable)
        {            
            tsLab_DbgDev.Enabled = bAvailable;
        }

        #endregion


        #region Event
        /// <summary>
        /// Program keeps the normal colour; either dump action paints Execute green.
        /// </summary>
        void Adjust_BtnColor()
        {
            if (rdoBtnProgram.Checked)
                btnExec.BackColor = SystemColors.Control;
            else
                btnExec.BackColor = Color.LawnGreen;
        }


        /// <summary>
        /// Shown modally and disposed by hand, since a form shown with ShowDialog is not disposed
        /// when it closes.
        /// </summary>
        private void tsBtnConfig_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigDiag f = new ConfigDiag();

                f.ShowDialog();
                f.Dispose();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }


        private void tsBtnImageMerge_Click(object sender, EventArgs e)
        {
            try
            {
                ImageMerge f = new ImageMerge();

                f.ShowDialog();
                f.Dispose();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }


        /// <summary>
        /// Each debug-port toolbar button starts the engine with one fixed DebugPortAction, and
        /// these buttons are enabled only while DebugPort is the interface.
        /// </summary>
        private void tsBtnKB_Click(object sender, EventArgs e)
        {
            IspEngine.Start(DebugPortAction.KeyboardMouse);
        }


        private void tsBtnKBReset_Click(object sender, EventArgs e)
        {
            IspEngine.Start(DebugPortAction.KeyboardMouseReset);
        }

        private void tsBtnSPI_Click(object sender, EventArgs e)
        {
            IspEngine.Start(DebugPortAction.Spi);
        }


        private void tsBtnJTAG_Click(object sender, EventArgs e)
        {
            IspEngine.Start(DebugPortAction.Jtag);
        }

        
        private void tsBtnUart_Click(object sender, EventArgs e)
        {
            IspEngine.Start(DebugPortAction.Uart);
        }


        private void tsBtnUartReset_Click(object sender, EventArgs e)
        {
            IspEngine.Start(DebugPortAction.UartReset);
        }


        private void tsBtnSpiSwitch_Click(object sender, EventArgs e)
        {
            IspEngine.Start(DebugPortAction.SpiSwitch);
        }


        /// <summary>
        /// Keeps IspAction.chipSel in step with the box before saving, so later engine runs use the
        /// new chip.
        /// </summary>
        private void tsCboBoxChip_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            IspAction.chipSel = (CfgIspChipSel)EnumUtil.GetEnumObj(typeof(CfgIspChipSel), tsCboBoxChip.Text);
            SaveSelection();
        }

        /// <summary>
        /// Same as for the chip: IspAction.flashSel follows the box, 0 or 1, before the save.
        /// </summary>
        private void tsCboBoxFlash_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            IspAction.flashSel = tsCboBoxFlash.SelectedIndex;
            SaveSelection();
        }


        /// <summary>
        /// Ignores whether the button became checked or unchecked; it applies the LPC layout in
        /// both cases.
        /// </summary>
        private void rdoBtnLpc_CheckedChanged(object sender, EventArgs e)
        {
            btnChipErase.Enabled = false;

            UpdateUI_SetDebugPortMenu(false);

            // Both follow the opposite of Chip Erase, so the end type and Get Firmware Info are
            // available only with LPC.
            cboBoxIspEndType.Enabled = !btnChipErase.Enabled;
            btnGetFwInfo.Enabled = !btnChipErase.Enabled;

            // Dump ROM Code is offered only with LPC.
            rdoBtnDumpRomCode.Enabled = true;

            chkBox_IspSignaturePro.Enabled = true;

            // The enabled states above apply even during load; only the save waits for bConfigOK.
            if (false == bConfigOK)
                return;

            SaveSelection();
        }


        /// <summary>
        /// Mirror of the LPC handler: Chip Erase and the debug-port menu are enabled, and the end
        /// type, firmware info, ROM dump and signature option are disabled.
        /// </summary>
        private void rdoBtnDebugPort_CheckedChanged(object sender, EventArgs e)
        {
            btnChipErase.Enabled = true;

            UpdateUI_SetDebugPortMenu(true);

            cboBoxIspEndType.Enabled = !btnChipErase.Enabled;
            btnGetFwInfo.Enabled = !btnChipErase.Enabled;

            rdoBtnDumpRomCode.Enabled = false;

            chkBox_IspSignaturePro.Enabled = false;

            if (false == bConfigOK)
                return;

            SaveSelection();
        }


        private void cboBoxIspEndType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }


        /// <summary>
        /// Each of the three action buttons recolours Execute, which also happens during load, and
        /// then saves.
        /// </summary>
        private void rdoBtnProgram_CheckedChanged(object sender, EventArgs e)
        {
            Adjust_BtnColor();

            if (false == bConfigOK)
                return;

            SaveSelection();
        }


        private void rdoBtnDump_CheckedChanged(object sender, EventArgs e)
        {
            Adjust_BtnColor();

            if (false == bConfigOK)
                return;

            SaveSelection();
        }


        private void rdoBtnDumpRomCode_CheckedChanged(object sender, EventArgs e)
        {
            Adjust_BtnColor();

            if (false == bConfigOK)
                return;

            SaveSelection();
        }


        /// <summary>
        /// Offset, code size and ISP size feed the image labels, so each change redraws them before
        /// saving.
        /// </summary>
        private void cboCodeOffset_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            UpdateUI_OffsetInfo();

            SaveSelection();
        }


        private void cboCodeSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            UpdateUI_OffsetInfo();

            SaveSelection();
        }

        private void cboIspSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            UpdateUI_OffsetInfo();

            SaveSelection();
        }


        private void rdoBtnFull_CheckedChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }


        private void rdoBtnIsp_CheckedChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }

        private void rdoBtnUserMode_CheckedChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }


        /// <summary>
        /// Duplication changes the Full total and the second user-mode entry, so the labels are
        /// redrawn before saving.
        /// </summary>
        private void chkBox_DupUserMode_CheckedChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            UpdateUI_OffsetInfo();

            SaveSelection();
        }


        private void chkBox_IspSignaturePro_CheckedChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }


        private void rdoBtnPartialData_CheckedChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }


        /// <summary>
        /// Picking either mode also checks the Data image type, whose own handler saves too. The
        /// inputs are then switched and the selection saved again.
        /// </summary>
        private void cboPartialData_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            rdoBtnPartialData.Checked = true;

            UpdateUI_PartialData();

            SaveSelection();
        }


        /// <summary>
        /// Index i writes (i + 1) × 1048576 into the size box: index 0 gives 1048576 and index 31
        /// gives 33554432. That write raises TextChanged, which saves, and the explicit save
        /// follows.
        /// </summary>
        private void cboBox_UserDefineSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            numEditDataSize.Text = ((1024 * 1024) * (cboBox_UserDefineSize.SelectedIndex + 1)).ToString();

            SaveSelection();
        }


        /// <summary>
        /// Saves on every keystroke, though SaveSelection reads the boxes only in User Config mode.
        /// </summary>
        private void numEditDataOffset_TextChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }


        private void numEditDataSize_TextChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }



        /// <summary>
        /// The initial and final status-register options only need saving; erase and status write
        /// read them back through PrepareStatusRegister.
        /// </summary>
        private void chkBox_StatusRegInitial_CheckedChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }


        private void chkBox_StatusRegFinal_CheckedChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }


        /// <summary>
        /// Each bit box only saves; SaveSelection rebuilds FlashStatus from all eight boxes.
        /// </summary>
        private void cboBox_Sts7_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }

        private void cboBox_Sts6_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }

        private void cboBox_Sts5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }

        private void cboBox_Sts4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }

        private void cboBox_Sts3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }

        private void cboBox_Sts2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }

        private void cboBox_Sts1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }

        private void cboBox_Sts0_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (false == bConfigOK)
                return;

            SaveSelection();
        }


        /// <summary>
        /// Clicking the Location label shows or hides the Test group, which the designer starts
        /// hidden.
        /// </summary>
        private void labTestEn_Click(object sender, EventArgs e)
        {
            try
            {
                grpBoxTest.Visible = !grpBoxTest.Visible;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }


        /// <summary>
        /// Saves, marks the label UNKNOW, fills opInfo with the interface, GetFlashInfo and the end
        /// type, and starts the engine. The label changes again only when InvokeUpdateFlashInfo
        /// writes it.
        /// </summary>
        private void btnGetFlashInfo_Click(object sender, EventArgs e)
        {
            try
            {
                SaveSelection();
                
                labFlashInfo.Text = "UNKNOW";

                if (rdoBtnLpc.Checked)
                    IspAction.instance.opInfo.ispInterface = IspInterfaceEnum.Lpc;
                else
                    IspAction.instance.opInfo.ispInterface = IspInterfaceEnum.DebugPort;

                IspAction.instance.opInfo.ispAction = IspActionEnum.GetFlashInfo;
                // The end type is sent for DebugPort as well; its box is disabled there but keeps
                // its last index.
                IspAction.instance.opInfo.ispEndType =(IspEndTypeEnum)(cboBoxIspEndType.SelectedIndex + 1);

                IspEngine.Start();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                FMain.InvokeShowMessage("Get FlashInfo failed.", MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Unlike Get Flash Info and Read Status, this reloads the config right after saving and
        /// passes it to PrepareStatusRegister before the start. The status bits and initial and
        /// final options in effect are therefore the ones just saved.
        /// </summary>
        private void btnChipErase_Click(object sender, EventArgs e)
        {
            try
            {
                SaveSelection();
                CfgIsp config = CfgIsp.Load();

                if (rdoBtnLpc.Checked)
                    IspAction.instance.opInfo.ispInterface = IspInterfaceEnum.Lpc;
                else
                    IspAction.instance.opInfo.ispInterface = IspInterfaceEnum.DebugPort;

                IspAction.instance.opInfo.ispAction = IspActionEnum.ChipErase;
                IspAction.instance.opInfo.ispEndType = (IspEndTypeEnum)(cboBoxIspEndType.SelectedIndex + 1);

                IspAction.PrepareStatusRegister(config);

                IspEngine.Start();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                FMain.InvokeShowMessage("Chip Erase failed.", MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Same pattern as Get Flash Info with ReadFlashStatus. The value shown comes back through
        /// InvokeUpdateStatusRegister.
        /// </summary>
        private void btnReadStatus_Click(object sender, EventArgs e)
        {
            try
            {
                SaveSelection();

                if (rdoBtnLpc.Checked)
                    IspAction.instance.opInfo.ispInterface = IspInterfaceEnum.Lpc;
                else
                    IspAction.instance.opInfo.ispInterface = IspInterfaceEnum.DebugPort;

                IspAction.instance.opInfo.ispAction = IspActionEnum.ReadFlashStatus;
                IspAction.instance.opInfo.ispEndType = (IspEndTypeEnum)(cboBoxIspEndType.SelectedIndex + 1);

                IspEngine.Start();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                FMain.InvokeShowMessage("Read Status failed.", MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Same sequence as Chip Erase, with WriteFlashStatus as the action, so the register value
        /// comes from the bit boxes just saved.
        /// </summary>
        private void btnWriteStatus_Click(object sender, EventArgs e)
        {
            try
            {
                SaveSelection();
                CfgIsp config = CfgIsp.Load();

                if (rdoBtnLpc.Checked)
                    IspAction.instance.opInfo.ispInterface = IspInterfaceEnum.Lpc;
                else
                    IspAction.instance.opInfo.ispInterface = IspInterfaceEnum.DebugPort;

                IspAction.instance.opInfo.ispAction = IspActionEnum.WriteFlashStatus;
                IspAction.instance.opInfo.ispEndType = (IspEndTypeEnum)(cboBoxIspEndType.SelectedIndex + 1);

                IspAction.PrepareStatusRegister(config);

                IspEngine.Start();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                FMain.InvokeShowMessage("Write Status failed.", MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Runs synchronously on the UI thread rather than through IspEngine, and is enabled only
        /// for LPC.
        /// </summary>
        private void btnGetFwInfo_Click(object sender, EventArgs e)
        {
            SaveSelection();

            labFwInfo.Text = IspUtil.GetFirmwareInfo_FromLpc_Raw();
        }


        /// <summary>
        /// Program reads an existing file, so it uses an open dialog; the dump actions need a
        /// target to write, so they use a save dialog. Cancel returns without saving.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                if (rdoBtnProgram.Checked)
                {
                    OpenFileDialog fileDialog = new OpenFileDialog();
                    fileDialog.Title = "Select File";
                    fileDialog.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
                    fileDialog.FilterIndex = 1;
                    fileDialog.RestoreDirectory = true;

                    if (DialogResult.OK != fileDialog.ShowDialog())
                        return;

                    // The pick is inserted at the top and selected only when it differs from the
                    // current text. The same path elsewhere in the list gets a second entry.
                    if (cboLocation.Text != fileDialog.FileName)
                    {
                        cboLocation.Items.Insert(0, fileDialog.FileName);
                        cboLocation.SelectedIndex = 0;
                    }
                }
                else
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();

                    saveFileDialog.Title = "Select Location";
                    saveFileDialog.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
                    saveFileDialog.FilterIndex = 1;
                    saveFileDialog.RestoreDirectory = true;

                    if (DialogResult.OK != saveFileDialog.ShowDialog())
                        return;

                    if (cboLocation.Text != saveFileDialog.FileName)
                    {
                        cboLocation.Items.Insert(0, saveFileDialog.FileName);
                        cboLocation.SelectedIndex = 0;
                    }
                }
                SaveSelection();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }


        /// <summary>
        /// Stamps the time and saves before checking the path, so the label updates even when no
        /// file is chosen. Only when ExecuteAction returns true does the engine start and the panel
        /// lock.
        /// </summary>
        private void btnExec_Click(object sender, EventArgs e)
        {
            try
            {
                // "hh" is the 12-hour clock with no AM/PM marker.
                lab_lastExec.Text = DateTime.Now.ToString("hh:mm:ss");
      
                SaveSelection();

                if (0 == cboLocation.Text.Trim().Length)
                {
                    FMain.InvokeShowMessage("Select file first", MessageBoxIcon.Information);
                    return;
                }

                if(IspAction.ExecuteAction(cboLocation.Text.Trim(),0))
                {
                    IspEngine.Start();
                    
                    LockControl();
                
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #endregion


        #region Public Method        

        /// <summary>
        /// Sizes come from the current selections through CodeSize and IspCodeSize, in K by integer
        /// division. The text is empty before any panel exists.
        /// </summary>
        public static string ImageInfo
        {
            get
            {
                if (null == instance)
                    return "";

                return string.Format("Total={0}K  ISP={1}K  UserMode={2}K", IspUtil.GetCodeSize(CodeSize) / 1024, IspUtil.GetIspCodeSize(IspCodeSize) / 1024, IspUtil.GetUserModeCodeSize(CodeSize, IspCodeSize) / 1024);
            }
        }

        /// <summary>
        /// The list index is cast straight to the enum, which matches the filled list only while
        /// the enum values run 0, 1, 2 in list order.
        /// </summary>
        public static CodeSizeEnum CodeSize
        {
            get
            {
                // These are the defaults before any panel exists. The ISP size getter below
                // likewise falls back to 4K.
                if (null == instance)
                    return CodeSizeEnum.Size_64K;

                return (CodeSizeEnum)instance.cboCodeSize.SelectedIndex;
            }
        }

        public static IspCodeSizeEnum IspCodeSize
        {
            get
            {
                if (null == instance)
                    return IspCodeSizeEnum.IspSize_4K;

                return (IspCodeSizeEnum)instance.cboIspSize.SelectedIndex;
            }
        }


        /// <summary>
        /// Callable from a worker thread, since the label write runs through SafeInvoke on the
        /// panel. IDs 0x12, 0x34 and 0x56 print as "ManufacturerID: 12   DeviceID: 3456".
        /// </summary>
        public static void InvokeUpdateFlashInfo(byte bManufacturerID, byte bDeviceID1, byte bDeviceID2, string strDesc, string strSize)
        {
            try
            {
                if (null == instance)
                    return;

                instance.SafeInvoke(new ControlExtensions.InvokeHandler(() =>
                {
                    instance.labFlashInfo.Text = string.Format("{0}   Size: {1}   ManufacturerID: {2:X2}   DeviceID: {3:X2}{4:X2}", strDesc, strSize, bManufacturerID, bDeviceID1, bDeviceID2);
                }));
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Prints the byte as two hex digits, so 2 shows as 0x02.
        /// </summary>
        public static void InvokeUpdateStatusRegister(byte bStatusRegister)
        {
            try
            {
                if (null == instance)
                    return;

                instance.SafeInvoke(new ControlExtensions.InvokeHandler(() =>
                {
                    instance.labStatusReg.Text = string.Format("0x{0:X2}", bStatusRegister);
                }));
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Hands a device arrival or removal to SetUsbState on the panel's thread.
        /// </summary>
        public static void InvokeUsbChange(bool bAvailable)
        {
            try
            {
                if (null == instance)
                    return;

                instance.SafeInvoke(new ControlExtensions.InvokeHandler(() =>
                {
                    instance.SetUsbState(bAvailable);
                }));
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }


        /// <summary>
        /// The test threads write to the test box only through this method.
        /// </summary>
        public static void InvokeTestLog(string strLog)
        {
            try
            {
                if (null == instance)
                    return;

                instance.SafeInvoke(new ControlExtensions.InvokeHandler(() =>
                {
                    instance.richTxtBox_Test.AppendText(strLog + "\n");
                }));
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #endregion
        private void btnTestStart_Click(object sender, EventArgs e)
        {
            // One test at a time: Stop aborts only the thread started last.
            if (null != thTest && thTest.IsAlive)
                return;
            SaveSelection();
            // Takes the first path in the list, which btnBrowse inserts the newest pick into,
            // rather than the selected text. The test needs that image to exist.
            strFileNameTest = (cboLocation.Items.Count == 0) ? "" : cboLocation.Items[0].ToString().Trim();
            // An empty list gives an empty path, which File.Exists reports as missing.
            if (!File.Exists(strFileNameTest))
            {
                FMain.InvokeShowMessage(string.Format("File not exist: {0}", strFileNameTest), MessageBoxIcon.Error);
                return;
            }

            // Test1 is the erase check and Test2 the power cycle with a periodic dump.
            if (rdoBtn_T1.Checked)
                thTest = new Thread(Testing_Erase);
            else
                thTest = new Thread(Testing_PowerCycle);

            // A background thread, so closing the program also ends a running test.
            thTest.IsBackground = true;
            thTest.Start();
            
        }

        /// <summary>
        /// Aborts the last started test thread, if one was ever started.
        /// </summary>
        private void btnTestStop_Click(object sender, EventArgs e)
        {
            if (null != thTest)
                thTest.Abort();
        }

        private void Testing_PowerCycle()
        {
            int nEraseLoop = 0;
            string strTxt = "";

            // IspAction's read and verify calls below go through this panel's DeviceDbg.
            IspAction.transportObj = dev;
            IspAction.UiObj.InvokeUpdateHistory("Testing start");
            // Chip selection comes from the saved config, which btnTestStart_Click has just written
            // through SaveSelection.
            IspAction.chipSel = CfgIsp.Load().ChipSel;

            //inital
            //代入之檔案
            Stream rStreamDataWrite = File.Open(strFileNameTest, FileMode.Open, FileAccess.Read, FileShare.Read);
            // The whole image is loaded into IspAction.sDataWrite.
            int nFileSize = (int)rStreamDataWrite.Length;
            IspAction.sDataWrite = new byte[nFileSize];
            // Only a full single Read starts the test. A short read closes the file, and the
            // method returns without posting "Testing end".
            if (nFileSize != rStreamDataWrite.Read(IspAction.sDataWrite, 0, nFileSize))
            {
                rStreamDataWrite.Close();
            }
            else
            {
                rStreamDataWrite.Close();

                // Fixed 0x40000-byte (262144) read buffer, cleared each round. The dump and hex
                // output index into it by nFileSize.
                IspAction.sDataReadAsFlashSize = new byte[0x40000];

                dev.Initial();
                dev.gpioOp.Initiate();
                dev.gpioOp.bGpoCfg = 0x03;

                try
                {
                    // The bound is re-read each round, so changing numUD mid-run changes the
                    // number of rounds.
                    while ((int)numUD.Value > nEraseLoop)
                    {
                        FMain.InvokeClearHistory();

                        nEraseLoop += 1;

                        Array.Clear(IspAction.sDataReadAsFlashSize, 0, IspAction.sDataReadAsFlashSize.Length);

                        log.DebugFormat("--------------------------------------------------------------- Test: {0}", nEraseLoop);
                        IspAction.UiObj.InvokeUpdateHistory(string.Format("--------------------------------------------------------------- Test: {0}", nEraseLoop));

                        // [AC ON] 
                        log.DebugFormat("[AC ON]");
                        IspAction.UiObj.InvokeUpdateHistory("[AC ON]");
                        if (dev.Gpio_LowPulse(0, 500) == false)
                        {
                            log.DebugFormat("AC ON failed.");
                            IspAction.UiObj.InvokeUpdateHistory("AC ON failed.");
                            InvokeTestLog(string.Format("{0}: AC ON failed.", nEraseLoop));
                        }
                        IspAction.UiObj.InvokeUpdateHistory("[Wait 1000]");
                        Thread.Sleep(1000);

                        //nEraseLoop mod 10
                        if (0 == nEraseLoop % 10)
                        {
                            // Repeats the SPI command until it succeeds, logging each failure with
                            // the round number.
                            do
                            {
                                log.DebugFormat("[SPI]");
                                if (dev.ExecuteDebugPortCmd(DeviceDbg.DbgPortCmd_6683_Spi))
                                    break;
                                log.DebugFormat("DbgPortCmd_6683_Spi failed.");
                                IspAction.UiObj.InvokeUpdateHistory("DbgPortCmd_6683_Spi failed.");
                                InvokeTestLog(string.Format("{0}: DbgPortCmd_6683_Spi failed.", nEraseLoop));
                            } while (true);
                            IspAction.UiObj.InvokeUpdateHistory("[Wait 1000]");
                            Thread.Sleep(1000);


                            //[48] Read flash
                            log.DebugFormat("[Dump Code]");
                            // Offset 0 and the image length: the dump covers exactly the span the
                            // image occupies.
                            IspAction.instance.gOperOffset = 0;
                            IspAction.instance.gOperSize = nFileSize;
                            IspAction.instance.ReadData();
                            // "<image>.1" is created, or truncated, and holds this round's dump.
                            using (Stream rPopStream = File.Open(strFileNameTest + ".1", FileMode.Create, FileAccess.Write, FileShare.Write))
                                rPopStream.Write(IspAction.sDataReadAsFlashSize, 0, nFileSize);

                            //[50] Verify data
                            log.DebugFormat("[Compare Code]");
                            // On a mismatch the dumped bytes are logged as hex and all remaining
                            // rounds end.
                            if (true != IspAction.instance.VerifyData())
                            {
                                strTxt = MideroConverter.ToHexString(IspAction.sDataReadAsFlashSize, 0, nFileSize);
                                log.DebugFormat("Compare failed. {0}", strTxt);
                                IspAction.UiObj.InvokeUpdateHistory("Compare Code failed.");
                                break;
                            }
                        }

                        // [AC OFF]
                        log.DebugFormat("[AC OFF]");
                        IspAction.UiObj.InvokeUpdateHistory("[AC OFF]");
                        if (dev.Gpio_LowPulse(0, 500) == false)
                        {
                            log.DebugFormat("AC OFF failed.");
                            IspAction.UiObj.InvokeUpdateHistory("AC OFF failed.");
                            InvokeTestLog(string.Format("{0}: AC OFF failed.", nEraseLoop));
                        }

                        log.DebugFormat("[Wait for Power Loss]");
                        IspAction.UiObj.InvokeUpdateHistory("[Wait for Power Loss]");
                        // Loops until Gpio_GetData(1) succeeds and gpioOp.bGpiData reads 0x00. A
                        // failed read loops again at once without the 10 ms sleep.
                        while (true)
                        {
                            if (dev.Gpio_GetData(1))
                            {
                                if (dev.gpioOp.bGpiData == 0x00)
                                {
                                    break;
                                }
                                Thread.Sleep(10);
                            }
                        }

                        // Settle time after power loss before the next round's AC ON.
                        Thread.Sleep(2000);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends all remaining rounds, and its message goes to the test
                    // box with the round number.
                    log.Error(ex);
                    InvokeTestLog(string.Format("{0}: {1}", nEraseLoop, ex.Message));
                }

                IspAction.UiObj.InvokeUpdateHistory("Testing end");

            }


        }


        /// <summary>
        /// Each round pulses AC ON, resets over UART and pulses PSIN, each followed by a wait. It
        /// then switches to SPI, dumps and verifies the image, and erases the fixed range. Finally
        /// it reads the range back, requires every byte to read 0xFF, pulses AC OFF and waits 3 s.
        /// UART reset and SPI are retried until they succeed.
        /// </summary>
        private void Testing_Erase()
        {
            // 0x38000 + 0x8000 = 0x40000, so the erased and checked range ends exactly at the end
            // of the read buffer.
            int nOffset = 0x38000;
            int nSize = 0x8000;
            int nEraseLoop = 0;
            string strTxt = "";

            IspAction.transportObj = dev;
            IspAction.UiObj.InvokeUpdateHistory("Testing start");
            IspAction.chipSel = CfgIsp.Load().ChipSel;

            //inital

            //代入之檔案
            Stream rStreamDataWrite = File.Open(strFileNameTest, FileMode.Open, FileAccess.Read, FileShare.Read);
            int nFileSize = (int)rStreamDataWrite.Length;
            IspAction.sDataWrite = new byte[nFileSize];
            if (nFileSize != rStreamDataWrite.Read(IspAction.sDataWrite, 0, nFileSize))
            {
                rStreamDataWrite.Close();
            }
            else
            {
                rStreamDataWrite.Close();


                IspAction.sDataReadAsFlashSize = new byte[0x40000];

                dev.Initial();
                dev.gpioOp.Initiate();

                dev.gpioOp.bGpoCfg = 0x03;


                try
                {
                    while ((int)numUD.Value > nEraseLoop)
                    {
                        FMain.InvokeClearHistory();

                        nEraseLoop += 1;

                        Array.Clear(IspAction.sDataReadAsFlashSize, 0, IspAction.sDataReadAsFlashSize.Length);

                        log.DebugFormat("--------------------------------------------------------------- Test: {0}", nEraseLoop);
                        IspAction.UiObj.InvokeUpdateHistory(string.Format("--------------------------------------------------------------- Test: {0}", nEraseLoop));

                        // [AC ON] --->
                        log.DebugFormat("[AC ON]");
                        if (dev.Gpio_LowPulse(0, 500) == false)
                        {
                            log.DebugFormat("AC ON failed.");
                            IspAction.UiObj.InvokeUpdateHistory("AC ON failed.");
                            InvokeTestLog(string.Format("{0}: AC ON failed.", nEraseLoop));
                        }

                        // [wait for fw init]
                        log.DebugFormat("[Wait For FW Init]");
                        Thread.Sleep(1000);//Sleep one sec

                        // [Uart Reset]
                        do
                        {
                            log.DebugFormat("[UART RESET]");
                            if (dev.ExecuteDebugPortCmd(DeviceDbg.DbgPortCmd_6683_UartReset))
                                break;
                            log.DebugFormat("DbgPortCmd_6683_UartReset failed.");
                            IspAction.UiObj.InvokeUpdateHistory("DbgPortCmd_6683_UartReset failed.");
                            InvokeTestLog(string.Format("{0}: DbgPortCmd_6683_UartReset failed.", nEraseLoop));
                        } while (true);


                        // [wait for fw init]
                        log.DebugFormat("[Wait For FW Init]");
                        Thread.Sleep(1000);//Sleep one sec

                        // [PSIN] --->
                        log.DebugFormat("[PSIN]");
                        if (dev.Gpio_LowPulse(1, 500) == false)
                        {
                            log.DebugFormat("PSIN failed.");
                            IspAction.UiObj.InvokeUpdateHistory("PSIN failed.");
                            InvokeTestLog(string.Format("{0}: PSIN failed.", nEraseLoop));
                        }

                        // [wait for S0]
                        log.DebugFormat("[Wait For S0]");
                        // Three seconds after PSIN before the SPI switch and the dump.
                        Thread.Sleep(3000);

                        // [SPI]
                        do
                        {
                            log.DebugFormat("[SPI]");
                            if (dev.ExecuteDebugPortCmd(DeviceDbg.DbgPortCmd_6683_Spi))
                                break;
                            log.DebugFormat("DbgPortCmd_6683_Spi failed.");
                            IspAction.UiObj.InvokeUpdateHistory("DbgPortCmd_6683_Spi failed.");
                            InvokeTestLog(string.Format("{0}: DbgPortCmd_6683_Spi failed.", nEraseLoop));
                        } while (true);

                        //[48] Read flash
                        log.DebugFormat("[Dump Code]");
                        IspAction.instance.gOperOffset = 0;
                        IspAction.instance.gOperSize = nFileSize;
                        IspAction.instance.ReadData();

                        //[50] Verify data
                        log.DebugFormat("[Compare Code]");
                        if (true != IspAction.instance.VerifyData())
                        {
                            strTxt = MideroConverter.ToHexString(IspAction.sDataReadAsFlashSize, 0, nFileSize);
                            log.DebugFormat("Compare failed. {0}", strTxt);
                            IspAction.UiObj.InvokeUpdateHistory("Compare Code failed.");
                            // As in Testing_PowerCycle, stopping here skips this round's AC OFF.
                            break;
                        }

                        log.DebugFormat("[Erase]");
                        IspAction.instance.gEraseOffset = nOffset;
                        IspAction.instance.gEraseSize = nSize;
                        // Erase uses gEraseOffset and gEraseSize, while reads use gOperOffset and
                        // gOperSize; each pair is set right before its call.
                        IspAction.instance.Erase();


                        //檢查少sector
                        log.DebugFormat("[Check Erase]");
                        IspAction.instance.gOperOffset = nOffset;
                        IspAction.instance.gOperSize = nSize;
                        IspAction.instance.ReadData();
                        // Only the first 64 bytes of the read-back go to the debug log; the loop
                        // below checks all 0x8000.
                        strTxt = MideroConverter.ToHexString(IspAction.sDataReadAsFlashSize, nOffset, 64);
                        log.DebugFormat("ReadData. {0}", strTxt);

                        bool bEraseFailed = false;
                        // Scans 0x38000 through 0x3FFFF and stops at the first byte that is not
                        // 0xFF.
                        for (int i = nOffset; i < (nOffset + nSize); i++)
                        {
                            if (IspAction.sDataReadAsFlashSize[i] != 0xFF)
                            {
                                log.DebugFormat("Check Erase failed.");
                                IspAction.UiObj.InvokeUpdateHistory("Check Erase failed.");

                                bEraseFailed = true;
                                break;
                            }
                        }
                        // The break inside the scan left only that loop, so this break ends the
                        // rounds.
                        if (bEraseFailed)
                            break;
                        

                        // [AC OFF]
                        log.DebugFormat("[AC OFF]");
                        if (dev.Gpio_LowPulse(0, 500) == false)
                        {
                            log.DebugFormat("AC OFF failed.");
                            IspAction.UiObj.InvokeUpdateHistory("AC OFF failed.");
                            InvokeTestLog(string.Format("{0}: AC OFF failed.", nEraseLoop));
                        }

                        // Fixed wait before the next AC ON. This test does not poll for power loss
                        // the way Testing_PowerCycle does.
                        Thread.Sleep(3000);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    InvokeTestLog(string.Format("{0}: {1}", nEraseLoop, ex.Message));
                }

                IspAction.UiObj.InvokeUpdateHistory("Testing end");

            }


        }


        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes any designer components and then lets the base dispose the control and its
        /// children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, lays out and wires every control, and the constructor calls it before touching
        /// any of them. LPC, Program, User Mode and Test1 start checked, and the Test group starts
        /// hidden. numUD allows 0 to 1000000 rounds starting at 1, and each status box lists "0"
        /// then "1", so the index equals the bit value.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IspCtrl));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsCboBoxChip = new System.Windows.Forms.ToolStripComboBox();
            this.tsCboBoxFlash = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLab_DebugPort = new System.Windows.Forms.ToolStripLabel();
            this.tsBtnKB = new System.Windows.Forms.ToolStripButton();
            this.tsBtnKBReset = new System.Windows.Forms.ToolStripButton();
            this.tsBtnSPI = new System.Windows.Forms.ToolStripButton();
            this.tsBtnJTAG = new System.Windows.Forms.ToolStripButton();
            this.tsBtnUart = new System.Windows.Forms.ToolStripButton();
            this.tsBtnUartReset = new System.Windows.Forms.ToolStripButton();
            this.tsBtnSpiSwitch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnConfig = new System.Windows.Forms.ToolStripButton();
            this.tsBtnImageMerge = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLab_DbgDev = new System.Windows.Forms.ToolStripLabel();
            this.btnExec = new System.Windows.Forms.Button();
            this.grpBoxType = new System.Windows.Forms.GroupBox();
            this.cboBox_UserDefineSize = new System.Windows.Forms.ComboBox();
            this.chkBox_IspSignaturePro = new System.Windows.Forms.CheckBox();
            this.chkBox_DupUserMode = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numEditDataSize = new renraZo.Util.NumEdit();
            this.numEditDataOffset = new renraZo.Util.NumEdit();
            this.rdoBtnFull = new System.Windows.Forms.RadioButton();
            this.cboPartialData = new System.Windows.Forms.ComboBox();
            this.rdoBtnPartialData = new System.Windows.Forms.RadioButton();
            this.rdoBtnUserMode = new System.Windows.Forms.RadioButton();
            this.rdoBtnIsp = new System.Windows.Forms.RadioButton();
            this.cboLocation = new System.Windows.Forms.ComboBox();
            this.grpBoxSize = new System.Windows.Forms.GroupBox();
            this.cboCodeOffset = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboIspSize = new System.Windows.Forms.ComboBox();
            this.cboCodeSize = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labCodeSize = new System.Windows.Forms.Label();
            this.rdoBtnDump = new System.Windows.Forms.RadioButton();
            this.rdoBtnProgram = new System.Windows.Forms.RadioButton();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.labTestEn = new System.Windows.Forms.Label();
            this.labInfo0 = new System.Windows.Forms.Label();
            this.grpBoxAction = new System.Windows.Forms.GroupBox();
            this.rdoBtnDumpRomCode = new System.Windows.Forms.RadioButton();
            this.grpBoxInterface = new System.Windows.Forms.GroupBox();
            this.btnGetFwInfo = new System.Windows.Forms.Button();
            this.cboBoxIspEndType = new System.Windows.Forms.ComboBox();
            this.rdoBtnLpc = new System.Windows.Forms.RadioButton();
            this.btnChipErase = new System.Windows.Forms.Button();
            this.rdoBtnDebugPort = new System.Windows.Forms.RadioButton();
            this.btnGetFlashInfo = new System.Windows.Forms.Button();
            this.grpBoxStatusRegister = new System.Windows.Forms.GroupBox();
            this.cboBox_Sts0 = new System.Windows.Forms.ComboBox();
            this.cboBox_Sts1 = new System.Windows.Forms.ComboBox();
            this.cboBox_Sts2 = new System.Windows.Forms.ComboBox();
            this.cboBox_Sts3 = new System.Windows.Forms.ComboBox();
            this.cboBox_Sts4 = new System.Windows.Forms.ComboBox();
            this.cboBox_Sts5 = new System.Windows.Forms.ComboBox();
            this.cboBox_Sts6 = new System.Windows.Forms.ComboBox();
            this.cboBox_Sts7 = new System.Windows.Forms.ComboBox();
            this.lab_Status = new System.Windows.Forms.Label();
            this.chkBox_StatusRegInitial = new System.Windows.Forms.CheckBox();
            this.btnReadStatus = new System.Windows.Forms.Button();
            this.btnWriteStatus = new System.Windows.Forms.Button();
            this.chkBox_StatusRegFinal = new System.Windows.Forms.CheckBox();
            this.labStatusReg = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labFlashInfo = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labFwInfo = new System.Windows.Forms.Label();
            this.lab_lastExec = new System.Windows.Forms.Label();
            this.btnTestStart = new System.Windows.Forms.Button();
            this.btnTestStop = new System.Windows.Forms.Button();
            this.numUD = new System.Windows.Forms.NumericUpDown();
            this.richTxtBox_Test = new System.Windows.Forms.RichTextBox();
            this.grpBoxTest = new System.Windows.Forms.GroupBox();
            this.rdoBtn_T2 = new System.Windows.Forms.RadioButton();
            this.rdoBtn_T1 = new System.Windows.Forms.RadioButton();
            this.toolStrip.SuspendLayout();
            this.grpBoxType.SuspendLayout();
            this.grpBoxSize.SuspendLayout();
            this.grpBoxAction.SuspendLayout();
            this.grpBoxInterface.SuspendLayout();
            this.grpBoxStatusRegister.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD)).BeginInit();
            this.grpBoxTest.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCboBoxChip,
            this.tsCboBoxFlash,
            this.toolStripSeparator4,
            this.tsLab_DebugPort,
            this.tsBtnKB,
            this.tsBtnKBReset,
            this.tsBtnSPI,
            this.tsBtnJTAG,
            this.tsBtnUart,
            this.tsBtnUartReset,
            this.tsBtnSpiSwitch,
            this.toolStripSeparator1,
            this.tsBtnConfig,
            this.tsBtnImageMerge,
            this.toolStripSeparator2,
            this.tsLab_DbgDev});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(3, 0, 1, 0);
            this.toolStrip.Size = new System.Drawing.Size(1189, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // tsCboBoxChip
            // 
            this.tsCboBoxChip.BackColor = System.Drawing.SystemColors.Window;
            this.tsCboBoxChip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsCboBoxChip.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tsCboBoxChip.Name = "tsCboBoxChip";
            this.tsCboBoxChip.Size = new System.Drawing.Size(75, 25);
            this.tsCboBoxChip.SelectedIndexChanged += new System.EventHandler(this.tsCboBoxChip_SelectedIndexChanged);
            // 
            // tsCboBoxFlash
            // 
            this.tsCboBoxFlash.AutoSize = false;
            this.tsCboBoxFlash.BackColor = System.Drawing.SystemColors.Window;
            this.tsCboBoxFlash.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsCboBoxFlash.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tsCboBoxFlash.Name = "tsCboBoxFlash";
            this.tsCboBoxFlash.Size = new System.Drawing.Size(62, 23);
            this.tsCboBoxFlash.SelectedIndexChanged += new System.EventHandler(this.tsCboBoxFlash_SelectedIndexChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsLab_DebugPort
            // 
            this.tsLab_DebugPort.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsLab_DebugPort.Name = "tsLab_DebugPort";
            this.tsLab_DebugPort.Size = new System.Drawing.Size(72, 22);
            this.tsLab_DebugPort.Text = "DebugPort -";
            // 
            // tsBtnKB
            // 
            this.tsBtnKB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnKB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnKB.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnKB.Image")));
            this.tsBtnKB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnKB.Name = "tsBtnKB";
            this.tsBtnKB.Size = new System.Drawing.Size(29, 22);
            this.tsBtnKB.Text = "KM";
            this.tsBtnKB.Click += new System.EventHandler(this.tsBtnKB_Click);
            // 
            // tsBtnKBReset
            // 
            this.tsBtnKBReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnKBReset.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnKBReset.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnKBReset.Image")));
            this.tsBtnKBReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnKBReset.Name = "tsBtnKBReset";
            this.tsBtnKBReset.Size = new System.Drawing.Size(62, 22);
            this.tsBtnKBReset.Text = "KM/Reset";
            this.tsBtnKBReset.Click += new System.EventHandler(this.tsBtnKBReset_Click);
            // 
            // tsBtnSPI
            // 
            this.tsBtnSPI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnSPI.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnSPI.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnSPI.Image")));
            this.tsBtnSPI.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnSPI.Name = "tsBtnSPI";
            this.tsBtnSPI.Size = new System.Drawing.Size(27, 22);
            this.tsBtnSPI.Text = "SPI";
            this.tsBtnSPI.Click += new System.EventHandler(this.tsBtnSPI_Click);
            // 
            // tsBtnJTAG
            // 
            this.tsBtnJTAG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnJTAG.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnJTAG.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnJTAG.Image")));
            this.tsBtnJTAG.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnJTAG.Name = "tsBtnJTAG";
            this.tsBtnJTAG.Size = new System.Drawing.Size(38, 22);
            this.tsBtnJTAG.Text = "JTAG";
            this.tsBtnJTAG.Click += new System.EventHandler(this.tsBtnJTAG_Click);
            // 
            // tsBtnUart
            // 
            this.tsBtnUart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnUart.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnUart.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnUart.Image")));
            this.tsBtnUart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnUart.Name = "tsBtnUart";
            this.tsBtnUart.Size = new System.Drawing.Size(33, 22);
            this.tsBtnUart.Text = "Uart";
            this.tsBtnUart.Click += new System.EventHandler(this.tsBtnUart_Click);
            // 
            // tsBtnUartReset
            // 
            this.tsBtnUartReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnUartReset.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnUartReset.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnUartReset.Image")));
            this.tsBtnUartReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnUartReset.Name = "tsBtnUartReset";
            this.tsBtnUartReset.Size = new System.Drawing.Size(66, 22);
            this.tsBtnUartReset.Text = "Uart/Reset";
            this.tsBtnUartReset.Click += new System.EventHandler(this.tsBtnUartReset_Click);
            // 
            // tsBtnSpiSwitch
            // 
            this.tsBtnSpiSwitch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnSpiSwitch.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnSpiSwitch.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnSpiSwitch.Image")));
            this.tsBtnSpiSwitch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnSpiSwitch.Name = "tsBtnSpiSwitch";
            this.tsBtnSpiSwitch.Size = new System.Drawing.Size(65, 22);
            this.tsBtnSpiSwitch.Text = "SPI Switch";
            this.tsBtnSpiSwitch.Click += new System.EventHandler(this.tsBtnSpiSwitch_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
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
            // tsBtnImageMerge
            // 
            this.tsBtnImageMerge.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnImageMerge.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnImageMerge.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnImageMerge.Image")));
            this.tsBtnImageMerge.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnImageMerge.Name = "tsBtnImageMerge";
            this.tsBtnImageMerge.Size = new System.Drawing.Size(78, 22);
            this.tsBtnImageMerge.Text = "ImageMerge";
            this.tsBtnImageMerge.Click += new System.EventHandler(this.tsBtnImageMerge_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsLab_DbgDev
            // 
            this.tsLab_DbgDev.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsLab_DbgDev.Name = "tsLab_DbgDev";
            this.tsLab_DbgDev.Size = new System.Drawing.Size(68, 22);
            this.tsLab_DbgDev.Text = "DBG Device";
            // 
            // btnExec
            // 
            this.btnExec.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnExec.Location = new System.Drawing.Point(653, 409);
            this.btnExec.Name = "btnExec";
            this.btnExec.Size = new System.Drawing.Size(70, 23);
            this.btnExec.TabIndex = 16;
            this.btnExec.Text = "Execute";
            this.btnExec.UseVisualStyleBackColor = true;
            this.btnExec.Click += new System.EventHandler(this.btnExec_Click);
            // 
            // grpBoxType
            // 
            this.grpBoxType.Controls.Add(this.cboBox_UserDefineSize);
            this.grpBoxType.Controls.Add(this.chkBox_IspSignaturePro);
            this.grpBoxType.Controls.Add(this.chkBox_DupUserMode);
            this.grpBoxType.Controls.Add(this.label5);
            this.grpBoxType.Controls.Add(this.label4);
            this.grpBoxType.Controls.Add(this.label3);
            this.grpBoxType.Controls.Add(this.numEditDataSize);
            this.grpBoxType.Controls.Add(this.numEditDataOffset);
            this.grpBoxType.Controls.Add(this.rdoBtnFull);
            this.grpBoxType.Controls.Add(this.cboPartialData);
            this.grpBoxType.Controls.Add(this.rdoBtnPartialData);
            this.grpBoxType.Controls.Add(this.rdoBtnUserMode);
            this.grpBoxType.Controls.Add(this.rdoBtnIsp);
            this.grpBoxType.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.grpBoxType.Location = new System.Drawing.Point(9, 262);
            this.grpBoxType.Name = "grpBoxType";
            this.grpBoxType.Size = new System.Drawing.Size(714, 142);
            this.grpBoxType.TabIndex = 18;
            this.grpBoxType.TabStop = false;
            this.grpBoxType.Text = "Image Type";
            // 
            // cboBox_UserDefineSize
            // 
            this.cboBox_UserDefineSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBox_UserDefineSize.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBox_UserDefineSize.FormattingEnabled = true;
            this.cboBox_UserDefineSize.Location = new System.Drawing.Point(543, 111);
            this.cboBox_UserDefineSize.Name = "cboBox_UserDefineSize";
            this.cboBox_UserDefineSize.Size = new System.Drawing.Size(52, 23);
            this.cboBox_UserDefineSize.TabIndex = 32;
            this.cboBox_UserDefineSize.SelectedIndexChanged += new System.EventHandler(this.cboBox_UserDefineSize_SelectedIndexChanged);
            // 
            // chkBox_IspSignaturePro
            // 
            this.chkBox_IspSignaturePro.AutoSize = true;
            this.chkBox_IspSignaturePro.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chkBox_IspSignaturePro.Location = new System.Drawing.Point(212, 88);
            this.chkBox_IspSignaturePro.Name = "chkBox_IspSignaturePro";
            this.chkBox_IspSignaturePro.Size = new System.Drawing.Size(138, 19);
            this.chkBox_IspSignaturePro.TabIndex = 31;
            this.chkBox_IspSignaturePro.Text = "ISP Signature Process";
            this.chkBox_IspSignaturePro.UseVisualStyleBackColor = true;
            this.chkBox_IspSignaturePro.CheckedChanged += new System.EventHandler(this.chkBox_IspSignaturePro_CheckedChanged);
            // 
            // chkBox_DupUserMode
            // 
            this.chkBox_DupUserMode.AutoSize = true;
            this.chkBox_DupUserMode.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chkBox_DupUserMode.Location = new System.Drawing.Point(24, 88);
            this.chkBox_DupUserMode.Name = "chkBox_DupUserMode";
            this.chkBox_DupUserMode.Size = new System.Drawing.Size(182, 19);
            this.chkBox_DupUserMode.TabIndex = 30;
            this.chkBox_DupUserMode.Text = "Duplicate \"User Mode Image\"";
            this.chkBox_DupUserMode.UseVisualStyleBackColor = true;
            this.chkBox_DupUserMode.CheckedChanged += new System.EventHandler(this.chkBox_DupUserMode_CheckedChanged);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label5.ForeColor = System.Drawing.Color.DarkRed;
            this.label5.Location = new System.Drawing.Point(441, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(251, 49);
            this.label5.TabIndex = 15;
            this.label5.Text = "If the specified size is greater than the input file size, the data is padded with 0xFF.\r\n";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label4.Location = new System.Drawing.Point(437, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(27, 15);
            this.label4.TabIndex = 14;
            this.label4.Text = "Size";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label3.Location = new System.Drawing.Point(318, 115);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 15);
            this.label3.TabIndex = 13;
            this.label3.Text = "Offset";
            // 
            // numEditDataSize
            // 
            this.numEditDataSize.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.numEditDataSize.Location = new System.Drawing.Point(466, 111);
            this.numEditDataSize.MaxLength = 8;
            this.numEditDataSize.Name = "numEditDataSize";
            this.numEditDataSize.Size = new System.Drawing.Size(75, 23);
            this.numEditDataSize.TabIndex = 12;
            this.numEditDataSize.Text = "0";
            this.numEditDataSize.TextChanged += new System.EventHandler(this.numEditDataSize_TextChanged);
            // 
            // numEditDataOffset
            // 
            this.numEditDataOffset.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.numEditDataOffset.Location = new System.Drawing.Point(359, 111);
            this.numEditDataOffset.MaxLength = 8;
            this.numEditDataOffset.Name = "numEditDataOffset";
            this.numEditDataOffset.Size = new System.Drawing.Size(75, 23);
            this.numEditDataOffset.TabIndex = 11;
            this.numEditDataOffset.Text = "0";
            this.numEditDataOffset.TextChanged += new System.EventHandler(this.numEditDataOffset_TextChanged);
            // 
            // rdoBtnFull
            // 
            this.rdoBtnFull.AutoSize = true;
            this.rdoBtnFull.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnFull.Location = new System.Drawing.Point(6, 18);
            this.rdoBtnFull.Name = "rdoBtnFull";
            this.rdoBtnFull.Size = new System.Drawing.Size(80, 19);
            this.rdoBtnFull.TabIndex = 10;
            this.rdoBtnFull.TabStop = true;
            this.rdoBtnFull.Text = "Full Image";
            this.rdoBtnFull.UseVisualStyleBackColor = true;
            this.rdoBtnFull.CheckedChanged += new System.EventHandler(this.rdoBtnFull_CheckedChanged);
            // 
            // cboPartialData
            // 
            this.cboPartialData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPartialData.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboPartialData.FormattingEnabled = true;
            this.cboPartialData.Location = new System.Drawing.Point(55, 111);
            this.cboPartialData.Name = "cboPartialData";
            this.cboPartialData.Size = new System.Drawing.Size(259, 23);
            this.cboPartialData.TabIndex = 9;
            this.cboPartialData.SelectedIndexChanged += new System.EventHandler(this.cboPartialData_SelectedIndexChanged);
            // 
            // rdoBtnPartialData
            // 
            this.rdoBtnPartialData.AutoSize = true;
            this.rdoBtnPartialData.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnPartialData.Location = new System.Drawing.Point(6, 112);
            this.rdoBtnPartialData.Name = "rdoBtnPartialData";
            this.rdoBtnPartialData.Size = new System.Drawing.Size(49, 19);
            this.rdoBtnPartialData.TabIndex = 6;
            this.rdoBtnPartialData.TabStop = true;
            this.rdoBtnPartialData.Text = "Data";
            this.rdoBtnPartialData.UseVisualStyleBackColor = true;
            this.rdoBtnPartialData.CheckedChanged += new System.EventHandler(this.rdoBtnPartialData_CheckedChanged);
            // 
            // rdoBtnUserMode
            // 
            this.rdoBtnUserMode.AutoSize = true;
            this.rdoBtnUserMode.Checked = true;
            this.rdoBtnUserMode.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnUserMode.Location = new System.Drawing.Point(6, 66);
            this.rdoBtnUserMode.Name = "rdoBtnUserMode";
            this.rdoBtnUserMode.Size = new System.Drawing.Size(118, 19);
            this.rdoBtnUserMode.TabIndex = 5;
            this.rdoBtnUserMode.TabStop = true;
            this.rdoBtnUserMode.Text = "User Mode Image";
            this.rdoBtnUserMode.UseVisualStyleBackColor = true;
            this.rdoBtnUserMode.CheckedChanged += new System.EventHandler(this.rdoBtnUserMode_CheckedChanged);
            // 
            // rdoBtnIsp
            // 
            this.rdoBtnIsp.AutoSize = true;
            this.rdoBtnIsp.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnIsp.Location = new System.Drawing.Point(6, 42);
            this.rdoBtnIsp.Name = "rdoBtnIsp";
            this.rdoBtnIsp.Size = new System.Drawing.Size(77, 19);
            this.rdoBtnIsp.TabIndex = 4;
            this.rdoBtnIsp.TabStop = true;
            this.rdoBtnIsp.Text = "ISP Image";
            this.rdoBtnIsp.UseVisualStyleBackColor = true;
            this.rdoBtnIsp.CheckedChanged += new System.EventHandler(this.rdoBtnIsp_CheckedChanged);
            // 
            // cboLocation
            // 
            this.cboLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLocation.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboLocation.FormattingEnabled = true;
            this.cboLocation.Location = new System.Drawing.Point(61, 409);
            this.cboLocation.Name = "cboLocation";
            this.cboLocation.Size = new System.Drawing.Size(565, 23);
            this.cboLocation.TabIndex = 14;
            // 
            // grpBoxSize
            // 
            this.grpBoxSize.Controls.Add(this.cboCodeOffset);
            this.grpBoxSize.Controls.Add(this.label7);
            this.grpBoxSize.Controls.Add(this.cboIspSize);
            this.grpBoxSize.Controls.Add(this.cboCodeSize);
            this.grpBoxSize.Controls.Add(this.label1);
            this.grpBoxSize.Controls.Add(this.labCodeSize);
            this.grpBoxSize.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.grpBoxSize.Location = new System.Drawing.Point(9, 210);
            this.grpBoxSize.Name = "grpBoxSize";
            this.grpBoxSize.Size = new System.Drawing.Size(714, 50);
            this.grpBoxSize.TabIndex = 17;
            this.grpBoxSize.TabStop = false;
            this.grpBoxSize.Text = "Firmware Image Info";
            // 
            // cboCodeOffset
            // 
            this.cboCodeOffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCodeOffset.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboCodeOffset.FormattingEnabled = true;
            this.cboCodeOffset.Location = new System.Drawing.Point(47, 20);
            this.cboCodeOffset.Name = "cboCodeOffset";
            this.cboCodeOffset.Size = new System.Drawing.Size(70, 23);
            this.cboCodeOffset.TabIndex = 13;
            this.cboCodeOffset.SelectedIndexChanged += new System.EventHandler(this.cboCodeOffset_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label7.Location = new System.Drawing.Point(6, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(39, 15);
            this.label7.TabIndex = 12;
            this.label7.Text = "Offset";
            // 
            // cboIspSize
            // 
            this.cboIspSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIspSize.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboIspSize.FormattingEnabled = true;
            this.cboIspSize.Location = new System.Drawing.Point(255, 20);
            this.cboIspSize.Name = "cboIspSize";
            this.cboIspSize.Size = new System.Drawing.Size(70, 23);
            this.cboIspSize.TabIndex = 11;
            this.cboIspSize.SelectedIndexChanged += new System.EventHandler(this.cboIspSize_SelectedIndexChanged);
            // 
            // cboCodeSize
            // 
            this.cboCodeSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCodeSize.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboCodeSize.FormattingEnabled = true;
            this.cboCodeSize.Location = new System.Drawing.Point(157, 20);
            this.cboCodeSize.Name = "cboCodeSize";
            this.cboCodeSize.Size = new System.Drawing.Size(70, 23);
            this.cboCodeSize.TabIndex = 10;
            this.cboCodeSize.SelectedIndexChanged += new System.EventHandler(this.cboCodeSize_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label1.Location = new System.Drawing.Point(231, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 15);
            this.label1.TabIndex = 7;
            this.label1.Text = "ISP";
            // 
            // labCodeSize
            // 
            this.labCodeSize.AutoSize = true;
            this.labCodeSize.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labCodeSize.Location = new System.Drawing.Point(121, 25);
            this.labCodeSize.Name = "labCodeSize";
            this.labCodeSize.Size = new System.Drawing.Size(34, 15);
            this.labCodeSize.TabIndex = 6;
            this.labCodeSize.Text = "Total";
            // 
            // rdoBtnDump
            // 
            this.rdoBtnDump.AutoSize = true;
            this.rdoBtnDump.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnDump.Location = new System.Drawing.Point(83, 17);
            this.rdoBtnDump.Name = "rdoBtnDump";
            this.rdoBtnDump.Size = new System.Drawing.Size(58, 19);
            this.rdoBtnDump.TabIndex = 5;
            this.rdoBtnDump.TabStop = true;
            this.rdoBtnDump.Text = "Dump";
            this.rdoBtnDump.UseVisualStyleBackColor = true;
            this.rdoBtnDump.CheckedChanged += new System.EventHandler(this.rdoBtnDump_CheckedChanged);
            // 
            // rdoBtnProgram
            // 
            this.rdoBtnProgram.AutoSize = true;
            this.rdoBtnProgram.Checked = true;
            this.rdoBtnProgram.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnProgram.Location = new System.Drawing.Point(6, 17);
            this.rdoBtnProgram.Name = "rdoBtnProgram";
            this.rdoBtnProgram.Size = new System.Drawing.Size(71, 19);
            this.rdoBtnProgram.TabIndex = 4;
            this.rdoBtnProgram.TabStop = true;
            this.rdoBtnProgram.Text = "Program";
            this.rdoBtnProgram.UseVisualStyleBackColor = true;
            this.rdoBtnProgram.CheckedChanged += new System.EventHandler(this.rdoBtnProgram_CheckedChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnBrowse.Location = new System.Drawing.Point(627, 409);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(26, 23);
            this.btnBrowse.TabIndex = 15;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // labTestEn
            // 
            this.labTestEn.AutoSize = true;
            this.labTestEn.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labTestEn.Location = new System.Drawing.Point(5, 412);
            this.labTestEn.Name = "labTestEn";
            this.labTestEn.Size = new System.Drawing.Size(53, 15);
            this.labTestEn.TabIndex = 13;
            this.labTestEn.Text = "Location";
            this.labTestEn.Click += new System.EventHandler(this.labTestEn_Click);
            // 
            // labInfo0
            // 
            this.labInfo0.AutoSize = true;
            this.labInfo0.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labInfo0.Location = new System.Drawing.Point(10, 29);
            this.labInfo0.Name = "labInfo0";
            this.labInfo0.Size = new System.Drawing.Size(63, 15);
            this.labInfo0.TabIndex = 19;
            this.labInfo0.Text = "Flash Info-";
            // 
            // grpBoxAction
            // 
            this.grpBoxAction.Controls.Add(this.rdoBtnDumpRomCode);
            this.grpBoxAction.Controls.Add(this.rdoBtnProgram);
            this.grpBoxAction.Controls.Add(this.rdoBtnDump);
            this.grpBoxAction.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.grpBoxAction.Location = new System.Drawing.Point(9, 166);
            this.grpBoxAction.Name = "grpBoxAction";
            this.grpBoxAction.Size = new System.Drawing.Size(332, 43);
            this.grpBoxAction.TabIndex = 20;
            this.grpBoxAction.TabStop = false;
            this.grpBoxAction.Text = "Program/Dump";
            // 
            // rdoBtnDumpRomCode
            // 
            this.rdoBtnDumpRomCode.AutoSize = true;
            this.rdoBtnDumpRomCode.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnDumpRomCode.Location = new System.Drawing.Point(147, 17);
            this.rdoBtnDumpRomCode.Name = "rdoBtnDumpRomCode";
            this.rdoBtnDumpRomCode.Size = new System.Drawing.Size(119, 19);
            this.rdoBtnDumpRomCode.TabIndex = 6;
            this.rdoBtnDumpRomCode.TabStop = true;
            this.rdoBtnDumpRomCode.Text = "Dump ROM Code";
            this.rdoBtnDumpRomCode.UseVisualStyleBackColor = true;
            this.rdoBtnDumpRomCode.CheckedChanged += new System.EventHandler(this.rdoBtnDumpRomCode_CheckedChanged);
            // 
            // grpBoxInterface
            // 
            this.grpBoxInterface.Controls.Add(this.btnGetFwInfo);
            this.grpBoxInterface.Controls.Add(this.cboBoxIspEndType);
            this.grpBoxInterface.Controls.Add(this.rdoBtnLpc);
            this.grpBoxInterface.Controls.Add(this.btnChipErase);
            this.grpBoxInterface.Controls.Add(this.rdoBtnDebugPort);
            this.grpBoxInterface.Controls.Add(this.btnGetFlashInfo);
            this.grpBoxInterface.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.grpBoxInterface.Location = new System.Drawing.Point(9, 66);
            this.grpBoxInterface.Name = "grpBoxInterface";
            this.grpBoxInterface.Size = new System.Drawing.Size(332, 99);
            this.grpBoxInterface.TabIndex = 22;
            this.grpBoxInterface.TabStop = false;
            this.grpBoxInterface.Text = "Interface";
            // 
            // btnGetFwInfo
            // 
            this.btnGetFwInfo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnGetFwInfo.Location = new System.Drawing.Point(184, 68);
            this.btnGetFwInfo.Name = "btnGetFwInfo";
            this.btnGetFwInfo.Size = new System.Drawing.Size(119, 23);
            this.btnGetFwInfo.TabIndex = 28;
            this.btnGetFwInfo.Text = "Get Firmware Info";
            this.btnGetFwInfo.UseVisualStyleBackColor = true;
            this.btnGetFwInfo.Click += new System.EventHandler(this.btnGetFwInfo_Click);
            // 
            // cboBoxIspEndType
            // 
            this.cboBoxIspEndType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxIspEndType.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBoxIspEndType.FormattingEnabled = true;
            this.cboBoxIspEndType.Location = new System.Drawing.Point(58, 15);
            this.cboBoxIspEndType.Name = "cboBoxIspEndType";
            this.cboBoxIspEndType.Size = new System.Drawing.Size(165, 23);
            this.cboBoxIspEndType.TabIndex = 27;
            this.cboBoxIspEndType.SelectedIndexChanged += new System.EventHandler(this.cboBoxIspEndType_SelectedIndexChanged);
            // 
            // rdoBtnLpc
            // 
            this.rdoBtnLpc.AutoSize = true;
            this.rdoBtnLpc.Checked = true;
            this.rdoBtnLpc.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnLpc.Location = new System.Drawing.Point(6, 18);
            this.rdoBtnLpc.Name = "rdoBtnLpc";
            this.rdoBtnLpc.Size = new System.Drawing.Size(46, 19);
            this.rdoBtnLpc.TabIndex = 4;
            this.rdoBtnLpc.TabStop = true;
            this.rdoBtnLpc.Text = "LPC";
            this.rdoBtnLpc.UseVisualStyleBackColor = true;
            this.rdoBtnLpc.CheckedChanged += new System.EventHandler(this.rdoBtnLpc_CheckedChanged);
            // 
            // btnChipErase
            // 
            this.btnChipErase.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnChipErase.Location = new System.Drawing.Point(101, 68);
            this.btnChipErase.Name = "btnChipErase";
            this.btnChipErase.Size = new System.Drawing.Size(81, 23);
            this.btnChipErase.TabIndex = 25;
            this.btnChipErase.Text = "Chip Erase";
            this.btnChipErase.UseVisualStyleBackColor = true;
            this.btnChipErase.Click += new System.EventHandler(this.btnChipErase_Click);
            // 
            // rdoBtnDebugPort
            // 
            this.rdoBtnDebugPort.AutoSize = true;
            this.rdoBtnDebugPort.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoBtnDebugPort.Location = new System.Drawing.Point(6, 43);
            this.rdoBtnDebugPort.Name = "rdoBtnDebugPort";
            this.rdoBtnDebugPort.Size = new System.Drawing.Size(82, 19);
            this.rdoBtnDebugPort.TabIndex = 5;
            this.rdoBtnDebugPort.TabStop = true;
            this.rdoBtnDebugPort.Text = "DebugPort";
            this.rdoBtnDebugPort.UseVisualStyleBackColor = true;
            this.rdoBtnDebugPort.CheckedChanged += new System.EventHandler(this.rdoBtnDebugPort_CheckedChanged);
            // 
            // btnGetFlashInfo
            // 
            this.btnGetFlashInfo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnGetFlashInfo.Location = new System.Drawing.Point(6, 68);
            this.btnGetFlashInfo.Name = "btnGetFlashInfo";
            this.btnGetFlashInfo.Size = new System.Drawing.Size(93, 23);
            this.btnGetFlashInfo.TabIndex = 24;
            this.btnGetFlashInfo.Text = "Get Flash Info";
            this.btnGetFlashInfo.UseVisualStyleBackColor = true;
            this.btnGetFlashInfo.Click += new System.EventHandler(this.btnGetFlashInfo_Click);
            // 
            // grpBoxStatusRegister
            // 
            this.grpBoxStatusRegister.Controls.Add(this.cboBox_Sts0);
            this.grpBoxStatusRegister.Controls.Add(this.cboBox_Sts1);
            this.grpBoxStatusRegister.Controls.Add(this.cboBox_Sts2);
            this.grpBoxStatusRegister.Controls.Add(this.cboBox_Sts3);
            this.grpBoxStatusRegister.Controls.Add(this.cboBox_Sts4);
            this.grpBoxStatusRegister.Controls.Add(this.cboBox_Sts5);
            this.grpBoxStatusRegister.Controls.Add(this.cboBox_Sts6);
            this.grpBoxStatusRegister.Controls.Add(this.cboBox_Sts7);
            this.grpBoxStatusRegister.Controls.Add(this.lab_Status);
            this.grpBoxStatusRegister.Controls.Add(this.chkBox_StatusRegInitial);
            this.grpBoxStatusRegister.Controls.Add(this.btnReadStatus);
            this.grpBoxStatusRegister.Controls.Add(this.btnWriteStatus);
            this.grpBoxStatusRegister.Controls.Add(this.chkBox_StatusRegFinal);
            this.grpBoxStatusRegister.Controls.Add(this.labStatusReg);
            this.grpBoxStatusRegister.Controls.Add(this.label8);
            this.grpBoxStatusRegister.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.grpBoxStatusRegister.Location = new System.Drawing.Point(347, 66);
            this.grpBoxStatusRegister.Name = "grpBoxStatusRegister";
            this.grpBoxStatusRegister.Size = new System.Drawing.Size(376, 143);
            this.grpBoxStatusRegister.TabIndex = 29;
            this.grpBoxStatusRegister.TabStop = false;
            this.grpBoxStatusRegister.Text = "Flash Status Register";
            // 
            // cboBox_Sts0
            // 
            this.cboBox_Sts0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBox_Sts0.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBox_Sts0.FormattingEnabled = true;
            this.cboBox_Sts0.Items.AddRange(new object[] {
            "0",
            "1"});
            this.cboBox_Sts0.Location = new System.Drawing.Point(335, 85);
            this.cboBox_Sts0.Name = "cboBox_Sts0";
            this.cboBox_Sts0.Size = new System.Drawing.Size(30, 23);
            this.cboBox_Sts0.TabIndex = 57;
            this.cboBox_Sts0.SelectedIndexChanged += new System.EventHandler(this.cboBox_Sts0_SelectedIndexChanged);
            // 
            // cboBox_Sts1
            // 
            this.cboBox_Sts1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBox_Sts1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBox_Sts1.FormattingEnabled = true;
            this.cboBox_Sts1.Items.AddRange(new object[] {
            "0",
            "1"});
            this.cboBox_Sts1.Location = new System.Drawing.Point(303, 85);
            this.cboBox_Sts1.Name = "cboBox_Sts1";
            this.cboBox_Sts1.Size = new System.Drawing.Size(30, 23);
            this.cboBox_Sts1.TabIndex = 56;
            this.cboBox_Sts1.SelectedIndexChanged += new System.EventHandler(this.cboBox_Sts1_SelectedIndexChanged);
            // 
            // cboBox_Sts2
            // 
            this.cboBox_Sts2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBox_Sts2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBox_Sts2.FormattingEnabled = true;
            this.cboBox_Sts2.Items.AddRange(new object[] {
            "0",
            "1"});
            this.cboBox_Sts2.Location = new System.Drawing.Point(271, 85);
            this.cboBox_Sts2.Name = "cboBox_Sts2";
            this.cboBox_Sts2.Size = new System.Drawing.Size(30, 23);
            this.cboBox_Sts2.TabIndex = 55;
            this.cboBox_Sts2.SelectedIndexChanged += new System.EventHandler(this.cboBox_Sts2_SelectedIndexChanged);
            // 
            // cboBox_Sts3
            // 
            this.cboBox_Sts3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBox_Sts3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBox_Sts3.FormattingEnabled = true;
            this.cboBox_Sts3.Items.AddRange(new object[] {
            "0",
            "1"});
            this.cboBox_Sts3.Location = new System.Drawing.Point(239, 85);
            this.cboBox_Sts3.Name = "cboBox_Sts3";
            this.cboBox_Sts3.Size = new System.Drawing.Size(30, 23);
            this.cboBox_Sts3.TabIndex = 54;
            this.cboBox_Sts3.SelectedIndexChanged += new System.EventHandler(this.cboBox_Sts3_SelectedIndexChanged);
            // 
            // cboBox_Sts4
            // 
            this.cboBox_Sts4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBox_Sts4.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBox_Sts4.FormattingEnabled = true;
            this.cboBox_Sts4.Items.AddRange(new object[] {
            "0",
            "1"});
            this.cboBox_Sts4.Location = new System.Drawing.Point(202, 85);
            this.cboBox_Sts4.Name = "cboBox_Sts4";
            this.cboBox_Sts4.Size = new System.Drawing.Size(30, 23);
            this.cboBox_Sts4.TabIndex = 53;
            this.cboBox_Sts4.SelectedIndexChanged += new System.EventHandler(this.cboBox_Sts4_SelectedIndexChanged);
            // 
            // cboBox_Sts5
            // 
            this.cboBox_Sts5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBox_Sts5.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBox_Sts5.FormattingEnabled = true;
            this.cboBox_Sts5.Items.AddRange(new object[] {
            "0",
            "1"});
            this.cboBox_Sts5.Location = new System.Drawing.Point(170, 85);
            this.cboBox_Sts5.Name = "cboBox_Sts5";
            this.cboBox_Sts5.Size = new System.Drawing.Size(30, 23);
            this.cboBox_Sts5.TabIndex = 52;
            this.cboBox_Sts5.SelectedIndexChanged += new System.EventHandler(this.cboBox_Sts5_SelectedIndexChanged);
            // 
            // cboBox_Sts6
            // 
            this.cboBox_Sts6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBox_Sts6.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBox_Sts6.FormattingEnabled = true;
            this.cboBox_Sts6.Items.AddRange(new object[] {
            "0",
            "1"});
            this.cboBox_Sts6.Location = new System.Drawing.Point(138, 85);
            this.cboBox_Sts6.Name = "cboBox_Sts6";
            this.cboBox_Sts6.Size = new System.Drawing.Size(30, 23);
            this.cboBox_Sts6.TabIndex = 51;
            this.cboBox_Sts6.SelectedIndexChanged += new System.EventHandler(this.cboBox_Sts6_SelectedIndexChanged);
            // 
            // cboBox_Sts7
            // 
            this.cboBox_Sts7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBox_Sts7.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBox_Sts7.FormattingEnabled = true;
            this.cboBox_Sts7.Items.AddRange(new object[] {
            "0",
            "1"});
            this.cboBox_Sts7.Location = new System.Drawing.Point(106, 85);
            this.cboBox_Sts7.Name = "cboBox_Sts7";
            this.cboBox_Sts7.Size = new System.Drawing.Size(30, 23);
            this.cboBox_Sts7.TabIndex = 50;
            this.cboBox_Sts7.SelectedIndexChanged += new System.EventHandler(this.cboBox_Sts7_SelectedIndexChanged);
            // 
            // lab_Status
            // 
            this.lab_Status.AutoSize = true;
            this.lab_Status.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lab_Status.Location = new System.Drawing.Point(30, 88);
            this.lab_Status.Name = "lab_Status";
            this.lab_Status.Size = new System.Drawing.Size(73, 15);
            this.lab_Status.TabIndex = 41;
            this.lab_Status.Text = "Status bit7-0";
            // 
            // chkBox_StatusRegInitial
            // 
            this.chkBox_StatusRegInitial.AutoSize = true;
            this.chkBox_StatusRegInitial.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chkBox_StatusRegInitial.Location = new System.Drawing.Point(11, 41);
            this.chkBox_StatusRegInitial.Name = "chkBox_StatusRegInitial";
            this.chkBox_StatusRegInitial.Size = new System.Drawing.Size(312, 19);
            this.chkBox_StatusRegInitial.TabIndex = 40;
            this.chkBox_StatusRegInitial.Text = "Set Status Register=0x00 Before \"Program\" and \"Erase\"";
            this.chkBox_StatusRegInitial.UseVisualStyleBackColor = true;
            this.chkBox_StatusRegInitial.CheckedChanged += new System.EventHandler(this.chkBox_StatusRegInitial_CheckedChanged);
            // 
            // btnReadStatus
            // 
            this.btnReadStatus.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnReadStatus.Location = new System.Drawing.Point(9, 113);
            this.btnReadStatus.Name = "btnReadStatus";
            this.btnReadStatus.Size = new System.Drawing.Size(140, 23);
            this.btnReadStatus.TabIndex = 38;
            this.btnReadStatus.Text = "Read Status Register";
            this.btnReadStatus.UseVisualStyleBackColor = true;
            this.btnReadStatus.Click += new System.EventHandler(this.btnReadStatus_Click);
            // 
            // btnWriteStatus
            // 
            this.btnWriteStatus.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnWriteStatus.Location = new System.Drawing.Point(155, 113);
            this.btnWriteStatus.Name = "btnWriteStatus";
            this.btnWriteStatus.Size = new System.Drawing.Size(140, 23);
            this.btnWriteStatus.TabIndex = 37;
            this.btnWriteStatus.Text = "Write Status Register";
            this.btnWriteStatus.UseVisualStyleBackColor = true;
            this.btnWriteStatus.Click += new System.EventHandler(this.btnWriteStatus_Click);
            // 
            // chkBox_StatusRegFinal
            // 
            this.chkBox_StatusRegFinal.AutoSize = true;
            this.chkBox_StatusRegFinal.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chkBox_StatusRegFinal.Location = new System.Drawing.Point(11, 64);
            this.chkBox_StatusRegFinal.Name = "chkBox_StatusRegFinal";
            this.chkBox_StatusRegFinal.Size = new System.Drawing.Size(295, 19);
            this.chkBox_StatusRegFinal.TabIndex = 33;
            this.chkBox_StatusRegFinal.Text = "Update Status Register After \"Program\" and \"Erase\"";
            this.chkBox_StatusRegFinal.UseVisualStyleBackColor = true;
            this.chkBox_StatusRegFinal.CheckedChanged += new System.EventHandler(this.chkBox_StatusRegFinal_CheckedChanged);
            // 
            // labStatusReg
            // 
            this.labStatusReg.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labStatusReg.ForeColor = System.Drawing.Color.DarkRed;
            this.labStatusReg.Location = new System.Drawing.Point(103, 21);
            this.labStatusReg.Name = "labStatusReg";
            this.labStatusReg.Size = new System.Drawing.Size(40, 20);
            this.labStatusReg.TabIndex = 25;
            this.labStatusReg.Text = "0x00";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label8.Location = new System.Drawing.Point(8, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 15);
            this.label8.TabIndex = 24;
            this.label8.Text = "Status Register-";
            // 
            // labFlashInfo
            // 
            this.labFlashInfo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labFlashInfo.ForeColor = System.Drawing.Color.DarkRed;
            this.labFlashInfo.Location = new System.Drawing.Point(73, 29);
            this.labFlashInfo.Name = "labFlashInfo";
            this.labFlashInfo.Size = new System.Drawing.Size(620, 15);
            this.labFlashInfo.TabIndex = 23;
            this.labFlashInfo.Text = "UNKNOW";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label6.Location = new System.Drawing.Point(10, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(85, 15);
            this.label6.TabIndex = 30;
            this.label6.Text = "Firmware Info-";
            // 
            // labFwInfo
            // 
            this.labFwInfo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labFwInfo.ForeColor = System.Drawing.Color.DarkRed;
            this.labFwInfo.Location = new System.Drawing.Point(95, 46);
            this.labFwInfo.Name = "labFwInfo";
            this.labFwInfo.Size = new System.Drawing.Size(620, 15);
            this.labFwInfo.TabIndex = 31;
            this.labFwInfo.Text = "UNKNOW";
            // 
            // lab_lastExec
            // 
            this.lab_lastExec.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lab_lastExec.ForeColor = System.Drawing.Color.DarkRed;
            this.lab_lastExec.Location = new System.Drawing.Point(663, 435);
            this.lab_lastExec.Name = "lab_lastExec";
            this.lab_lastExec.Size = new System.Drawing.Size(90, 20);
            this.lab_lastExec.TabIndex = 32;
            this.lab_lastExec.Text = "last action";
            // 
            // btnTestStart
            // 
            this.btnTestStart.Location = new System.Drawing.Point(87, 16);
            this.btnTestStart.Name = "btnTestStart";
            this.btnTestStart.Size = new System.Drawing.Size(75, 23);
            this.btnTestStart.TabIndex = 33;
            this.btnTestStart.Text = "Start";
            this.btnTestStart.UseVisualStyleBackColor = true;
            this.btnTestStart.Click += new System.EventHandler(this.btnTestStart_Click);
            // 
            // btnTestStop
            // 
            this.btnTestStop.Location = new System.Drawing.Point(168, 16);
            this.btnTestStop.Name = "btnTestStop";
            this.btnTestStop.Size = new System.Drawing.Size(75, 23);
            this.btnTestStop.TabIndex = 34;
            this.btnTestStop.Text = "Stop";
            this.btnTestStop.UseVisualStyleBackColor = true;
            this.btnTestStop.Click += new System.EventHandler(this.btnTestStop_Click);
            // 
            // numUD
            // 
            this.numUD.Location = new System.Drawing.Point(6, 19);
            this.numUD.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numUD.Name = "numUD";
            this.numUD.Size = new System.Drawing.Size(75, 23);
            this.numUD.TabIndex = 35;
            this.numUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // richTxtBox_Test
            // 
            this.richTxtBox_Test.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTxtBox_Test.Location = new System.Drawing.Point(6, 67);
            this.richTxtBox_Test.Name = "richTxtBox_Test";
            this.richTxtBox_Test.Size = new System.Drawing.Size(237, 336);
            this.richTxtBox_Test.TabIndex = 36;
            this.richTxtBox_Test.Text = "";
            // 
            // grpBoxTest
            // 
            this.grpBoxTest.Controls.Add(this.rdoBtn_T2);
            this.grpBoxTest.Controls.Add(this.rdoBtn_T1);
            this.grpBoxTest.Controls.Add(this.numUD);
            this.grpBoxTest.Controls.Add(this.richTxtBox_Test);
            this.grpBoxTest.Controls.Add(this.btnTestStart);
            this.grpBoxTest.Controls.Add(this.btnTestStop);
            this.grpBoxTest.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.grpBoxTest.Location = new System.Drawing.Point(729, 46);
            this.grpBoxTest.Name = "grpBoxTest";
            this.grpBoxTest.Size = new System.Drawing.Size(252, 409);
            this.grpBoxTest.TabIndex = 37;
            this.grpBoxTest.TabStop = false;
            this.grpBoxTest.Text = "Test";
            this.grpBoxTest.Visible = false;
            // 
            // rdoBtn_T2
            // 
            this.rdoBtn_T2.AutoSize = true;
            this.rdoBtn_T2.Location = new System.Drawing.Point(60, 45);
            this.rdoBtn_T2.Name = "rdoBtn_T2";
            this.rdoBtn_T2.Size = new System.Drawing.Size(53, 19);
            this.rdoBtn_T2.TabIndex = 38;
            this.rdoBtn_T2.Text = "Test2";
            this.rdoBtn_T2.UseVisualStyleBackColor = true;
            // 
            // rdoBtn_T1
            // 
            this.rdoBtn_T1.AutoSize = true;
            this.rdoBtn_T1.Checked = true;
            this.rdoBtn_T1.Location = new System.Drawing.Point(6, 45);
            this.rdoBtn_T1.Name = "rdoBtn_T1";
            this.rdoBtn_T1.Size = new System.Drawing.Size(53, 19);
            this.rdoBtn_T1.TabIndex = 37;
            this.rdoBtn_T1.TabStop = true;
            this.rdoBtn_T1.Text = "Test1";
            this.rdoBtn_T1.UseVisualStyleBackColor = true;
            // 
            // IspCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBoxTest);
            this.Controls.Add(this.lab_lastExec);
            this.Controls.Add(this.grpBoxStatusRegister);
            this.Controls.Add(this.labFwInfo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.labFlashInfo);
            this.Controls.Add(this.grpBoxInterface);
            this.Controls.Add(this.grpBoxAction);
            this.Controls.Add(this.labInfo0);
            this.Controls.Add(this.btnExec);
            this.Controls.Add(this.grpBoxType);
            this.Controls.Add(this.grpBoxSize);
            this.Controls.Add(this.cboLocation);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.labTestEn);
            this.Controls.Add(this.toolStrip);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Name = "IspCtrl";
            this.Size = new System.Drawing.Size(1189, 507);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.grpBoxType.ResumeLayout(false);
            this.grpBoxType.PerformLayout();
            this.grpBoxSize.ResumeLayout(false);
            this.grpBoxSize.PerformLayout();
            this.grpBoxAction.ResumeLayout(false);
            this.grpBoxAction.PerformLayout();
            this.grpBoxInterface.ResumeLayout(false);
            this.grpBoxInterface.PerformLayout();
            this.grpBoxStatusRegister.ResumeLayout(false);
            this.grpBoxStatusRegister.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD)).EndInit();
            this.grpBoxTest.ResumeLayout(false);
            this.grpBoxTest.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Holds the chip and flash boxes, the debug-port buttons, Config, ImageMerge and the
        /// device label, in that order.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tsBtnKB;
        private System.Windows.Forms.ToolStripButton tsBtnKBReset;
        private System.Windows.Forms.ToolStripButton tsBtnSPI;
        private System.Windows.Forms.ToolStripButton tsBtnJTAG;
        private System.Windows.Forms.ToolStripButton tsBtnUart;
        private System.Windows.Forms.ToolStripButton tsBtnUartReset;
        private System.Windows.Forms.Button btnExec;
        private System.Windows.Forms.GroupBox grpBoxType;
        private System.Windows.Forms.RadioButton rdoBtnFull;
        private System.Windows.Forms.ComboBox cboPartialData;
        private System.Windows.Forms.RadioButton rdoBtnPartialData;
        private System.Windows.Forms.RadioButton rdoBtnUserMode;
        private System.Windows.Forms.RadioButton rdoBtnIsp;
        /// <summary>
        /// A drop-down list with no change handler. Browse puts the newest pick first, Execute uses
        /// its text, and the tests use its first item.
        /// </summary>
        private System.Windows.Forms.ComboBox cboLocation;
        private System.Windows.Forms.GroupBox grpBoxSize;
        private System.Windows.Forms.ComboBox cboIspSize;
        private System.Windows.Forms.ComboBox cboCodeSize;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labCodeSize;
        private System.Windows.Forms.RadioButton rdoBtnDump;
        private System.Windows.Forms.RadioButton rdoBtnProgram;
        private System.Windows.Forms.Button btnBrowse;
        /// <summary>
        /// Although it reads "Location", clicking it toggles the Test group.
        /// </summary>
        private System.Windows.Forms.Label labTestEn;
        private System.Windows.Forms.Label labInfo0;
        private System.Windows.Forms.GroupBox grpBoxAction;
        private System.Windows.Forms.GroupBox grpBoxInterface;
        private System.Windows.Forms.RadioButton rdoBtnLpc;
        private System.Windows.Forms.RadioButton rdoBtnDebugPort;
        private System.Windows.Forms.Label labFlashInfo;
        /// <summary>
        /// Both boxes allow at most 8 characters; SaveSelection parses them with int.TryParse, so
        /// text that does not parse becomes 0.
        /// </summary>
        private renraZo.Util.NumEdit numEditDataSize;
        private renraZo.Util.NumEdit numEditDataOffset;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnGetFlashInfo;
        private System.Windows.Forms.Button btnChipErase;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Enabled only with LPC; its index plus 1 is the stored and sent end type.
        /// </summary>
        private System.Windows.Forms.ComboBox cboBoxIspEndType;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tsLab_DebugPort;
        private System.Windows.Forms.ToolStripButton tsBtnImageMerge;
        private System.Windows.Forms.ToolStripButton tsBtnConfig;
        private System.Windows.Forms.Button btnGetFwInfo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labFwInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.CheckBox chkBox_DupUserMode;
        private System.Windows.Forms.CheckBox chkBox_IspSignaturePro;
        private System.Windows.Forms.GroupBox grpBoxStatusRegister;
        private System.Windows.Forms.Label labStatusReg;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkBox_StatusRegFinal;
        private System.Windows.Forms.Button btnWriteStatus;
        private System.Windows.Forms.Button btnReadStatus;
        private System.Windows.Forms.CheckBox chkBox_StatusRegInitial;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboCodeOffset;
        /// <summary>
        /// Lists chip descriptions; its text, not its index, is mapped to the enum.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox tsCboBoxChip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.RadioButton rdoBtnDumpRomCode;
        private System.Windows.Forms.ToolStripButton tsBtnSpiSwitch;
        /// <summary>
        /// Eight one-bit boxes; Sts7 sits leftmost and Sts0 rightmost on the panel.
        /// </summary>
        private System.Windows.Forms.ComboBox cboBox_Sts7;
        private System.Windows.Forms.ComboBox cboBox_Sts0;
        private System.Windows.Forms.ComboBox cboBox_Sts1;
        private System.Windows.Forms.ComboBox cboBox_Sts2;
        private System.Windows.Forms.ComboBox cboBox_Sts3;
        private System.Windows.Forms.ComboBox cboBox_Sts4;
        private System.Windows.Forms.ComboBox cboBox_Sts5;
        private System.Windows.Forms.ComboBox cboBox_Sts6;
        private System.Windows.Forms.Label lab_Status;
        private System.Windows.Forms.ComboBox cboBox_UserDefineSize;
        /// <summary>
        /// Two fixed entries whose index is both FlashSel in the config and IspAction.flashSel.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox tsCboBoxFlash;
        /// <summary>
        /// Enabled only while a debug device is present.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel tsLab_DbgDev;
        /// <summary>
        /// Cleared by the constructor and stamped with the time by Execute.
        /// </summary>
        private System.Windows.Forms.Label lab_lastExec;
        private System.Windows.Forms.Button btnTestStart;
        private System.Windows.Forms.Button btnTestStop;
        /// <summary>
        /// Round count for both tests, read again at the start of each round.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUD;
        /// <summary>
        /// Written only through InvokeTestLog.
        /// </summary>
        private System.Windows.Forms.RichTextBox richTxtBox_Test;
        private System.Windows.Forms.GroupBox grpBoxTest;
        private System.Windows.Forms.RadioButton rdoBtn_T2;
        /// <summary>
        /// Test1 (checked) runs Testing_Erase and Test2 runs Testing_PowerCycle.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoBtn_T1;

        #endregion
    }
}
