/*
 * Every UI hook in the base class is an empty virtual method, so a subclass overrides only what it
 * can display and the other calls do nothing. Three helpers set the shared IspAction.snFlashSize
 * and format it into a size string. One matches the flash ID bytes against the list loaded from
 * CfgIsp, one picks the size from IspUtil.ChipTypeMMIO, and one uses a fixed size. Two plain
 * version records follow, and each one's Clear sets every field to an empty string.
 */
using System.Windows.Forms;

using renraZo.Util;

namespace renraZo.FunIsp
{
    /// <summary>
    /// 外掛的UI裡所有可以被呼叫的Thread method
    /// </summary>
    public class IspUI_Itf
    {
        #region Interface defination

        /// <summary>
        /// 鎖定視窗
        /// </summary>
        public virtual void InvokeLockControl()
        {

        }

        /// <summary>
        /// 解除鎖定視窗
        /// </summary>
        public virtual void InvokeUnlockControl()
        {

        }

        /// <summary>
        /// 將工作中的Label恢復成閒置狀態，並此視窗並不是Thread。)
        /// </summary>
        public virtual void InvokeResetStatus()
        {

        }

        /// <summary>
        /// 顯示Label的文字內容
        /// </summary>
        /// <param name="nIdx"></param>
        /// <param name="str"></param>
        public virtual void InvokeSetStatusLabel(int nIdx, string str)
        {

        }

        /// <summary>
        /// 計數器開始，並顯示TIMER
        /// </summary>
        public virtual void InvokeTimerStart()
        {

        }

        /// <summary>
        /// 計數器結束
        /// </summary>
        public virtual void InvokeTimerEnd()
        {

        }

        /// <summary>
        /// 已不使用
        /// </summary>
        public virtual void InvokeTimerAllStart()
        {

        }

        /// <summary>
        /// 已不使用
        /// </summary>
        public virtual void InvokeTimerAllEnd()
        {

        }

        /// <summary>
        /// 更新進展條
        /// </summary>
        /// <param name="nValue"></param>
        public virtual void InvokeUpdateProgress(int nValue)
        {           
        }

        /// <summary>
        /// 將Progress恢復成閒置狀態
        /// </summary>
        public virtual void InvokeDisableProgress()
        {            
        }

        /// <summary>
        /// 在history中顯示訊息
        /// </summary>
        /// <param name="dataStr"></param>
        public virtual void InvokeUpdateHistory(string dataStr)
        {            
        }

        /// <summary>
        /// 顯示MessageBox內容
        /// </summary>
        /// <param name="strResult"></param>
        /// <param name="msgIcon">MessageBox顯示Icon的標記</param>
        public virtual void InvokeShowMessage(string strResult, MessageBoxIcon msgIcon)
        {            
        }

        /// <summary>
        /// 已不使用
        /// </summary>
        public virtual void InvokeUpdateFlashInfo()
        {            
        }
        
        /// <summary>
        /// 顯示Flash memory的Information
        /// </summary>
        /// <param name="bManufacturerID"></param>
        /// <param name="bDeviceID1"></param>
        /// <param name="bDeviceID2"></param>
        public virtual void InvokeUpdateFlashInfo(byte bManufacturerID, byte bDeviceID1, byte bDeviceID2)
        {            
        }
       
        public virtual void InvokeUpdateStatusRegister(byte bStatusRegister)
        {
            
        }
        #endregion  

        #region Supplement Flash IC Information recognition
        /// <summary>
        /// Starts from "UNKNOW" and a size of 0, so when no entry matches, both strings stay
        /// "UNKNOW" and IspAction.snFlashSize stays 0.
        /// </summary>
        public void UpdateFlashInfo(byte bManufacturerID, byte bDeviceID1, byte bDeviceID2, ref string strDesc, ref string strSize)
        {
            strDesc = "UNKNOW";
            strSize = "UNKNOW";
            IspAction.snFlashSize = 0;

            // The flash table is loaded from CfgIsp on every call.
            CfgIsp config = CfgIsp.Load();

            // The first entry whose ManufacturerID[0] equals bManufacturerID and whose DeviceID[0]
            // equals bDeviceID2 wins; bDeviceID1 takes no part in the match.
            foreach (FlashInfo info in config.FlashInfos)
            {
                // Check Manufacturer ID
                if (info.ManufacturerID[0] != bManufacturerID)
                {                    
                    continue;
                }

                // Check Device ID
                if (info.DeviceID[0] != bDeviceID2)
                {                    
                    continue;
                }

                // Match Flash IC information
                strDesc = info.Description;
                IspAction.snFlashSize = info.Size;
                break;
            }
            // Whole megabytes print in M and everything else in K: 0x200000 gives "2M bytes", and
            // 0x80000 (524288, not a multiple of 1048576) gives "512K bytes".
            if (IspAction.snFlashSize != 0)
            {
                if (IspAction.snFlashSize % 1048576 == 0)
                    strSize = string.Format("{0}M bytes", IspAction.snFlashSize / 1024 / 1024);
                else
                    strSize = string.Format("{0}K bytes", IspAction.snFlashSize / 1024);
            }
        }

        /// <summary>
        /// The ID bytes are not consulted. The description is a fixed text, and the size depends
        /// only on IspUtil.ChipTypeMMIO: 0x80000 gives "512K bytes" and 0x40000 gives "256K bytes".
        /// </summary>
        public void UpdateFlashInfo_t(byte bManufacturerID, byte bDeviceID1, byte bDeviceID2, ref string strDesc, ref string strSize)
        {
            strDesc = "UNKNOW";
            strSize = "UNKNOW";
            IspAction.snFlashSize = 0;

            strDesc = "Winbond";

            if (IspUtil.ChipTypeMMIO == true)
                IspAction.snFlashSize = 0x80000;
            else
                IspAction.snFlashSize = 0x40000;

            if (IspAction.snFlashSize != 0)
            {
                if (IspAction.snFlashSize % 1048576 == 0)
                    strSize = string.Format("{0}M bytes", IspAction.snFlashSize / 1024 / 1024);
                else
                    strSize = string.Format("{0}K bytes", IspAction.snFlashSize / 1024);
            } 
        }

        /// <summary>
        /// Always sets a size of 0x80000, so strSize becomes "512K bytes". strDesc is never
        /// assigned, so the caller's value is kept.
        /// </summary>
        public void UpdateFlashInfo(ref string strDesc, ref string strSize)
        {
            IspAction.snFlashSize = 0x80000;

            if (IspAction.snFlashSize != 0)
            {
                if (IspAction.snFlashSize % 1048576 == 0)
                    strSize = string.Format("{0}M bytes", IspAction.snFlashSize / 1024 / 1024);
                else
                    strSize = string.Format("{0}K bytes", IspAction.snFlashSize / 1024);
            }
        }

        #endregion
    }


    public class renraZoVersion
    {
        public string strIspVersion;
        public string strOemVersion;
        public string strHWID;
        public string strCustomerID;
        public string strBuild;
        public string strVersion;
        public string strProfile;
        /// <summary>
        /// Sets every field to an empty string, not null, so the fields can be concatenated or
        /// formatted straight after Clear.
        /// </summary>
        public void Clear()
        {
            strIspVersion   = "";
            strOemVersion   = "";
            strHWID         = "";
            strCustomerID   = "";
            strBuild        = "";
            strVersion      = "";
            strProfile      = "";
        }
    }

    public class renraZoVersion6683
    {
        public string strIspVersion;        
        public string strIspBuild;
        public string strOemVersion;
        public string strRomVersion;
        public string strChipID;
        public string strCustomerID;
        public string strBuild;
        public string strVersion;
        public string strProfile;
        /// <summary>
        /// Resets all nine fields to an empty string.
        /// </summary>
        public void Clear()
        {
            strIspVersion   =   "";
            strIspBuild     =   "";
            strOemVersion   =   "";
            strRomVersion   =   "";
            strChipID       =   "";
            strCustomerID   =   "";
            strBuild        =   "";
            strVersion      =   "";
            strProfile      =   "";
        }
    }
}
