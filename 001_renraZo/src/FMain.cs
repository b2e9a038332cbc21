/*
 * Hosts one feature control at a time in the upper pane of splitContainer1, with a log view, a
 * status strip and two one-second timers around it. The constructor reads the command line and the
 * saved configuration to pick the starting feature; the menu swaps features through ChangeContent;
 * and the window's size, the log height and the last feature are written back to the
 * configuration. Worker code reaches the form through the static Invoke* methods, which use the
 * static instance set in the constructor and pass their UI work to SafeInvoke. USB device
 * notifications registered in OnHandleCreated arrive in WndProc and are forwarded to the ISP and
 * Scalar Refresher controls.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using log4net;
using renraZo.FunDpRefresher;
using renraZo.FunIsp;
using renraZo.FunRegConfig;
using renraZo.FunScalarRefresher;
using renraZo.Hardware;
using renraZo.Util;

namespace renraZo
{
    public partial class FMain : Form
    {
        /// <summary>
        /// instance is assigned in the constructor; until then every static Invoke* method returns
        /// without doing anything.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(FMain));
        private static FMain instance = null;
        /// <summary>
        /// Registration handles from OnHandleCreated; FormClosing unregisters only those that are
        /// not IntPtr.Zero.
        /// </summary>
        private IntPtr m_hUsbEventHandle;
        private IntPtr m_hHidEventHandle;
        /// <summary>
        /// These two device objects are used only by DeviceRemove to check again whether each kind
        /// of device is still present.
        /// </summary>
        private DeviceDbg dev = new DeviceDbg();
        private DeviceSMBus devSMBus = new DeviceSMBus();

        /// <summary>
        /// Stays false for the whole constructor, so SplitterMoved does not save splitter changes
        /// made while the saved layout is being applied.
        /// </summary>
        private Boolean bLoadConfigOK = false;
        private Boolean logViewAutoScroll = true;
        /// <summary>
        /// Seconds counted by timer and timerAll; the matching Invoke*Start methods reset them to
        /// zero.
        /// </summary>
        private Int32 nTimeCount = 0, nTimeAllCount = 0;
        private Boolean bHide = false;
        /// <summary>
        /// Fully qualified class name chosen from the arguments; empty means the saved default
        /// function is used.
        /// </summary>
        private String strFunctionSel = "";

        public FMain(String[] args)
        {
            try
            {
                // The exit code stays 1 if anything below throws, because the catch only logs; it
                // becomes 0 only after every step has succeeded.
                System.Environment.ExitCode = 1;
                bLoadConfigOK = false;

                InitializeComponent();

                // From here on, instance and this are the same form, so the static methods act on
                // this window.
                instance = this;

                // Both the caption and the header label start as the product name; ChangeContent
                // later appends the feature title.
                this.Text = label_FunctionString.Text = WelveVan.AssemblyProduct;
                labVersion.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                tsLab1.Text = "Ready";

                m_hUsbEventHandle = IntPtr.Zero;
                m_hHidEventHandle = IntPtr.Zero;
                // ToolStripManager.Renderer is process-wide, so the colours apply to every tool
                // strip that uses ManagerRenderMode, including statusStripMain.
                ToolStripManager.Renderer = new ToolStripProfessionalRenderer(new MideroProfessionalColors());

                ProcessArgs(args);

                // 讀取功能選單相關設定
                CfgRENRAZO config = CfgRENRAZO.Load();
                
                // 因為從 config 讀取的參數 args 要以 if 來判斷，
                // 所以 args 參數要放在讀取相關設定這行之前
                ProcessArgsFromConfig(config);

                // 基本設定
                BasicConfig basicConfig = config.BasicConfig;
                WelveVan.bDbgEn_PortIO = basicConfig.DbgEn_PortIO;
                // The saved state is cast straight to FormWindowState; the saved size is used only
                // for a normal window, and 800x600 is used otherwise.
                WindowState = (FormWindowState)basicConfig.WindowState;
                if (WindowState == FormWindowState.Normal)
                    Size = new Size(basicConfig.FormWidth, basicConfig.FormHeight);
                else
                    Size = new Size(800, 600);

                // 進入程式時，根據設定改變要執行的功能
                tsmiLogView.Checked = basicConfig.LogView.Expand;
                // The log pane is laid out before any feature control is created.
                ChangeLogView(basicConfig.LogView.Expand, basicConfig.LogView.Height);
                if (strFunctionSel.Length == 0)
                    ChangeContent(basicConfig.DefaultFunction);
                else
                    ChangeContent(strFunctionSel);

                // 過濾功能，對選單進行修改
                foreach (ToolStripMenuItem tsmi in menuStripMain.Items)
                {
                    // Menu items whose ToolTipText is null or empty can never be hidden by
                    // configuration.
                    if (tsmi.ToolTipText == null)
                        continue;
                    if (tsmi.ToolTipText.Length == 0)
                        continue;
                    // This is a substring test, not an exact match, and it ignores case: a FunName
                    // of "ISP;RegConfig" would hide an item whose tooltip is "isp".
                    if (config.DisableFun.FunName.IndexOf(tsmi.ToolTipText, StringComparison.OrdinalIgnoreCase) != -1)
                        tsmi.Visible = false;
                }

                // Only now are splitter moves saved to the configuration.
                bLoadConfigOK = true;
                Environment.ExitCode = 0;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Process the arguments
        /// </summary>
        /// <param name="args">Array of arguments</param>
        void ProcessArgs(String[] args)
        {
            // Only the first argument selects a feature, but the whole array goes to the chosen
            // control.
            if (args.Length == 0)
                return;

            // StartsWith after ToUpper matches "/dp" as well as longer forms such as "/DP701".
            if (args[0].ToUpper().StartsWith("/DP"))
            {
                strFunctionSel = "renraZo.FunDpRefresher.DpRefresherCtrl";
                DpRefresherCtrl.args = args;
                return;
            }

            // "/SR file" runs the Scalar Refresher's update dialog on the file.
            if (args[0].ToUpper().StartsWith("/SR"))
            {
                strFunctionSel = "renraZo.FunScalarRefresher.ScalarRsCtrl";
                ScalarRsCtrl.args = args;
                return;
            }
        }

        void ProcessArgsFromConfig(CfgRENRAZO config)
        {
            // Runs after ProcessArgs, so a matching config string replaces any feature chosen on
            // the command line; if neither keyword is found, that choice is kept.
            String str = config.Args.Trim();

            // "troy" is tested before "renrazo", so a string containing both selects the DP
            // refresher. Split(' ') yields empty entries for repeated spaces.
            if (str.ToLower().IndexOf("troy") != -1)
            {
                strFunctionSel = "renraZo.FunDpRefresher.DpRefresherCtrl";
                DpRefresherCtrl.args = str.Split(' ');
            }
            else if (str.ToLower().IndexOf("renrazo") != -1)
            {
                // The ISP control receives these arguments through argsConfig, a different field
                // from the args used by the two refresher controls.
                strFunctionSel = "renraZo.FunIsp.IspCtrl";
                IspCtrl.argsConfig = str.Split(' ');
            }
        }

        private void FMain_Load(object sender, EventArgs e)
        {
            // bHide starts false and nothing shown here sets it, so the form is normally
            // displayed.
            if (bHide)
            {
                Hide();
                ShowInTaskbar = false;
            }
        }

        private void FMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both registrations are undone with the same unregister call, one for each non-zero
            // handle.
            if (m_hUsbEventHandle != IntPtr.Zero)
                Win32.UnregisterForUsbEvents(m_hUsbEventHandle);
            if (m_hHidEventHandle != IntPtr.Zero)
                Win32.UnregisterForUsbEvents(m_hHidEventHandle);
        }

        private void FMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The configuration is loaded fresh, so values saved elsewhere while the form was
                // open are kept.
                CfgRENRAZO config = CfgRENRAZO.Load();

                // 記錄視窗大小、狀態
                config.BasicConfig.FormWidth = this.Size.Width;
                // The size is saved even when the window is maximized; the constructor uses it
                // only if the saved state is Normal.
                config.BasicConfig.FormHeight = this.Size.Height;
                // Saving happens before CancelAllTask, so an empty Panel1 that makes Controls[0]
                // throw still leaves the layout saved.
                config.BasicConfig.WindowState = (BasicConfigWindowState)this.WindowState;
                config.Save();

                // 結束子功能
                ((FeatureCtrl)splitContainer1.Panel1.Controls[0]).CancelAllTask();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            try
            {
                // The base call creates the window first, so Handle is valid for registration.
                base.OnHandleCreated(e);
                // One registration uses the ISP device's interface GUID and one the HID class
                // GUID; both notifications reach WndProc.
                m_hUsbEventHandle = Win32.RegisterForUsbEvents(this.Handle, DeviceDbg.usbGuid);
                m_hHidEventHandle = Win32.RegisterForUsbEvents(this.Handle, Win32.HIDGuid);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        
        protected override void WndProc(ref Message m)
        {
            try
            {
                const int WM_DEVICECHANGE = 0x219; // 537
                const int DBT_DEVICEARRIVAL = 0x8000; // 32768
                const int DBT_DEVICEREMOVECOMPLETE = 0x8004; // 32772
                // Only WM_DEVICECHANGE with arrival or remove-complete is handled; every message,
                // handled or not, still goes on to base.WndProc.
                switch (m.Msg)
                {
                    case WM_DEVICECHANGE: // We got a device change message
                        switch ((int)m.WParam)
                        {
                            case DBT_DEVICEARRIVAL: // USB device arrived 
                                log.Debug("DEVICE_ARRIVAL");
                                DeviceArrival(ref m);
                                break;

                            case DBT_DEVICEREMOVECOMPLETE: // USB device removed
                                log.Debug("DEVICE_REMOVECOMPLETE");
                                DeviceRemove(ref m);
                                break;
                        }
                        break;
                }

                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void DeviceArrival(ref Message m)
        {
            Win32.BroadcastHeader strHdr;
            Win32.DeviceBroadcastInterface strDevInf;

            // Only the common header is read at first; the message is read as an interface
            // broadcast only when the header's type says so, because other device types use other
            // layouts.
            strHdr = (Win32.BroadcastHeader)Marshal.PtrToStructure(m.LParam, typeof(Win32.BroadcastHeader));
            if (strHdr.Type == Win32.DeviceType.Interface)
            {
                strDevInf = (Win32.DeviceBroadcastInterface)Marshal.PtrToStructure(m.LParam, typeof(Win32.DeviceBroadcastInterface));
                log.DebugFormat("DeviceArrival: {0}", strDevInf.Name);
                String pattern = "";
                // For example, 0x0416 and 0x96F6 format as "vid_0416&pid_96f6"; both sides are
                // upper-cased, so the case of the device path does not matter.
                pattern = String.Format("vid_{0:x4}&pid_{1:x4}", 0x0416, 0x96F6);
                if (strDevInf.Name.ToUpper().IndexOf(pattern.ToUpper()) >= 0)
                {
                    // An arrival reports only presence (true); absence is found only by
                    // DeviceRemove.
                    IspCtrl.InvokeUsbChange(true);
                }

                pattern = String.Format("vid_{0:x4}&pid_{1:x4}", 0x0416, 0xE00B);
                if (strDevInf.Name.ToUpper().IndexOf(pattern.ToUpper()) >= 0)
                {
                    IspCtrl.InvokeUsbChange(true);
                }
                // The Scalar Refresher's device is matched on the VID and PID constants of
                // DeviceHid.
                pattern = String.Format("vid_{0:x4}&pid_{1:x4}", DeviceHid.DEV_VID, DeviceHid.DEV_PID);
                if (strDevInf.Name.ToUpper().IndexOf(pattern.ToUpper()) >= 0)
                {
                    ScalarRsCtrl.InvokeUsbChange(true);
                }
            }
        }

        private void DeviceRemove(ref Message m)
        {
            // The removal message is not examined: each removal rescans both device kinds and
            // reports whether each is still present, so an unrelated device can also trigger the
            // update.
            if (dev.FindDevice(false))
                IspCtrl.InvokeUsbChange(true);
            else
                IspCtrl.InvokeUsbChange(false);

            if (devSMBus.FindDevice(false))
                ScalarRsCtrl.InvokeUsbChange(true);
            else
                ScalarRsCtrl.InvokeUsbChange(false);
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            try
            {
                // Setting SplitterDistance in ChangeLogView can raise this event during
                // construction; the flag stops that from overwriting the saved height.
                if (!bLoadConfigOK)
                    return;

                // While the log is collapsed the splitter sits at the bottom, and that distance
                // must not be saved as the log height.
                if (!tsmiLogView.Checked)
                    return;

                CfgRENRAZO config = CfgRENRAZO.Load();
                // What is saved is Panel1's height, which ChangeLogView later uses as the
                // SplitterDistance.
                config.BasicConfig.LogView.Height = splitContainer1.Panel1.Height;
                config.Save();
                splitContainer1.Panel1.Refresh();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

        }

        #region " Main Menu Click Event "

        private void tsmiIsp_Click(object sender, EventArgs e)
        {
            ChangeContent("renraZo.FunIsp.IspCtrl");
        }

        private void tsmiRegConfig_Click(object sender, EventArgs e)
        {
            ChangeContent("renraZo.FunRegConfig.RegConfigCtrl");
        }

        private void tsmiScalarReflash_Click(object sender, EventArgs e)
        {
            ChangeContent("renraZo.FunScalarRefresher.ScalarRsCtrl");
        }

        private void tsmiDP701Refresher_Click(object sender, EventArgs e)
        {
            ChangeContent("renraZo.FunDpRefresher.DpRefresherCtrl");
        }

        private void tsmiCancelAllTask_Click(object sender, EventArgs e)
        {
            // Panel1 can be empty if creating a feature control failed, in which case there is
            // nothing to cancel.
            if (splitContainer1.Panel1.Controls.Count == 0)
                return;
            ((FeatureCtrl)splitContainer1.Panel1.Controls[0]).CancelAllTask();
            ((FeatureCtrl)splitContainer1.Panel1.Controls[0]).UnlockControl();
            // The status strip is cleared only after the feature has cancelled and unlocked, so
            // later calls from its tasks do not leave stale text.
            ResetStatus();
        }

        private void tsmiLogView_Click(object sender, EventArgs e)
        {
            try
            {
                CfgRENRAZO config = CfgRENRAZO.Load();
                // CheckOnClick has already toggled Checked by the time Click fires, so this is the
                // new state.
                config.BasicConfig.LogView.Expand = tsmiLogView.Checked;
                config.Save();
                ChangeLogView(tsmiLogView.Checked, config.BasicConfig.LogView.Height);
                splitContainer1.Panel1.Refresh();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void FMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            AboutBox1 fm = new AboutBox1();
            fm.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            fm.Dispose();
        }

        #endregion

        // Change LogView Panel Size
        private void ChangeLogView(Boolean bExpand, Int32 height)
        {
            // Expanding moves the splitter to the saved height, or to 30 pixels above the bottom
            // when the container is less than 50 pixels taller than that height. With a 302-pixel
            // container, a height of 150 gives 150 and a height of 280 gives 272. A container of
            // 50 pixels or less keeps its current distance.
            if (bExpand)
            {
                splitContainer1.IsSplitterFixed = false;
                splitContainer1.SplitterWidth = 4;
                if (splitContainer1.Size.Height < height + 50)
                {
                    if(splitContainer1.Size.Height > 50)
                        splitContainer1.SplitterDistance = splitContainer1.Size.Height - 30;
                }
                else
                {
                    splitContainer1.SplitterDistance = height;
                }
            }
            else
            {
                // Collapsing puts the splitter at the container's full height; Panel2MinSize is 0,
                // so the log pane may shrink to nothing.
                splitContainer1.IsSplitterFixed = true;
                splitContainer1.SplitterWidth = 1;
                splitContainer1.SplitterDistance = splitContainer1.Size.Height;
            }
        }

        // Change Function
        private void ChangeContent(String className)
        {
            try
            {
                // check whether the function is the same
                if (splitContainer1.Panel1.Controls.Count != 0)
                {
                    // Selecting the feature already shown does nothing: its tasks are not
                    // cancelled and the status is not reset.
                    if (splitContainer1.Panel1.Controls[0].GetType() == Type.GetType(className))
                        return;
                    ((FeatureCtrl)splitContainer1.Panel1.Controls[0]).CancelAllTask();
                }

                ResetStatus();

                // Type.GetType needs the namespace-qualified name of a type in this assembly. An
                // unknown name gives null and CreateInstance throws, which is logged; by then the
                // old feature's tasks are cancelled, but the old control is still in place,
                // because it is removed only after the new one is built.
                FeatureCtrl usrControl = (FeatureCtrl)Activator.CreateInstance(Type.GetType(className));
                usrControl.Dock = DockStyle.Fill;
                // Panel1 holds exactly one control; every other member reads it as Controls[0]
                // cast to FeatureCtrl. The one it replaces is disposed.
                if (splitContainer1.Panel1.Controls.Count != 0)
                    splitContainer1.Panel1.Controls[0].Dispose();
                splitContainer1.Panel1.Controls.Clear();
                splitContainer1.Panel1.Controls.Add(usrControl);

                // The caption becomes "product # title", using the new control's title.
                this.Text = label_FunctionString.Text = String.Format("{0} # {1}", WelveVan.AssemblyProduct, usrControl.title);

                CfgRENRAZO config = CfgRENRAZO.Load();
                // The shown feature becomes the saved default, so a feature picked by an argument
                // is also chosen on the next plain start.
                config.BasicConfig.DefaultFunction = usrControl.GetType().FullName;
                config.Save();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        
        #region " Private Method "

        private void ResetStatus()
        {
            // This clears every status label, hides the progress bar and stops both timers; their
            // counters are reset only by the Start methods.
            instance.tsLab1.Text = "Ready";
            instance.tsLab2.Text = "";
            instance.tsLabTime.Text = "";
            instance.tsLabProBarValue.Text = "";
            instance.tsLab5.Text = "";
            instance.tsLabTimeAll.Text = "";

            instance.tsProBar1.Visible = false;
            instance.timer.Enabled = false;
            instance.timerAll.Enabled = false;
        }

        private void UpdateHistory(String dataStr)
        {
            // A "\n" is appended after each entry; ScrollToCaret works because AppendText leaves
            // the caret at the end.
            richTextLogView.AppendText(dataStr + "\n");

            if (logViewAutoScroll)
                richTextLogView.ScrollToCaret();
        }

        private void ShowMessage(String strResult, MessageBoxIcon msgIco)
        {
            UpdateHistory(strResult);
            // The message box is owned by this form and blocks the UI thread until it is closed.
            MessageBox.Show(this, strResult, WelveVan.AssemblyProduct, MessageBoxButtons.OK, msgIco);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The label shows the count before incrementing, so each tick shows the seconds that
            // came before it. For example, 125 shows "2 min. 5 sec.".
            if (nTimeCount < 60)
                tsLabTime.Text = String.Format("{0} sec.", nTimeCount);
            else
                tsLabTime.Text = String.Format("{0} min. {1} sec.", nTimeCount / 60, nTimeCount % 60);
            nTimeCount++;
        }

        private void timerAll_Tick(object sender, EventArgs e)
        {
            // Formatting follows timer_Tick but wraps the text in the "[ total- ... ]" marker.
            if (nTimeAllCount < 60)
                tsLabTimeAll.Text = String.Format("[ total-  {0} sec. ]", nTimeAllCount);
            else
                tsLabTimeAll.Text = String.Format("[ total-  {0} min. {1} sec. ]", nTimeAllCount / 60, nTimeAllCount % 60);
            nTimeAllCount++;
        }

        private void toolStripBtn_Log_Clear_Click(object sender, EventArgs e)
        {
            richTextLogView.Clear();
        }

        private void toolStripBtn_Log_Wrap_Click(object sender, EventArgs e)
        {
            richTextLogView.WordWrap = !richTextLogView.WordWrap;
        }

        private void toolStripBtn_Log_AutoScroll_Click(object sender, EventArgs e)
        {
            // Existing text is not scrolled; the setting affects only later calls to
            // UpdateHistory.
            logViewAutoScroll = !logViewAutoScroll;
        }

        #endregion

        #region " Public Method for Thread "

        public static void InvokeLockControl()
        {
            try
            {
                if (instance == null)
                    return;

                // The lock applies only to the control in Panel1 at the time the delegate runs.
                instance.SafeInvoke(delegate
                {
                    if (instance.splitContainer1.Panel1.Controls.Count != 0)
                    {
                        ((FeatureCtrl)instance.splitContainer1.Panel1.Controls[0]).LockControl();
                    }
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokeUnlockControl()
        {
            try
            {
                if (instance == null)
                    return;

                instance.SafeInvoke(delegate
                {
                    if (instance.splitContainer1.Panel1.Controls.Count != 0)
                    {
                        ((FeatureCtrl)instance.splitContainer1.Panel1.Controls[0]).UnlockControl();
                    }
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokeResetStatus()
        {
            try
            {
                if (instance == null)
                    return;

                instance.SafeInvoke(delegate
                {
                    instance.ResetStatus();
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokeSetStatusLabel(int nIdx, String str)
        {
            try
            {
                if (instance == null)
                    return;

                instance.SafeInvoke(delegate
                {
                    // nIdx counts only items whose exact type is ToolStripStatusLabel, so the
                    // progress bar is skipped: 0 is tsLab1, 1 tsLab2, 2 tsLabTime, 3
                    // tsLabProBarValue, 4 tsLab5, 5 tsLabTimeAll. A negative index or one above 5
                    // changes nothing.
                    Int32 nNum = nIdx;
                    foreach (ToolStripItem tsi in instance.statusStripMain.Items)
                    {
                        if (tsi.GetType().Equals(typeof(ToolStripStatusLabel)))
                        {
                            if (nNum == 0)
                            {
                                tsi.Text = str;
                                break;
                            }
                            else
                            {
                                nNum--;
                            }
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokeTimerStart()
        {
            try
            {
                if (instance == null)
                    return;

                instance.SafeInvoke(delegate
                {
                    // The counter is reset inside the delegate so that it changes together with
                    // the label and the timer.
                    instance.nTimeCount = 0;
                    instance.tsLabTime.Text = "0 sec.";
                    instance.timer.Enabled = true;
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokeTimerEnd()
        {
            try
            {
                if (instance == null)
                    return;

                instance.SafeInvoke(delegate
                {
                    // The elapsed-time label is cleared, but InvokeTimerAllEnd leaves the last
                    // total visible.
                    instance.tsLabTime.Text = "";
                    instance.timer.Enabled = false;
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokeTimerAllStart()
        {
            try
            {
                if (instance == null)
                    return;

                instance.SafeInvoke(delegate
                {
                    instance.nTimeAllCount = 0;
                    instance.tsLabTimeAll.Text = "0 sec.";
                    instance.timerAll.Enabled = true;
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokeTimerAllEnd()
        {
            try
            {
                if (instance == null)
                    return;

                instance.SafeInvoke(delegate
                {
                    instance.timerAll.Enabled = false;
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokeUpdateProgress(Int32 nValue)
        {
            try
            {
                if (instance == null)
                    return;

                instance.SafeInvoke(delegate
                {
                    // The bar becomes visible on the first update and stays so until
                    // InvokeDisableProgress or ResetStatus hides it.
                    if (!instance.tsProBar1.Visible)
                        instance.tsProBar1.Visible = true;

                    // The text is set before Value; Value must lie within the bar's
                    // Minimum..Maximum, which is 0..100 by default, or its setter throws after the
                    // text has already changed.
                    instance.tsLabProBarValue.Text = String.Format("{0}%", nValue);
                    instance.tsProBar1.Value = nValue;
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokeDisableProgress()
        {
            try
            {
                if (instance == null)
                    return;

                instance.SafeInvoke(delegate
                {
                    instance.tsLabProBarValue.Text = "";
                    instance.tsProBar1.Visible = false;
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokeClearHistory()
        {
            try
            {
                if (instance == null)
                    return;

                instance.SafeInvoke(delegate
                {
                    instance.richTextLogView.Clear();
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokeUpdateHistory(String dataStr)
        {
            try
            {
                if (instance == null)
                    return;
                instance.SafeInvoke(delegate
                {
                    // The text goes through UpdateHistory, so it follows the current auto-scroll
                    // setting.
                    instance.UpdateHistory(dataStr);
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokeShowMessage(String strResult, MessageBoxIcon msgIco)
        {
            try
            {
                if (instance == null)
                    return;

                instance.SafeInvoke(delegate
                {
                    // The text is added to the log view before the modal box appears, so it stays
                    // there after the box is closed.
                    instance.ShowMessage(strResult, msgIco);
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
