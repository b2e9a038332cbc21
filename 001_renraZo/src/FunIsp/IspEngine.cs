/*
 * Runs in-system programming work on background threads. Start loads the saved ISP settings into
 * IspAction's shared static fields, picks the transport and launches IspAction's process. The
 * overload instead runs one debug-port action on its own thread. Both use one static IspEngine
 * instance, and End aborts whichever thread is still alive. The debug-port thread locks the main
 * form's controls and reports progress, and it unlocks them and resets the status on both success
 * and failure.
 */
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using log4net;
using renraZo.Hardware;
using renraZo.Util;

namespace renraZo.FunIsp
{
    public class IspEngine
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(IspEngine));

        #region "Variables for Instance"
        /// <summary>
        /// The constructor also assigns this field, so the last IspEngine constructed is the one
        /// Start and End use.
        /// </summary>
        static IspEngine instance = null;   // to keep object always single
        Thread threadIsp = null;
        Thread threadDebugPort = null;
        DeviceDbg itfDebugPort = new DeviceDbg();
        #endregion

        #region "Construct & Destruct"
        public IspEngine()
        {
            log.Info(this.GetType().Name);

            instance = this;
        }

        public static void Start()
        {
            log.Info(MethodBase.GetCurrentMethod().Name);

            if (instance == null)
                instance = new IspEngine();

            // Load setting and apply all
            CfgIsp cfg = CfgIsp.Load();
            IspAction.chipSel = cfg.ChipSel;
            IspAction.flashSel = cfg.FlashSel;

            // Config DeviceDbg
            DeviceDbg.FlashSelect(IspAction.flashSel);

            // Set transpor object
            switch (IspAction.instance.opInfo.ispInterface)
            {
                // Only DebugPort sets a transport; for any other interface, transportObj keeps its
                // earlier value.
                case IspInterfaceEnum.DebugPort: IspAction.transportObj = instance.itfDebugPort; break;
            }

            instance.threadIsp = new Thread(IspAction.instance.IspProcess);
            instance.threadIsp.Start();
        }

        public static void Start(DebugPortAction debugPortAction)
        {
            log.Info(MethodBase.GetCurrentMethod().Name);

            if (instance == null) 
                instance = new IspEngine();

            // Only the chip selection is loaded here; flashSel keeps its earlier value.
            IspAction.chipSel = CfgIsp.Load().ChipSel;

            // The action is stored before the thread starts because Thread_DebugPortAction reads
            // it for its labels and for DoAction.
            instance.itfDebugPort.action = debugPortAction;
            instance.threadDebugPort = new Thread(instance.Thread_DebugPortAction);
            instance.threadDebugPort.Start();
        }

        public static void End()
        {
            log.Info(MethodBase.GetCurrentMethod().Name);

            if (instance == null) return;    // Instance is not exist

            // A thread is aborted only if it exists and is alive; the fields are not cleared, and
            // the next Start assigns a new Thread.
            if (instance.threadIsp != null) 
                if (instance.threadIsp.IsAlive) instance.threadIsp.Abort();

            if (instance.threadDebugPort != null) 
                if (instance.threadDebugPort.IsAlive) instance.threadDebugPort.Abort();
        }
        #endregion

        void Thread_DebugPortAction()
        {
            FMain.InvokeLockControl();
            FMain.InvokeSetStatusLabel(0, string.Format("DebugPort-{0}", itfDebugPort.action.ToDescription()));
            FMain.InvokeUpdateHistory(string.Format("************************************************************\nDebugPort-{0}", itfDebugPort.action.ToDescription()));

            // Check chip select
            switch (IspAction.chipSel)
            {
                // For any other chipSel, chipSelect keeps its previous value.
                case CfgIspChipSel.NCT6681: itfDebugPort.chipSelect = DbgPort_ChipSelect.NCT6681; break;
                case CfgIspChipSel.NCT6683: itfDebugPort.chipSelect = DbgPort_ChipSelect.NCT6683; break;
            }

            // A failed action reports an error and returns early, so the success message is not
            // shown.
            if (!itfDebugPort.DoAction())
            {
                FMain.InvokeUnlockControl();
                FMain.InvokeShowMessage("Failed\n", MessageBoxIcon.Error);
                FMain.InvokeResetStatus();

                return;
            }

            FMain.InvokeUnlockControl();
            FMain.InvokeShowMessage("OK\n", MessageBoxIcon.Information);
            FMain.InvokeResetStatus();
        }
    }
}
