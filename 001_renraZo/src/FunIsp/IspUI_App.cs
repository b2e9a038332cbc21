/*
 * Implements the IspUI_Itf callbacks by passing each one to the Invoke method of the same name.
 * Lock, status, timer, progress, history and message calls go to FMain, while the flash ID and
 * status register updates go to IspCtrl. Only the flash info callback does work of its own: it
 * turns the ID bytes into description and size text before passing them on. The class keeps no
 * fields or state between calls.
 */
using System;
using System.Windows.Forms;

namespace renraZo.FunIsp
{
    public class IspUI_App : IspUI_Itf
    {
        public override void InvokeLockControl()
        {
            FMain.InvokeLockControl();
        }

        public override void InvokeUnlockControl()
        {
            FMain.InvokeUnlockControl();
        }

        public override void InvokeResetStatus()
        {
            FMain.InvokeResetStatus();
        }

        /// <summary>
        /// nIdx and the text are passed through unchanged, so FMain decides which label the index
        /// selects.
        /// </summary>
        public override void InvokeSetStatusLabel(int nIdx, string str)
        {
            FMain.InvokeSetStatusLabel(nIdx, str);
        }

        public override void InvokeTimerStart()
        {
            FMain.InvokeTimerStart();
        }

        public override void InvokeTimerEnd()
        {
            FMain.InvokeTimerEnd();
        }

        public override void InvokeTimerAllStart()
        {
            FMain.InvokeTimerAllStart();
        }

        public override void InvokeTimerAllEnd()
        {
            FMain.InvokeTimerAllEnd();
        }

        public override void InvokeUpdateProgress(int nValue)
        {
            FMain.InvokeUpdateProgress(nValue);
        }

        public override void InvokeDisableProgress()
        {
            FMain.InvokeDisableProgress();
        }

        public override void InvokeUpdateHistory(String dataStr)
        {
            FMain.InvokeUpdateHistory(dataStr);
        }

        public override void InvokeShowMessage(String strResult, MessageBoxIcon msgIcon)
        {
            FMain.InvokeShowMessage(strResult, msgIcon);
        }

        public override void InvokeUpdateFlashInfo(byte bManufacturerID, byte bDeviceID1, byte bDeviceID2)
        {
            // Both strings start empty so UpdateFlashInfo can fill them through ref before IspCtrl
            // receives them with the raw ID bytes.
            String strDesc = "";
            String strSize = "";

            // If UpdateFlashInfo leaves either string unassigned, IspCtrl receives an empty string
            // for it.
            UpdateFlashInfo(bManufacturerID, bDeviceID1, bDeviceID2, ref strDesc, ref strSize);

            // The raw ID bytes are passed along with the part's description and size.
            IspCtrl.InvokeUpdateFlashInfo(bManufacturerID, bDeviceID1, bDeviceID2, strDesc, strSize);
        }

        /// <summary>
        /// The status register byte is passed on raw, with no decoding at this level.
        /// </summary>
        public override void InvokeUpdateStatusRegister(byte bStatusRegister)
        {
            IspCtrl.InvokeUpdateStatusRegister(bStatusRegister);
        }
    }
}
