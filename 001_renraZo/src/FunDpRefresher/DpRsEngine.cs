/*
 * Runs one refresh operation on a background thread and relays progress, status lines and the
 * result to the FMain form. Start creates the single engine instance on first use and starts a new
 * thread on Thread_PerformTask, and End aborts that thread while it is alive. The static opInfo
 * carries the options, and the static strErr carries the failure message that the result dialog
 * shows. Thread_PerformTask locks the controls, runs dpAgent.Initial and then DoAction, and
 * unlocks the controls on both the normal and the exception path.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using renraZo.Util;
using System.Reflection;
using log4net;

namespace renraZo.FunDpRefresher
{
    public class DpRsEngine
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DpRsEngine));

        private static DpRsEngine instance = null;
        /// <summary>
        /// Holds the highest progress reported since InitProgress.
        /// </summary>
        private static int nProgressValue = 0;

        public static DpRefresherInfo opInfo = new DpRefresherInfo();
        public static string strErr = "";
        
        private Thread thread = null;
        private DP_Agent dpAgent = new DP_Agent();

        public DpRsEngine()
        {

        }

        public static void InitProgress()
        {
            nProgressValue = 0;
        }

        public static void UpdateProgress(string strDesc, int nValue)
        {
            // Progress only moves forward: after a value of 40, a call with 30 is ignored and the
            // form is not updated.
            if (nProgressValue < nValue)
            {
                nProgressValue = nValue;
                FMain.InvokeUpdateProgress(nProgressValue);
            }
        }

        public static void UpdateStatusMsg(string strMsg)
        {
            log.Debug(strMsg);
            FMain.InvokeSetStatusLabel(1, strMsg);
            FMain.InvokeUpdateHistory(strMsg);
        }

        public static void Start()
        {
            try
            {
                log.Info(MethodBase.GetCurrentMethod().Name);
                if (instance == null) instance = new DpRsEngine();
                // Each call creates a new thread and replaces the stored reference to any earlier
                // one.
                instance.thread = new Thread(instance.Thread_PerformTask);
                instance.thread.Start();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void End()
        {
            try
            {
                log.Info(MethodBase.GetCurrentMethod().Name);
                if (instance == null) return;
                if (instance.thread != null)
                    if (instance.thread.IsAlive)
                        instance.thread.Abort();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public void Thread_PerformTask()
        {
            try
            {
                bool bSuccess = false;

                // Cleared so that a message left over from an earlier run is not shown.
                strErr = "";
                FMain.InvokeLockControl();
                FMain.InvokeTimerAllStart();
                FMain.InvokeSetStatusLabel(0, string.Format("Scaler Refresh-{0}", opInfo.action.ToDescription()));
                FMain.InvokeUpdateHistory(string.Format("************************************************************\n{0}", opInfo.action.ToDescription()));
                
                // DoAction runs only after Initial succeeds, and a false result from either leaves
                // bSuccess false so that strErr is shown.
                if (dpAgent.Initial())
                {
                    if (dpAgent.DoAction())
                    {
                        bSuccess = true;
                    }
                }
                FMain.InvokeTimerAllEnd();

                if (bSuccess) FMain.InvokeShowMessage("Finished", MessageBoxIcon.Asterisk);
                else FMain.InvokeShowMessage(strErr, MessageBoxIcon.Error);

                FMain.InvokeUnlockControl();
                FMain.InvokeResetStatus();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // The exception path ends the timers and unlocks the controls, but it shows no
                // message and does not reset the status.
                FMain.InvokeTimerAllEnd();
                FMain.InvokeUnlockControl();
            }
        }
    }
}
