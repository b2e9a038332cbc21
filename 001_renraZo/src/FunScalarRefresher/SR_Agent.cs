using System;
using renraZo.FunIsp;
using renraZo.Util;

namespace renraZo.FunScalarRefresher
{
    /// <summary>
    /// I2C transfers to the scalar through the renraZo chip's SMBus bridge (page 0x09), the same
    /// register protocol DP_Agent uses.
    /// </summary>
    public class SR_Agent
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(SR_Agent));

        private const byte Page_SR = 0x09;
        private const byte Adr_SR_STS = 0x00;
        private const byte Adr_SR_CFG = 0x10;
        private const byte Adr_SR_LST_ERR = 0x11;
        private const byte Adr_SR_WR_LEN = 0x12;
        private const byte Adr_SR_RD_LEN = 0x13;
        private const byte Adr_SR_TRAN_BUF = 0x14;
        private const byte Adr_SR_RD_BUF = 0x17;
        private const byte Adr_SR_TRAN_PATH = 0x97;
        private const byte SR_TRAN_Req_Msk = 0x80;
        private const byte SR_TRAN_TYPE_Read = 0x00;
        private const byte SR_TRAN_TYPE_Write = 0x01;
        private const byte SR_Err_None = 0x0;
        private const byte SR_Err_OK = 0x1;
        private const int SMBus_TimeoutMs = 2000;

        private byte[] bData_WBuf = new byte[2 + 256];

        /// <summary>
        /// Loads the ports and sets the bridge clock (bits 6..4 of 0x97: FAST, 100K, 50K, 25K).
        /// </summary>
        public bool Initial(RefresherConfigSMBusClock clk)
        {
            if (!IspUtil.LoadLpcSetting())
            {
                ScalarRsUtil.strErr = "Load LPC Setting Failed.";
                return false;
            }
            byte bClock = 0x0;
            switch (clk)
            {
                case RefresherConfigSMBusClock.Clock_25KHz: bClock = 0x3; break;
                case RefresherConfigSMBusClock.Clock_50KHz: bClock = 0x2; break;
                case RefresherConfigSMBusClock.Clock_100KHz: bClock = 0x1; break;
            }
            return IspUtil.RegisterWrite("Set Path/Clock Failed.", ref ScalarRsUtil.strErr, Page_SR, Adr_SR_TRAN_PATH, (byte)(bClock << 4));
        }

        /// <summary>
        /// Write: [addr][cmd][data0..n-1]. Read: [addr][cmd][addr|1], then n bytes into bRdData.
        /// </summary>
        public bool I2C_Cmd(bool bWrite, byte bAddr, byte bCmd, int nCnt, byte[] bWrData, byte[] bRdData)
        {
            if (!IspUtil.Register_WaitData("Check TRAN_REQ", ref ScalarRsUtil.strErr, Page_SR, Adr_SR_STS, SR_TRAN_Req_Msk, 0x00, 100)) return false;
            if (!IspUtil.RegisterWrite("Clear SR_LST_ERR Failed.", ref ScalarRsUtil.strErr, Page_SR, Adr_SR_LST_ERR, 0x00)) return false;

            bData_WBuf[0] = bAddr;
            bData_WBuf[1] = bCmd;
            if (bWrite)
            {
                Array.Copy(bWrData, 0, bData_WBuf, 2, nCnt);
                if (!IspUtil.RegisterWrite("Set SR_WR_LEN Failed.", ref ScalarRsUtil.strErr, Page_SR, Adr_SR_WR_LEN, (byte)nCnt)) return false;
                if (!IspUtil.RegisterWR(true, "Write SR_TRAN_BUF Failed.", ref ScalarRsUtil.strErr, Page_SR, Adr_SR_TRAN_BUF, 2 + nCnt, bData_WBuf)) return false;
                if (!IspUtil.RegisterWrite("Set SR_CFG Failed.", ref ScalarRsUtil.strErr, Page_SR, Adr_SR_CFG, SR_TRAN_Req_Msk | SR_TRAN_TYPE_Write)) return false;
            }
            else
            {
                bData_WBuf[2] = (byte)(bAddr | 0x1);
                if (!IspUtil.RegisterWrite("Set SR_RD_LEN Failed.", ref ScalarRsUtil.strErr, Page_SR, Adr_SR_RD_LEN, (byte)nCnt)) return false;
                if (!IspUtil.RegisterWR(true, "Write SR_TRAN_BUF Failed.", ref ScalarRsUtil.strErr, Page_SR, Adr_SR_TRAN_BUF, 3, bData_WBuf)) return false;
                if (!IspUtil.RegisterWrite("Set SR_CFG Failed.", ref ScalarRsUtil.strErr, Page_SR, Adr_SR_CFG, SR_TRAN_Req_Msk | SR_TRAN_TYPE_Read)) return false;
            }

            DateTime dt = DateTime.Now;
            byte bStatus = 0;
            while (true)
            {
                if (!IspUtil.RegisterRead("Read Adr_SR_LST_ERR", ref ScalarRsUtil.strErr, Page_SR, Adr_SR_LST_ERR, ref bStatus)) return false;
                if (bStatus == SR_Err_OK) break;
                if (bStatus != SR_Err_None || DateTime.Now.Subtract(dt).TotalMilliseconds > SMBus_TimeoutMs)
                {
                    log.WarnFormat("SMB error {0}", bStatus);
                    ScalarRsUtil.strErr = (bStatus != SR_Err_None) ? "SMB Error" : "SMB Timeout";
                    return false;
                }
                System.Threading.Thread.Sleep(0);
            }

            if (!bWrite)
                return IspUtil.RegisterWR(false, "Read SR_TRAN_BUF", ref ScalarRsUtil.strErr, Page_SR, Adr_SR_RD_BUF, nCnt, bRdData);
            return true;
        }
    }
}
