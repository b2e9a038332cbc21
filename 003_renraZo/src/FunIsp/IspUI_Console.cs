/*
 * Console form of the ISP UI hooks. History and message text go to standard output with the icon
 * ignored. Flash information only sets IspAction.snFlashSize through UpdateFlashInfo_t, and hooks
 * that are not overridden keep the base class's empty behavior.
 */
using System;
using System.Windows.Forms;

using renraZo.Util;

namespace renraZo.FunIsp
{
    public class IspUI_Console:IspUI_Itf
    {             

        /// <summary>
        /// 更新History的訊息
        /// </summary>
        /// <param name="dataStr"></param>
        public override void InvokeUpdateHistory(string dataStr)
        {
            Console.WriteLine(dataStr);
        }

        /// <summary>
        /// 顯示訊息視窗
        /// </summary>
        /// <param name="strResult"></param>
        public override void InvokeShowMessage(string strResult, MessageBoxIcon msgIcon)
        {
            Console.WriteLine(strResult);
        }

        /// <summary>
        /// The description and size strings are filled in but never printed; the lasting effect is
        /// the value of IspAction.snFlashSize.
        /// </summary>
        public override void InvokeUpdateFlashInfo(byte bManufacturerID, byte bDeviceID1, byte bDeviceID2)
        {
            string outStrDesc = "";
            string outStrSize = "";

            UpdateFlashInfo_t(bManufacturerID, bDeviceID1, bDeviceID2, ref outStrDesc, ref outStrSize);
        }

        public override void InvokeUpdateStatusRegister(byte bStatusRegister)
        {            
        } 
    }
}
