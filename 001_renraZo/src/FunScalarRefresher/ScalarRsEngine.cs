using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net;
using renraZo.Util;

namespace renraZo.FunScalarRefresher
{
    /// <summary>
    /// Runs one Scalar Refresher job on its own thread, step by step through ScalarAgent. With
    /// ScalarRsCtrl.args set (command line) it also drives ScalarProgramDiag and sets the exit
    /// code.
    /// </summary>
    public class ScalarRsEngine
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ScalarRsEngine));

        private static ScalarRsEngine instance = null;
        private static int nProgressValue = 0;

        private Thread thread = null;
        private ScalarAgent agent = new ScalarAgent();
        private ScalarRefresherInfo opInfo;

        public static void InitProgress()
        {
            nProgressValue = 0;
        }

        public static void UpdateProgress(string strDesc, int nValue)
        {
            if (nProgressValue < nValue)
            {
                nProgressValue = nValue;
                FMain.InvokeUpdateProgress(nProgressValue);
                if (ScalarRsCtrl.args != null)
                    ScalarProgramDiag.InvokeUpdateMessage(strDesc, nValue);
            }
        }

        public static void UpdateStatusMsg(string strMsg)
        {
            log.Debug(strMsg);
            FMain.InvokeSetStatusLabel(1, strMsg);
            FMain.InvokeUpdateHistory(strMsg);
            if (ScalarRsCtrl.args != null)
                ScalarProgramDiag.InvokeUpdateMessage(strMsg);
        }

        public static void Start(ScalarRefresherInfo info)
        {
            try
            {
                log.Info(MethodBase.GetCurrentMethod().Name);
                if (instance == null) instance = new ScalarRsEngine();
                instance.opInfo = info;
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

        bool RunAction()
        {
            if (!agent.Initial(opInfo) || !agent.Enter_ISP_Mode())
                return false;
            bool bSuccess = agent.SerialFlash_Reset() && agent.SerialFlash_Read_JEDEC_ID();
            if (bSuccess)
                ScalarRsCtrl.InvokeUpdateFlashInfo();

            switch (opInfo.actType)
            {
                case RefresherConfigActionType.Program:
                    bSuccess = bSuccess && agent.SerialFlash_MassErase() && agent.SerialFlashWriteBank() && agent.GetMcuCrcValue();
                    break;
                case RefresherConfigActionType.Dump:
                    bSuccess = bSuccess && agent.SerialFlashReadBank(opInfo.bBankStart, opInfo.bBankEnd) && SaveDump();
                    break;
                case RefresherConfigActionType.GetInfo:
                    bSuccess = bSuccess && agent.SerialFlashReadBank(0, 0);
                    if (bSuccess)
                        ScalarRsUtil.UpdateVersion();
                    break;
            }
            // ISP mode is left even after a failed step, so the scalar runs again.
            return agent.Exit_ISP_Mode() && bSuccess;
        }

        bool SaveDump()
        {
            try
            {
                using (FileStream fs = new FileStream(opInfo.fileName, FileMode.Create, FileAccess.Write))
                {
                    for (int n = opInfo.bBankStart; n <= opInfo.bBankEnd; n++)
                        fs.Write(ScalarRsUtil.progDataList[n].Data, 0, ScalarRsUtil.BankSize);
                }
                return true;
            }
            catch (Exception ex)
            {
                ScalarRsUtil.strErr = string.Format("Save file failed. {0}", ex.Message);
                return false;
            }
        }

        public void Thread_PerformTask()
        {
            bool bSuccess = false;
            try
            {
                ScalarRsUtil.strErr = "";
                FMain.InvokeLockControl();
                FMain.InvokeTimerAllStart();
                FMain.InvokeSetStatusLabel(0, string.Format("Scalar Refresh-{0}", opInfo.actType.ToDescription()));
                FMain.InvokeUpdateHistory(string.Format("************************************************************\n{0}", opInfo.actType.ToDescription()));

                string strErrKeep = "";
                bSuccess = RunAction();
                if (!bSuccess)
                    strErrKeep = ScalarRsUtil.strErr;
                FMain.InvokeTimerAllEnd();
                FMain.InvokeDisableProgress();

                if (ScalarRsCtrl.args != null)
                {
                    Environment.ExitCode = bSuccess ? 0 : 1;
                    ScalarProgramDiag.InvokeUpdateMessage(bSuccess ? "Finished" : strErrKeep);
                    ScalarProgramDiag.InvokeProcessEnd();
                }
                else if (bSuccess)
                    FMain.InvokeShowMessage("Finished", MessageBoxIcon.Asterisk);
                else
                    FMain.InvokeShowMessage(strErrKeep, MessageBoxIcon.Error);

                FMain.InvokeUnlockControl();
                FMain.InvokeResetStatus();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                FMain.InvokeTimerAllEnd();
                FMain.InvokeUnlockControl();
            }
        }
    }
}
