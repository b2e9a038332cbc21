/*
 * Runs I2C transfers through an SMBus master that is exposed as registers on one register page
 * (Page_SR) and reached with IspUtil register calls, and builds on them to erase, program, dump
 * and verify a device's SPI flash, to write or read its DDC-SRAM EDID, and to collect version
 * bytes. Initial must run first, because it picks that page, the path/clock byte and the three I2C
 * target addresses that every later sequence uses. Each transfer is staged by CmdR, CmdR_Multi,
 * CmdW or CmdW_Multi, which fill the shared write buffer and config byte and return the direction
 * flag, and is then run by I2C_Cmd, which retries I2C_Cmd_Sub; replies land in the shared read
 * buffer. DoAction reads DpRsEngine.opInfo, opens the image file as fStream and dispatches to
 * Do_GetVersion, Do_ScalerFW or Do_EDID, and every step reports failure by returning false after
 * setting DpRsEngine.strErr.
 */
using System;
using System.IO;
using renraZo.Util;
using renraZo.FunIsp;

namespace renraZo.FunDpRefresher
{
    public class DP_Agent
    {
        //parameter
        private const long SMBus_Timeout = 20000000;
        /// <summary>
        /// 60000000 ticks is 6 seconds; Dp_ReadStatus and Dp_WaitSpiReady start the clock once and
        /// check it on each pass of their polling loop, so it bounds the whole wait, not a single
        /// poll.
        /// </summary>
        private const long DP701_Timeout = 60000000;
        /// <summary>
        /// Largest payload moved in one transfer; flash pages of 256 bytes are therefore moved in
        /// two halves at in-page offsets 0 and 128.
        /// </summary>
        private const int MaxTranBuf = 128;
        /// <summary>
        /// Total attempts I2C_Cmd makes, not extra retries after a first try: six calls to
        /// I2C_Cmd_Sub at most.
        /// </summary>
        private const byte SMBus_Retry = 6;
        //Version
        private const int VerLen_SIO = 32;
        private const int VerLen_Scaler = 4;
        private const int VerLen_DP = 2;
        private const int VerLen_HDMI = 2;
        //Offset
        private const byte Fw_Version_Address = 0;
        /// <summary>
        /// The DDC-SRAM byte offset where the EDID version read starts. Do_EDID reads offsets 16
        /// through 19 and keeps only 16 and 17.
        /// </summary>
        private const byte Edid_Version_Address = 16;
        //Private SR, page index
        private byte Page_SR = 0x09;
        //Offset
        private const byte Adr_SR_STS = 0x00;
        /// <summary>
        /// Register offsets inside Page_SR. The transfer buffer starts at 0x14; a read request puts
        /// three bytes there, so read data is fetched from 0x17, right after them.
        /// </summary>
        private const byte Adr_SR_CFG = 0x10;
        private const byte Adr_SR_LST_ERR = 0x11;
        private const byte Adr_SR_WR_LEN = 0x12;
        private const byte Adr_SR_RD_LEN = 0x13;
        private const byte Adr_SR_TRAN_BUF = 0x14;
        /// <summary>
        /// Written by Initial. Its bit 7 selects the path and bits 6..4 select the clock.
        /// </summary>
        private const byte Adr_SR_TRAN_PATH = 0x97;
        //bit mapping
        //SR_STS
        private const byte SR_TRAN_Req_Msk = 0x80;//R
        //SR_CFG
        private const byte SR_TRAN_MultiDataRd_Msk = 0x20;
        /// <summary>
        /// With MultiCmdWr set, I2C_Cmd_Sub sends twice the single-write byte count (two
        /// address/command/data groups); with MultiDataRd set, it reads back four times the
        /// requested count.
        /// </summary>
        private const byte SR_TRAN_MultiCmdWr_Msk = 0x10;
        private const byte SR_TRAN_TYPE_Read = 0x00;
        private const byte SR_TRAN_TYPE_Write = 0x01;
        /// <summary>
        /// Clock codes 0 to 4, shifted left by SR_CLK_Sht into the SR_CLK_Msk field; for example
        /// 12.5K gives 4 &lt;&lt; 4 = 0x40.
        /// </summary>
        private const byte SR_CLK_FAST = 0x0;
        private const byte SR_CLK_100K = 0x1;
        private const byte SR_CLK_50K  = 0x2;
        private const byte SR_CLK_25K  = 0x3;
        private const byte SR_CLK_12_5K = 0x4;
        //Adr_SR_TRAN_PATH
        private const byte SR_PATH_P7475 = 0x80;
        private const byte SR_CLK_Msk = 0x70;
        private const byte SR_CLK_Sht = 0x4;
         //Adr_SR_LST_ERR
        private const byte SR_Err_None = 0x0;
        private const byte SR_Err_OK = 0x1;
        private const byte SR_Err_TranTimeout = 0x2;
        private const byte SR_Err_ConfigInvalid = 0x3;
        private const byte SR_Err_BusError = 0x4;
        //Private var
        private byte bSrCfgRead = 0;
        private byte bSrCfgWrite = 0;
        /// <summary>
        /// Layout per transfer: [0] target address, [1] command or offset, then data from [2]; a
        /// read request uses [2] for the address with bit 0 set. The 7 spare bytes beyond 128 cover
        /// the two header bytes of a 128-byte write.
        /// </summary>
        private byte[] bData_WBuf = new byte[MaxTranBuf + 7];
        /// <summary>
        /// Holds the bytes copied back from 0x17 after a read transfer; callers read index 0 for
        /// single-byte registers and indexes 0..127 for flash data.
        /// </summary>
        private byte[] bData_RBuf = new byte[MaxTranBuf + 7];
        /// <summary>
        /// EDID image read from the input file in Do_EDID and kept for the byte-by-byte verify
        /// pass; 256 bytes covers both accepted file sizes.
        /// </summary>
        private byte[] bData_EDID = new byte[256];
        /// <summary>
        /// Public results for callers; DoAction clears all four before Do_GetVersion, so entries a
        /// run does not reach stay zero.
        /// </summary>
        public byte[] bDataVer_SIO = new byte[VerLen_SIO];
        public byte[] bDataVer_Scaler = new byte[VerLen_Scaler];
        public byte[] bDataVer_DP = new byte[VerLen_DP];
        public byte[] bDataVer_HDMI = new byte[VerLen_HDMI];
        /// <summary>
        /// Shared scratch byte: I2C_Cmd_Sub overwrites it with SR_LST_ERR on every poll, and
        /// Do_EDID uses it for read-modify-write values between transfers.
        /// </summary>
        private byte bData = 0;
        /// <summary>
        /// Opened by DoAction for reading (Program) or creating (other actions) and closed there;
        /// Dp_Program, Dp_Read and Do_EDID move its position as they go, so their seeks and
        /// sequential reads depend on that order.
        /// </summary>
        Stream fStream = null;
        /// <summary>
        /// Byte count returned by the last fStream.Read; Dp_Program sends exactly that many bytes
        /// and Dp_Read compares exactly that many.
        /// </summary>
        private int nfReadTmp = 0;
        /// <summary>
        /// I2C target addresses set by Initial; they stay 0x00 until then. page2 carries control
        /// registers, page5 the firmware version bytes, page7 the 256-byte flash page window.
        /// </summary>
        private byte page2_address = 0x00;
        private byte page5_address = 0x00;
        private byte page7_address = 0x00;
        //Log
        public static bool LogProg = false;
        private StreamWriter fLog = null;
        /// <summary>
        /// log4net logger shared by all instances; it receives retry, error and success messages
        /// independently of LogProg.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(DP_Agent));


        #region Log
        /// <summary>
        /// Opens dpflash.log under WelveVan.InstallPath in append mode, so runs add to the same
        /// file; LogPro needs this to have run first when LogProg is set.
        /// </summary>
        private void LogPro_Init()
        {
            if (!LogProg) return;
            fLog = File.AppendText(WelveVan.InstallPath + "dpflash.log");
        }

        /// <summary>
        /// Closes the writer opened by LogPro_Init; DoAction calls the pair around the selected
        /// action.
        /// </summary>
        private void LogPro_End()
        {
            if (!LogProg) return;
            fLog.Close();
        }

        /// <summary>
        /// Writes the text followed by CR and LF as three separate writes.
        /// </summary>
        private void LogPro(string strData)
        {
            if (!LogProg) return;
            fLog.Write(strData);
            fLog.Write('\r');
            fLog.Write('\n');
        }
        #endregion

        #region Utility
        /// <summary>
        /// Initialize DP_Agent and Load LPC Device
        /// </summary>
        /// <returns>Load LPC Setting Success or Fail</returns>
        public bool Initial()
        {
            // Local that hides the bData field; it collects the path/clock byte for SR_TRAN_PATH.
            byte bData = 0;

            // Fails before any register write if the LPC setting cannot be loaded, leaving the
            // page addresses and Page_SR unchanged.
            if (!renraZo.FunIsp.IspUtil.LoadLpcSetting())
            {
                DpRsEngine.strErr = "Load LPC Setting Failed.";
                return false;
            }

            // Addr_1X picks 0x14/0x1A/0x1E; the other choice picks the same three with bit 7 set
            // (0x94/0x9A/0x9E).
            if (DpRsEngine.opInfo.addr == DpCfgAddrSelect.Addr_1X)
            {
                page2_address = 0x14;
                page5_address = 0x1A;
                page7_address = 0x1e;
            }
            else
            {
                page2_address = 0x94;
                page5_address = 0x9A;
                page7_address = 0x9e;
            }

            bData = 0;
            // Builds the path/clock byte; for example P7475 with 50K gives 0x80 | (2 << 4) = 0xA0,
            // and CLK_FAST or an unknown choice leaves the clock field at 0.
            if (DpRsEngine.opInfo.pathSel == DpCfgSmbPath.P7475) bData |= SR_PATH_P7475;
            switch (DpRsEngine.opInfo.clkSel)
            {
                case DpCfgSmbClock.CLK_FAST: bData |= SR_CLK_FAST; break;
                case DpCfgSmbClock.CLK_100K: bData |= (byte)(SR_CLK_100K << SR_CLK_Sht); break;
                case DpCfgSmbClock.CLK_50K: bData |= (byte)(SR_CLK_50K << SR_CLK_Sht); break;
                case DpCfgSmbClock.CLK_25K: bData |= (byte)(SR_CLK_25K << SR_CLK_Sht); break;
                case DpCfgSmbClock.CLK_12_5K: bData |= (byte)(SR_CLK_12_5K << SR_CLK_Sht); break;
                default: bData |= SR_CLK_FAST; break;
            }

            // On the 6683 the path is forced to P7273, in the register value as in the later
            // loops, which take the P7273 single-command branch.
            if (DpRsEngine.opInfo.ioChip == DpCfgIoChip.renraZo_6683)
            {
                DpRsEngine.opInfo.pathSel = DpCfgSmbPath.P7273;
                bData = (byte)(bData & ~SR_PATH_P7475);
                // pageSelect is narrowed to a byte and becomes the page for every SR_* register
                // access from now on.
                Page_SR = (byte)DpRsEngine.opInfo.pageSelect;
            }
            else
            {
                // Resets to the default page, which matters when the same instance ran Initial
                // earlier for the 6683.
                Page_SR = 0x09;
            }
            // On failure RegisterWrite fills DpRsEngine.strErr with the given text; Initial then
            // returns false without logging success.
            if (!renraZo.FunIsp.IspUtil.RegisterWrite("Set Path/Clock Failed.", ref DpRsEngine.strErr, Page_SR, Adr_SR_TRAN_PATH, bData)) return false;
            log.Info("Initial Ok");
            return true;
        }

        /// <summary>
        /// Retries I2C_Cmd_Sub with the same staged buffers, sleeping 1 ms between attempts; on
        /// total failure DpRsEngine.strErr keeps the message from the last attempt.
        /// </summary>
        public bool I2C_Cmd(bool bIsWrite, int nCnt)
        {
            int _n = 0;
            for (_n = 0; _n < SMBus_Retry; _n++)
            {
                if (I2C_Cmd_Sub(bIsWrite, nCnt)) return true;
                // _n is the zero-based attempt that just failed, so the log shows 0 to 5.
                log.WarnFormat("Retry: {0}", _n);
                System.Threading.Thread.Sleep(1);
            }

            return false;
        }

        /// <summary>
        /// One transfer: waits for the master to be idle, loads length and buffer, writes SR_CFG,
        /// polls SR_LST_ERR for completion and, for reads, copies the reply into bData_RBuf. It
        /// relies on bSrCfgRead/bSrCfgWrite and bData_WBuf having been set by a Cmd* call, which is
        /// why callers pass that call as the bIsWrite argument.
        /// </summary>
        public bool I2C_Cmd_Sub(bool bIsWrite, int nCnt)
        {
            // Waits for bit 7 of SR_STS to read 0 before touching any other register.
            if (!renraZo.FunIsp.IspUtil.Register_WaitData("Check TRAN_REQ", ref DpRsEngine.strErr, Page_SR, Adr_SR_STS, SR_TRAN_Req_Msk, 0x00, 100)) return false;

            // Zeroing SR_LST_ERR first keeps a 0x01 left over from the previous transfer from
            // ending the completion poll below before this transfer has run.
            if (!renraZo.FunIsp.IspUtil.RegisterWrite("Clear SR_LST_ERR Failed.", ref DpRsEngine.strErr, Page_SR, Adr_SR_LST_ERR, 0x00)) return false;
            if (bIsWrite)
            {
                // The length register is one byte; callers pass 1 or up to MaxTranBuf, which fits.
                if (!renraZo.FunIsp.IspUtil.RegisterWrite("Set SR_WR_LEN Failed.", ref DpRsEngine.strErr, Page_SR, Adr_SR_WR_LEN, (byte)nCnt)) return false;
                if ((bSrCfgWrite & SR_TRAN_MultiCmdWr_Msk) == 0)
                {
                    // Single-command write sends address, command and nCnt data bytes: nCnt = 1
                    // gives 3 bytes, nCnt = 128 gives 130.
                    if (!renraZo.FunIsp.IspUtil.RegisterWR(true, "Write SR_TRAN_BUF Failed.", ref DpRsEngine.strErr, Page_SR, Adr_SR_TRAN_BUF, (2 + nCnt), bData_WBuf)) return false;
                    LogPro(String.Format("I2C_Cmd_Sub Write: bSrCfgWrite={0} Cnt={1}, Data={2}", bSrCfgWrite, (byte)(nCnt), MideroConverter.ToHexString(bData_WBuf, 0, (2 + nCnt))));
                }
                else
                {
                    // Multi-command write sends two address/command/data groups; with nCnt = 1
                    // this is 2 * 3 = 6 bytes, exactly what CmdW_Multi placed in bData_WBuf.
                    if (!renraZo.FunIsp.IspUtil.RegisterWR(true, "Write SR_TRAN_BUF Failed.", ref DpRsEngine.strErr, Page_SR, Adr_SR_TRAN_BUF, 2 * (2 + nCnt), bData_WBuf)) return false;
                    LogPro(String.Format("I2C_Cmd_Sub Write: bSrCfgWrite={0} Cnt={1}, Data={2}", bSrCfgWrite, (byte)(nCnt), MideroConverter.ToHexString(bData_WBuf, 0, (2 + nCnt) * 2)));
                }
                // SR_CFG is written after length and buffer, so the transfer sees complete data
                // once this byte with bit 7 set arrives.
                if (!renraZo.FunIsp.IspUtil.RegisterWrite("Set SR_CFG Failed.", ref DpRsEngine.strErr, Page_SR, Adr_SR_CFG, bSrCfgWrite)) return false;
            }
            else
            {
                if (!renraZo.FunIsp.IspUtil.RegisterWrite("Set SR_RD_LEN Failed.", ref DpRsEngine.strErr, Page_SR, Adr_SR_RD_LEN, (byte)nCnt)) return false;
                // A read request always loads three bytes: address, register, and the address with
                // bit 0 set.
                if (!renraZo.FunIsp.IspUtil.RegisterWR(true, "Write SR_TRAN_BUF Failed.", ref DpRsEngine.strErr, Page_SR, Adr_SR_TRAN_BUF, 3, bData_WBuf)) return false;
                if (!renraZo.FunIsp.IspUtil.RegisterWrite("Set SR_CFG Failed.", ref DpRsEngine.strErr, Page_SR, Adr_SR_CFG, bSrCfgRead)) return false;
            }

            // Start time for the SMBus_Timeout check; it is taken after SR_CFG is written, so the
            // two seconds cover only the transfer itself.
            DateTime dt = DateTime.Now;
            while (true)
            {
                if (!renraZo.FunIsp.IspUtil.RegisterRead("Read Adr_SR_LST_ERR", ref DpRsEngine.strErr, Page_SR, Adr_SR_LST_ERR, ref bData)) return false;
                if (bData == SR_Err_OK) break;
                if (bData != SR_Err_None)
                {
                    log.Warn("SMB Error");
                    DpRsEngine.strErr = "SMB Error";
                    return false;
                }

                // Sleep(0) yields the thread without a fixed delay, so polling runs as fast as the
                // register reads allow.
                System.Threading.Thread.Sleep(0);
                if (DateTime.Now.Subtract(dt).Ticks > SMBus_Timeout)
                {
                    log.Warn("SMB Timeout");
                    DpRsEngine.strErr = "SMB Timeout";
                    return false;
                }
            }

            if (!bIsWrite)
            {
                // Data is read from offset 0x17, the first byte after the three request bytes
                // loaded at 0x14.
                if ((bSrCfgRead & SR_TRAN_MultiDataRd_Msk) == 0)
                {
                    if (!renraZo.FunIsp.IspUtil.RegisterWR(false, "Read SR_TRAN_BUF", ref DpRsEngine.strErr, Page_SR, 0x17, nCnt, bData_RBuf)) return false;
                    LogPro(String.Format("I2C_Cmd_Sub Read: bSrCfgRead={0} Cnt={1}, WData={2} RData={3}", bSrCfgRead, nCnt, MideroConverter.ToHexString(bData_WBuf, 0, 3), MideroConverter.ToHexString(bData_RBuf, 0, nCnt)));
                }
                else
                {
                    // In multi-data mode four bytes come back per count, so Dp_Dump and Dp_Read
                    // ask for 32 to get 32 * 4 = 128 bytes.
                    if (!renraZo.FunIsp.IspUtil.RegisterWR(false, "Read SR_TRAN_BUF", ref DpRsEngine.strErr, Page_SR, 0x17, nCnt * 4, bData_RBuf)) return false;
                    LogPro(String.Format("I2C_Cmd_Sub Read: bSrCfgRead={0} Cnt={1}, WData={2} RData={3}", bSrCfgRead, nCnt * 4, MideroConverter.ToHexString(bData_WBuf, 0, 3), MideroConverter.ToHexString(bData_RBuf, 0, nCnt * 4)));
                }
            }

            return true;
        }

        /// <summary>
        /// Polls one byte with the read staged by the CmdR in the argument, up to nCnt times with 1
        /// ms sleeps, until (byte &amp; bMask) == bValue. A transfer failure returns false at once
        /// with I2C_Cmd's message; running out of polls sets strErr.
        /// </summary>
        public bool I2C_Cmd_Wait(bool IsWrite, byte bMask, byte bValue, long nCnt, string strErr)
        {
            while (nCnt > 0)
            {
                // Each poll re-sends the same staged read, since bData_WBuf and bSrCfgRead are not
                // changed between iterations.
                if (!I2C_Cmd(false, 1)) return false;
                // For example mask 0x01 and value 0x00 waits until bit 0 is clear.
                if ((bData_RBuf[0] & bMask) == bValue) return true;
                System.Threading.Thread.Sleep(1);
                nCnt--;
            }

            DpRsEngine.strErr = strErr;
            return false;
        }

        /// <summary>
        /// Stages a single-byte-at-a-time read and returns false, the value I2C_Cmd and
        /// I2C_Cmd_Wait take as "not a write"; CmdR therefore has to be called inline as their
        /// argument.
        /// </summary>
        public bool CmdR(byte bAdr, byte bCmd)
        {
            bSrCfgRead = (SR_TRAN_Req_Msk | SR_TRAN_TYPE_Read);
            bData_WBuf[0] = bAdr;
            bData_WBuf[1] = bCmd;
            // Setting bit 0 turns the 8-bit target address into its read form, e.g. 0x14 becomes
            // 0x15.
            bData_WBuf[2] = (byte)(bAdr | 0x1);
            // Presetting 0xFF means a read that copies nothing back leaves a known value rather
            // than the last reply.
            bData_RBuf[0] = 0xFF;
            return false;
        }

        /// <summary>
        /// Same as CmdR but also sets MultiDataRd, so I2C_Cmd_Sub reads back four bytes per
        /// requested count.
        /// </summary>
        public bool CmdR_Multi(byte bAdr, byte bCmd)
        {
            bSrCfgRead = (SR_TRAN_Req_Msk | SR_TRAN_TYPE_Read | SR_TRAN_MultiDataRd_Msk);
            bData_WBuf[0] = bAdr;
            bData_WBuf[1] = bCmd;
            bData_WBuf[2] = (byte)(bAdr | 0x1);
            bData_RBuf[0] = 0xFF;
            return false;
        }

        /// <summary>
        /// Returns true so it can be passed straight into I2C_Cmd as the write flag. Only indexes 0
        /// and 1 are written, so data placed from index 2 beforehand survives; Dp_Program depends
        /// on this.
        /// </summary>
        public bool CmdW(byte bAdr, byte bCmd)
        {
            bSrCfgWrite = (SR_TRAN_Req_Msk | SR_TRAN_TYPE_Write);
            bData_WBuf[0] = bAdr;
            bData_WBuf[1] = bCmd;
            return true;
        }

        /// <summary>
        /// Three-byte form used for single register writes with nCnt = 1: address, register, value.
        /// </summary>
        public bool CmdW(byte bAdr, byte bCmd, byte bData)
        {
            bSrCfgWrite = (SR_TRAN_Req_Msk | SR_TRAN_TYPE_Write);
            bData_WBuf[0] = bAdr;
            bData_WBuf[1] = bCmd;
            bData_WBuf[2] = bData;
            return true;
        }

        /// <summary>
        /// Packs two address/register/value groups into one transfer; Dp_Program, Dp_Dump and
        /// Dp_Read use it outside the P7273 path to set registers 0x8E and 0x8F at once.
        /// </summary>
        public bool CmdW_Multi(byte bAdr, byte bCmd, byte bData, byte bAdr1, byte bCmd1, byte bData1)
        {
            bSrCfgWrite = (SR_TRAN_Req_Msk | SR_TRAN_TYPE_Write | SR_TRAN_MultiCmdWr_Msk);
            bData_WBuf[0] = bAdr;
            bData_WBuf[1] = bCmd;
            bData_WBuf[2] = bData;
            bData_WBuf[3] = bAdr1;
            bData_WBuf[4] = bCmd1;
            bData_WBuf[5] = bData1;
            return true;
        }
        #endregion Utility

        #region Flow Control
        /// <summary>
        /// Do Department Action
        /// </summary>
        /// <returns>Action Flow Success or Fail</returns>
        public bool DoAction()
        {
            // Opens the file, runs one action picked from opInfo, closes the log and the file, and
            // returns the action's result.
            bool bRtn = false;

            if (!DpRsEngine.opInfo.bShowVersion)
            {
                // Program opens an existing image read-only; every other action creates or
                // truncates the output file. Version reads open no file.
                if (DpRsEngine.opInfo.action == DpCfgActionType.Program) fStream = File.Open(DpRsEngine.opInfo.fileName, FileMode.Open, FileAccess.Read, System.IO.FileShare.Read);
                else fStream = File.Open(DpRsEngine.opInfo.fileName, FileMode.Create, FileAccess.Write, System.IO.FileShare.ReadWrite);
            }
            // Logging starts after the file is opened, so a file-open exception leaves the log
            // closed.
            LogPro_Init();
            if (DpRsEngine.opInfo.bShowVersion)
            {
                // Clearing first keeps stale bytes from an earlier run out of results a version
                // read does not fill.
                Array.Clear(bDataVer_SIO, 0, bDataVer_SIO.Length);
                Array.Clear(bDataVer_Scaler, 0, bDataVer_Scaler.Length);
                Array.Clear(bDataVer_DP, 0, bDataVer_DP.Length);
                Array.Clear(bDataVer_HDMI, 0, bDataVer_HDMI.Length);
                bRtn = Do_GetVersion();
            }
            else
            {
                // bScalerFW takes the flash path; otherwise the EDID path runs in the same Program
                // or dump mode.
                if (DpRsEngine.opInfo.bScalerFW) bRtn = Do_ScalerFW();
                else bRtn = Do_EDID();
            }
            LogPro_End();

            // Matches the open above; version runs never opened a stream, so none is closed.
            if (!DpRsEngine.opInfo.bShowVersion)
            {
                fStream.Close();
            }

            return bRtn;
        }        
        #endregion Flow Control

        #region EDID Programming
        /// <summary>
        /// Stop EDID MPU
        /// </summary>
        /// <returns>Stop MPU Success or Fail</returns>
        public bool Dp_StopMPU()
        {
            // Writes 0xC0 then 0x40 to register 0xBC on page2; Dp_ResetMPU repeats these two and
            // ends with 0x00.
            LogPro("Dp_StopMPU--");
            if (!I2C_Cmd(CmdW(page2_address, 0xBC, 0xC0), 1)) return false;
            if (!I2C_Cmd(CmdW(page2_address, 0xBC, 0x40), 1)) return false;
            return true;
        }
        /// <summary>
        /// Reset EDID MPU
        /// </summary>
        /// <returns>Reset MPU Success or Fail</returns>
        public bool Dp_ResetMPU()
        {
            // Clears register 0xF3 first, which undoes the DDC-SRAM selection Do_EDID set there,
            // then steps 0xBC through 0xC0, 0x40 and 0x00.
            LogPro("Dp_ResetMPU--");
            if (!I2C_Cmd(CmdW(page2_address, 0xF3, 0x00), 1)) return false;
            if (!I2C_Cmd(CmdW(page2_address, 0xBC, 0xC0), 1)) return false;
            if (!I2C_Cmd(CmdW(page2_address, 0xBC, 0x40), 1)) return false;
            if (!I2C_Cmd(CmdW(page2_address, 0xBC, 0x00), 1)) return false;
            return true;
        }
        /// <summary>
        /// Enable Write Function
        /// </summary>
        /// <returns>Enable Write Success or Fail</returns>
        public bool Dp_WriteEnable()
        {
            // Like the other flash commands, the sequence is framed by 0xB0 = 0x03 before and 0xB0
            // = 0x02 after; 0x90 receives the byte(s), 0x92 one less than the number of bytes
            // written to 0x90, and 0x93 is written last. It finishes by polling status through
            // Dp_ReadStatus.
            LogPro("Dp_WriteEnable--");
            //step1
            if (!I2C_Cmd(CmdW(page2_address, 0xB0, 0x03), 1)) return false;
            //step2
            if (!I2C_Cmd(CmdW(page2_address, 0x90, 0x06), 1)) return false;
            //step3
            if (!I2C_Cmd(CmdW(page2_address, 0x92, 0x00), 1)) return false;
            //step4
            if (!I2C_Cmd(CmdW(page2_address, 0x93, 0x05), 1)) return false;
            //step5
            if (!I2C_Cmd(CmdW(page2_address, 0xB0, 0x02), 1)) return false;
            //step6
            if (!Dp_ReadStatus()) return false;
            return true;
        }
        /// <summary>
        /// Read Status Register
        /// </summary>
        /// <returns>Read Status Success or Fail</returns>
        public bool Dp_ReadStatus()
        {
            LogPro("Dp_ReadStatus--");
            // Taken once before the loop, so DP701_Timeout bounds all passes together.
            DateTime dt = DateTime.Now;
            while (true)
            {
                //step1
                if (!I2C_Cmd(CmdW(page2_address, 0x90, 0x05), 1)) return false;
                //step2
                if (!I2C_Cmd(CmdW(page2_address, 0x92, 0x00), 1)) return false;
                //step3
                if (!I2C_Cmd(CmdW(page2_address, 0x93, 0x01), 1)) return false;
                //step4
                if (!I2C_Cmd_Wait(CmdR(page2_address, 0x93), 0x01, 0x00, 1000, "Wait for SPI command done: Timeout")) return false;
                //step5
                if (!I2C_Cmd(CmdR(page2_address, 0x91), 1)) return false;
                // Each pass re-issues the full request, waits for bit 0 of 0x93 to clear (up to
                // 1000 one-byte polls), then reads 0x91; the loop ends when bit 0 of that byte is
                // 0.
                LogPro("Dp_ReadStatus: Wait bData_RBuf[0] bit0=0");
                if ((bData_RBuf[0] & 0x01) == 0x00) break;
                //step6
                if (DateTime.Now.Subtract(dt).Ticks > DP701_Timeout)
                {
                    DpRsEngine.strErr = "Wait for SPI module ready: Timeout";
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Wait for SPI ready
        /// </summary>
        /// <returns>Wait SPI Ready Success or Fail</returns>
        public bool Dp_WaitSpiReady()
        {
            LogPro("Dp_WaitSpiReady--");
            // Before the status loop, waits for bits 2 and 3 (mask 0x0C) of register 0x9E to read
            // 0; the loop after it is the same as Dp_ReadStatus.
            if (!I2C_Cmd_Wait(CmdR(page2_address, 0x9e), 0x0c, 0x00, 1000, "Wait for SPI module ready: Timeout")) return false;
            DateTime dt = DateTime.Now;
            while (true)
            {
                //step1
                if (!I2C_Cmd(CmdW(page2_address, 0x90, 0x05), 1)) return false;
                //step2
                if (!I2C_Cmd(CmdW(page2_address, 0x92, 0x00), 1)) return false;
                //step3
                if (!I2C_Cmd(CmdW(page2_address, 0x93, 0x01), 1)) return false;
                //step4
                if (!I2C_Cmd_Wait(CmdR(page2_address, 0x93), 0x01, 0x00, 1000, "Wait for SPI command done: Timeout")) return false;
                //step5
                if (!I2C_Cmd(CmdR(page2_address, 0x91), 1)) return false;
                LogPro("Dp_WaitSpiReady: Wait bData_RBuf[0] bit0=0");
                if ((bData_RBuf[0] & 0x01) == 0x00) break;
                //step6
                if (DateTime.Now.Subtract(dt).Ticks > DP701_Timeout)
                {
                    DpRsEngine.strErr = "Wait for SPI module ready: Timeout";
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Write Status Register
        /// </summary>
        /// <param name="bStatus"></param>
        /// <returns>Write Status Register Success or Fail</returns>
        public bool Dp_WriteStatusRegister(byte bStatus)
        {
            // Writes two bytes into 0x90, 0x01 then bStatus, so 0x92 is set to 1; Do_ScalerFW
            // passes 0x00 before erasing and 0x8C after verifying.
            LogPro("Dp_WriteStatusRegister--");
            //step1
            if (!Dp_WriteEnable()) return false;
            //step2
            if (!I2C_Cmd(CmdW(page2_address, 0xB0, 0x03), 1)) return false;
            //step3
            if (!I2C_Cmd(CmdW(page2_address, 0x90, 0x01), 1)) return false;
            //step4
            if (!I2C_Cmd(CmdW(page2_address, 0x90, bStatus), 1)) return false;
            //step5
            if (!I2C_Cmd(CmdW(page2_address, 0x92, 0x01), 1)) return false;
            //step6
            if (!I2C_Cmd(CmdW(page2_address, 0x93, 0x05), 1)) return false;
            //step7
            if (!I2C_Cmd(CmdW(page2_address, 0xB0, 0x02), 1)) return false;
            //step8
            if (!Dp_WaitSpiReady()) return false;
            return true;
        }
        /// <summary>
        /// Erase Full Chip
        /// </summary>
        /// <returns>Chip Erase Success or Fail</returns>
        public bool Dp_ChipErase()
        {
            // Unlike Dp_WriteStatusRegister, this waits for readiness before writing 0xB0 = 0x02.
            LogPro("Dp_ChipErase--");
            //step1
            if (!Dp_WriteEnable()) return false;
            // Updates the UI status text through FMain; it does not affect the device sequence.
            FMain.InvokeSetStatusLabel(1, "Chip Erase");
            //step2
            if (!I2C_Cmd(CmdW(page2_address, 0xB0, 0x03), 1)) return false;
            //step3
            if (!I2C_Cmd(CmdW(page2_address, 0x90, 0x60), 1)) return false;
            //step4
            if (!I2C_Cmd(CmdW(page2_address, 0x92, 0x00), 1)) return false;
            //step5
            if (!I2C_Cmd(CmdW(page2_address, 0x93, 0x05), 1)) return false;
            //step6
            if (!Dp_WaitSpiReady()) return false;
            //step7
            if (!I2C_Cmd(CmdW(page2_address, 0xB0, 0x02), 1)) return false;
            return true;
        }
        /// <summary>
        /// Program Data in File to Chip
        /// </summary>
        /// <param name="nBank"></param>
        /// <returns>Program Data to Chip Success or Fail</returns>
        public bool Dp_Program(int nBank)
        {
            // Programs nBank consecutive banks from the file's current position, starting at bank
            // 0, page 0; each bank is 256 pages of 256 bytes (64 KiB). Writing 0x20 then 0x00 to
            // 0x82 with 100 ms between precedes the page loop.
            LogPro(String.Format("Dp_Program-- nBank={0}", nBank));
            //step1
            if (!I2C_Cmd(CmdW(page2_address, 0x82, 0x20), 1)) return false;
            //step2
            System.Threading.Thread.Sleep(100);
            if (!I2C_Cmd(CmdW(page2_address, 0x82, 0x00), 1)) return false;
            //step3
            for (int nCnt0 = 0; nCnt0 < nBank; nCnt0++)
            {
                // Page nCnt1 of bank nCnt0 is selected through 0x8E (page) and 0x8F (bank), so the
                // flash address is bank * 65536 + page * 256 + in-page offset.
                for (int nCnt1 = 0; nCnt1 < 256; nCnt1++)
                {
                    FMain.InvokeSetStatusLabel(1, String.Format("Program:  Bank {0}  Page {1}", nCnt0, nCnt1));
                    //step3-1
                    if (DpRsEngine.opInfo.pathSel == DpCfgSmbPath.P7273)
                    {
                        // Two separate one-byte writes on P7273; Initial forces this path on the
                        // 6683.
                        if (!I2C_Cmd(CmdW(page2_address, 0x8e, (byte)nCnt1), 1)) return false;
                        if (!I2C_Cmd(CmdW(page2_address, 0x8f, (byte)nCnt0), 1)) return false;
                    }
                    else
                    {
                        // Both selection registers go out in one multi-command transfer on the
                        // other path.
                        if (!I2C_Cmd(CmdW_Multi(page2_address, 0x8e, (byte)nCnt1, page2_address, 0x8f, (byte)nCnt0), 1)) return false;
                    }
                    //step3-2
                    for (int nCnt2 = 0; nCnt2 < 256; nCnt2 += MaxTranBuf)
                    {
                        // File data is read into bData_WBuf from index 2 before CmdW runs; CmdW
                        // only sets indexes 0 and 1, so the 128 data bytes stay behind the header.
                        fStream.Read(bData_WBuf, 2, MaxTranBuf);
                        // nCnt2 is the in-page offset, 0 or 128, sent as the command byte to the
                        // page7 window.
                        if (!I2C_Cmd(CmdW(page7_address, (byte)nCnt2), MaxTranBuf)) return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Read Data in Chip to File
        /// </summary>
        /// <param name="nBank"></param>
        /// <returns>Read Data to File Success or Fail</returns>
        public bool Dp_Dump(int nBank)
        {
            // Dumps nBank banks from bank 0, page 0 into fStream, appending 128 bytes per transfer
            // in bank, page and offset order.
            LogPro(String.Format("Dp_Dump-- nBank={0}", nBank));
            for (int nCnt0 = 0; nCnt0 < nBank; nCnt0++)
            {
                for (int nCnt1 = 0; nCnt1 < 256; nCnt1++)
                {
                    FMain.InvokeSetStatusLabel(1, String.Format("Dump:  Bank {0}  Page {1}", nCnt0, nCnt1));
                    //step1-1
                    if (DpRsEngine.opInfo.pathSel == DpCfgSmbPath.P7273)
                    {
                        if (!I2C_Cmd(CmdW(page2_address, 0x8e, (byte)nCnt1), 1)) return false;
                        if (!I2C_Cmd(CmdW(page2_address, 0x8f, (byte)nCnt0), 1)) return false;
                    }
                    else
                    {
                        if (!I2C_Cmd(CmdW_Multi(page2_address, 0x8e, (byte)nCnt1, page2_address, 0x8f, (byte)nCnt0), 1)) return false;
                    }
                    //step1-2
                    for (int nCnt2 = 0; nCnt2 < 256; nCnt2 += MaxTranBuf)
                    {
                        if (DpRsEngine.opInfo.pathSel == DpCfgSmbPath.P7273)
                        {
                            // P7273 uses single-data reads of 128 bytes.
                            if (!I2C_Cmd(CmdR(page7_address, (byte)nCnt2), MaxTranBuf)) return false;
                        }
                        else
                        {
                            // Multi-data mode returns four bytes per count, so 32 yields the same
                            // 128 bytes.
                            if (!I2C_Cmd(CmdR_Multi(page7_address, (byte)nCnt2), 32)) return false;
                        }
                        // Always writes a full 128 bytes, so the output is exactly nBank * 65536
                        // bytes on success.
                        fStream.Write(bData_RBuf, 0, MaxTranBuf);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Erase Data in Chip
        /// </summary>
        /// <returns>Erase Data in Chip Success or Fail</returns>
        public bool Dp_BlockErase()
        {
            // Erases each region in opInfo.dpEraseInfo: nCount blocks from u32Addr, each preceded
            // by Dp_WriteEnable and followed by Dp_WaitSpiReady and 0xB0 = 0x02.
            LogPro("Dp_BlockErase--");
            uint u32Addr = 0;
            FMain.InvokeSetStatusLabel(1, "Erase");
            //step1
            for (int nCnt0 = 0; nCnt0 < DpRsEngine.opInfo.nDpEraseCnt; nCnt0++)
            {
                //step1-1
                for (int nCnt1 = 0; nCnt1 < DpRsEngine.opInfo.dpEraseInfo[nCnt0].nCount; nCnt1++)
                {
                    //step1-1-1
                    if (!Dp_WriteEnable()) return false;
                    if (DpRsEngine.opInfo.dpEraseInfo[nCnt0].bIs4K)
                    {
                        // 4 KiB step: for example u32Addr 0x010000 and nCnt1 = 2 gives 0x012000.
                        u32Addr = (uint)(DpRsEngine.opInfo.dpEraseInfo[nCnt0].u32Addr + nCnt1 * 4 * 1024);
                        //set 4kByte
                        if (!I2C_Cmd(CmdW(page2_address, 0xB0, 0x03), 1)) return false;
                        if (!I2C_Cmd(CmdW(page2_address, 0x90, 0x20), 1)) return false;
                        // The block address goes out as bits 23..16 and 15..8 followed by a fixed
                        // 0x00, so bits 7..0 of the base are not sent; 0x012000 becomes 0x01,
                        // 0x20, 0x00. The 0x92 value 3 matches the four bytes written to 0x90.
                        if (!I2C_Cmd(CmdW(page2_address, 0x90, (byte)((u32Addr & 0xFF0000) >> 16)), 1)) return false;
                        if (!I2C_Cmd(CmdW(page2_address, 0x90, (byte)((u32Addr & 0x00FF00) >> 8)), 1)) return false;
                        if (!I2C_Cmd(CmdW(page2_address, 0x90, 0x00), 1)) return false;
                        //set 4k byte end
                        if (!I2C_Cmd(CmdW(page2_address, 0x92, 0x03), 1)) return false;//0x03
                        if (!I2C_Cmd(CmdW(page2_address, 0x93, 0x05), 1)) return false;//0x05
                    }
                    else
                    {
                        // 64 KiB step: for example u32Addr 0x020000 and nCnt1 = 1 gives 0x030000,
                        // sent as 0x03, 0x00, 0x00.
                        u32Addr = (uint)(DpRsEngine.opInfo.dpEraseInfo[nCnt0].u32Addr + nCnt1 * 64 * 1024);
                        //set 64kByte
                        if (!I2C_Cmd(CmdW(page2_address, 0xB0, 0x03), 1)) return false;
                        if (!I2C_Cmd(CmdW(page2_address, 0x90, 0xD8), 1)) return false;
                        if (!I2C_Cmd(CmdW(page2_address, 0x90, (byte)((u32Addr & 0xFF0000) >> 16)), 1)) return false;
                        if (!I2C_Cmd(CmdW(page2_address, 0x90, (byte)((u32Addr & 0x00FF00) >> 8)), 1)) return false;
                        if (!I2C_Cmd(CmdW(page2_address, 0x90, 0x00), 1)) return false;
                        //set 64k byte end
                        if (!I2C_Cmd(CmdW(page2_address, 0x92, 0x03), 1)) return false;
                        if (!I2C_Cmd(CmdW(page2_address, 0x93, 0x05), 1)) return false;
                    }
                    //step1-2
                    if (!Dp_WaitSpiReady()) return false;
                    //step1-3
                    if (!I2C_Cmd(CmdW(page2_address, 0xB0, 0x02), 1)) return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Program Action
        /// </summary>
        /// <returns>Program Action Success or Fail</returns>
        public bool Dp_Program()
        {
            // Programs each range in opInfo.dpReadWriteInfo: starts at the range's bank and page,
            // writes uiLen bytes from the file in chunks of at most 128, and moves to the next
            // page and, after page 255, the next bank.
            LogPro("Dp_Program--");
            uint u32Addr1 = 0;
            uint u32Addr2 = 0;
            uint u32Addr3 = 0;
            uint u32Count = 0;
            //step1
            if (!I2C_Cmd(CmdW(page2_address, 0x82, 0x20), 1)) return false;
            //step2
            System.Threading.Thread.Sleep(100);
            if (!I2C_Cmd(CmdW(page2_address, 0x82, 0x00), 1)) return false;
            //step3
            for (int nCnt0 = 0; nCnt0 < DpRsEngine.opInfo.nDpReadWriteCnt; nCnt0++)
            {
                u32Addr3 = 0;
                // Splits uiAddr into bank (bits 23 and up) and page (bits 15..8); for 0x012300
                // that is bank 1, page 0x23. Bits 7..0 are dropped, so writing starts at offset 0
                // of that page.
                u32Addr1 = DpRsEngine.opInfo.dpReadWriteInfo[nCnt0].uiAddr / 256 / 256;
                u32Addr2 = (DpRsEngine.opInfo.dpReadWriteInfo[nCnt0].uiAddr & 0xFF00) >> 8;
                // USER_DEFINE images are read from file offset 0 for every range; other images
                // from the offset equal to the range's flash address.
                fStream.Seek(DpRsEngine.opInfo.imageType == DpCfgImageType.USER_DEFINE ? 0 : DpRsEngine.opInfo.dpReadWriteInfo[nCnt0].uiAddr, System.IO.SeekOrigin.Begin);

                while (true)
                {
                    // The first pass starts at the range's page; after page 255 the outer loop
                    // resets the page to 0 and moves to the next bank.
                    for (; u32Addr2 < 256; u32Addr2++)
                    {
                        FMain.InvokeSetStatusLabel(1, String.Format("Program:  Bank {0}  Page {1}", u32Addr1, u32Addr2));
                        //step3-1
                        if (DpRsEngine.opInfo.pathSel == DpCfgSmbPath.P7273)
                        {
                            if (!I2C_Cmd(CmdW(page2_address, 0x8e, (byte)u32Addr2), 1)) return false;
                            if (!I2C_Cmd(CmdW(page2_address, 0x8f, (byte)u32Addr1), 1)) return false;
                        }
                        else
                        {
                            if (!I2C_Cmd(CmdW_Multi(page2_address, 0x8e, (byte)u32Addr2, page2_address, 0x8f, (byte)u32Addr1), 1)) return false;
                        }
                        //step3-2
                        u32Count = DpRsEngine.opInfo.dpReadWriteInfo[nCnt0].uiLen - u32Addr3;
                        // Chunk size is fixed per page at min(remaining, 128); for uiLen 0x180 it
                        // is 128 on the first two pages' worth, giving chunks at offsets 0 and
                        // 128, then 128 again for the last 128 bytes.
                        if (u32Count > MaxTranBuf) u32Count = MaxTranBuf;

                        // The step equals the chunk size, so a page gets 256 / chunk transfers
                        // unless the range ends first.
                        for (int nCnt2 = 0; nCnt2 < 256; nCnt2 += (int)u32Count)
                        {
                            // Data goes to bData_WBuf from index 2, and the transfer length is
                            // what the read actually returned.
                            nfReadTmp = fStream.Read(bData_WBuf, 2, (int)u32Count);
                            if (!I2C_Cmd(CmdW(page7_address, (byte)nCnt2), nfReadTmp)) return false;
                            // u32Addr3 counts bytes sent for this range; for uiAddr 0x012300 and
                            // uiLen 0x180, page 0x23 brings it to 256 and the first chunk of page
                            // 0x24 to 384, which ends the range.
                            u32Addr3 += (uint)nfReadTmp;
                            // The goto leaves both the page loop and the endless bank loop once
                            // exactly uiLen bytes are sent.
                            if (u32Addr3 == DpRsEngine.opInfo.dpReadWriteInfo[nCnt0].uiLen) goto _End;
                        }
                    }
                    // Page wraps to 0 and the bank advances, so a range can cross 64 KiB
                    // boundaries.
                    u32Addr2 = 0;
                    u32Addr1++;
                }
            _End:
                u32Count = 0;
            }
            return true;
        }
        /// <summary>
        /// Read or Verify Action
        /// </summary>
        /// <returns>Read or Verify Action Success or Fail</returns>
        public bool Dp_Read()
        {
            // Reads each range back: in Program mode it compares against the image file, otherwise
            // it writes the data into the output file at the offset equal to the flash address,
            // zero-filling gaps before each range.
            LogPro("Dp_Read--");
            uint u32Addr1 = 0;
            uint u32Addr2 = 0;
            uint u32Addr3 = 0;
            uint u32Count = 0;
            uint u32Pos = 0;
            for (int nCnt0 = 0; nCnt0 < DpRsEngine.opInfo.nDpReadWriteCnt; nCnt0++)
            {
                u32Addr3 = 0;
                u32Addr1 = DpRsEngine.opInfo.dpReadWriteInfo[nCnt0].uiAddr / 256 / 256;
                u32Addr2 = (DpRsEngine.opInfo.dpReadWriteInfo[nCnt0].uiAddr & 0xFF00) >> 8;
                // Verify seeks exactly as Dp_Program did, so file and flash bytes line up.
                if (DpRsEngine.opInfo.action == DpCfgActionType.Program)
                {
                    fStream.Seek(DpRsEngine.opInfo.imageType == DpCfgImageType.USER_DEFINE ? 0 : DpRsEngine.opInfo.dpReadWriteInfo[nCnt0].uiAddr, System.IO.SeekOrigin.Begin);
                }
                else
                {
                    // u32Pos tracks the output length across ranges; for ranges at 0x1000 (length
                    // 0x100) and 0x3000, this writes 0x1000 zeros, then 0x1F00 more before the
                    // second range.
                    while (u32Pos < DpRsEngine.opInfo.dpReadWriteInfo[nCnt0].uiAddr)
                    {
                        u32Pos++;
                        fStream.WriteByte(0x00);
                    }
                    // Counts the range's bytes in advance, because the loop below writes exactly
                    // uiLen of them.
                    u32Pos += DpRsEngine.opInfo.dpReadWriteInfo[nCnt0].uiLen;
                }


                while (true)
                {
                    for (; u32Addr2 < 256; u32Addr2++)
                    {
                        FMain.InvokeSetStatusLabel(1, String.Format("Dump:  Bank {0}  Page {1}", u32Addr1, u32Addr2));
                        //step3-1
                        if (DpRsEngine.opInfo.pathSel == DpCfgSmbPath.P7273)
                        {
                            if (!I2C_Cmd(CmdW(page2_address, 0x8e, (byte)u32Addr2), 1)) return false;
                            if (!I2C_Cmd(CmdW(page2_address, 0x8f, (byte)u32Addr1), 1)) return false;
                        }
                        else
                        {
                            if (!I2C_Cmd(CmdW_Multi(page2_address, 0x8e, (byte)u32Addr2, page2_address, 0x8f, (byte)u32Addr1), 1)) return false;
                        }
                        //step3-2
                        u32Count = DpRsEngine.opInfo.dpReadWriteInfo[nCnt0].uiLen - u32Addr3;
                        // Only u32Count bytes of each 128-byte read are compared or written, which
                        // trims the last chunk of a range.
                        if (u32Count > MaxTranBuf) u32Count = MaxTranBuf;

                        // Unlike Dp_Program, the step is always 128 because every read fetches a
                        // full 128 bytes.
                        for (int nCnt2 = 0; nCnt2 < 256; nCnt2 += MaxTranBuf)
                        {
                            if (DpRsEngine.opInfo.pathSel == DpCfgSmbPath.P7273)
                            {
                                if (!I2C_Cmd(CmdR(page7_address, (byte)nCnt2), MaxTranBuf)) return false;
                            }
                            else
                            {
                                if (!I2C_Cmd(CmdR_Multi(page7_address, (byte)nCnt2), 32)) return false;
                            }

                            // Program mode verifies; any other action stores the data.
                            if (DpRsEngine.opInfo.action == DpCfgActionType.Program)
                            {
                                // File bytes go into bData_WBuf from index 0, which is safe
                                // because no write transfer follows before the next CmdR rewrites
                                // indexes 0..2.
                                nfReadTmp = fStream.Read(bData_WBuf, 0, (int)u32Count);
                                for (int nCnt3 = 0; nCnt3 < nfReadTmp; nCnt3++)
                                {
                                    if (bData_WBuf[nCnt3] != bData_RBuf[nCnt3])
                                    {
                                        // On the first mismatch, checks whether every byte read in
                                        // this chunk is 0xFF; only then does the message carry the
                                        // "(0xFF)" tag, otherwise the plain message is used.
                                        for (int _n = 0; _n < nfReadTmp; _n++)
                                        {
                                            if (bData_RBuf[_n] != 0xFF) break;
                                            if (_n == (nfReadTmp - 1))
                                            {
                                                // Offset = bank * 65536 + page * 256 + chunk offset
                                                // + byte index; bank 1, page 0x23, chunk 128, byte 5
                                                // gives 0x12385.
                                                DpRsEngine.strErr = String.Format("Verify failed. offset=0x{0:X2} (0xFF)", u32Addr1 * 256 * 256 + u32Addr2 * 256 + nCnt2 + nCnt3);
                                                return false;
                                            }
                                        }

                                        DpRsEngine.strErr = String.Format("Verify failed. offset=0x{0:X2}", u32Addr1 * 256 * 256 + u32Addr2 * 256 + nCnt2 + nCnt3);
                                        return false;
                                    }
                                }
                                u32Addr3 += (uint)nfReadTmp;
                                if (u32Addr3 == DpRsEngine.opInfo.dpReadWriteInfo[nCnt0].uiLen) goto _End;
                            }
                            else
                            {
                                // Writes u32Count bytes, so the last chunk of a range is cut to
                                // the remaining length.
                                fStream.Write(bData_RBuf, 0, (int)u32Count);

                                // Advances by u32Count rather than a read count, so uiLen is
                                // reached exactly.
                                u32Addr3 += u32Count;
                                if (u32Addr3 == DpRsEngine.opInfo.dpReadWriteInfo[nCnt0].uiLen) goto _End;
                            }
                        }
                    }
                    u32Addr2 = 0;
                    u32Addr1++;
                }
            _End:
                u32Count = 0;
            }
            return true;
        }
        /// <summary>
        /// Do EDID Programming
        /// </summary>
        /// <returns>Do EDID Programming Success or Fail</returns>
        public bool Do_EDID()
        {
            // Selects the DP, HDMI/DVI or third EDID port via register 0xF3, routes the ports and
            // DDC-SRAM through read-modify-write of 0xA7..0xB7, optionally writes the file's EDID
            // byte by byte, then reads bytes back to verify, dump or take the version. The MPU is
            // stopped before and reset after unless bDoNot_MPU_Action is set.
            int nEdidLen = 0;
            int nCnt = 0;

            //Stop MCU
            if (!DpRsEngine.opInfo.bDoNot_MPU_Action)
            {
                // A failure after this point returns without calling Dp_ResetMPU.
                if (!Dp_StopMPU()) return false;
            }
            //Enable DDC SRAM Access
            if (!I2C_Cmd(CmdR(page2_address, 0xF3), 1)) return false;
            // Read-modify-write of 0xF3: the two bits the comments name are cleared through
            // InvMaskBit_Byte, then the low bits get 0, 1 or 2 for DP, HDMI/DVI or the other
            // selection.
            bData = bData_RBuf[0];
            bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(1));//bDecode_3X=false
            bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(0));//bExclusive_DDC=false
            if (DpRsEngine.opInfo.edidSel == DpCfgEdidSel.DP_EDID) bData = (byte)(bData | 0x00);
            else if (DpRsEngine.opInfo.edidSel == DpCfgEdidSel.HDMI_DVI_EDID) bData = (byte)(bData | 0x01);
            else bData = (byte)(bData | 0x02);
            // bData is passed by value into CmdW and stored in bData_WBuf[2] before I2C_Cmd runs,
            // which matters because the transfer's status polling overwrites the bData field.
            if (!I2C_Cmd(CmdW(page2_address, 0xF3, bData), 1)) return false;

            // Reads 0xF3 back; the value lands in bData_RBuf and is not used further.
            if (!I2C_Cmd(CmdR(page2_address, 0xF3), 1)) return false;

            //Demux
            if (DpRsEngine.opInfo.edidSel == DpCfgEdidSel.DP_EDID)
            {
                //Set PORTB_DP12SOURCE_DISABLE
                if (!I2C_Cmd(CmdR(page2_address, 0xB7), 1)) return false;
                bData = bData_RBuf[0];
                bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(2));
                if (!I2C_Cmd(CmdW(page2_address, 0xB7, bData), 1)) return false;
                //Select Source to Normal Video Port
                if (!I2C_Cmd(CmdR(page2_address, 0xB2), 1)) return false;
                bData = bData_RBuf[0];
                bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(1));
                if (!I2C_Cmd(CmdW(page2_address, 0xB2, bData), 1)) return false;
            }
            else if (DpRsEngine.opInfo.edidSel == DpCfgEdidSel.HDMI_DVI_EDID)
            {
                //Set PORTC_HDMI_DISABLE
                if (!I2C_Cmd(CmdR(page2_address, 0xB7), 1)) return false;
                bData = bData_RBuf[0];
                bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(3));
                if (!I2C_Cmd(CmdW(page2_address, 0xB7, bData), 1)) return false;
                //Select Source to Normal Video Port
                if (!I2C_Cmd(CmdR(page2_address, 0xB2), 1)) return false;
                bData = bData_RBuf[0];
                bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(7));
                if (!I2C_Cmd(CmdW(page2_address, 0xB2, bData), 1)) return false;

                //Decode Invert
                if (!I2C_Cmd(CmdR(page2_address, 0xB3), 1)) return false;
                bData = bData_RBuf[0];
                bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(1));
                bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(0));
                if (!I2C_Cmd(CmdW(page2_address, 0xB3, bData), 1)) return false;
                //Select Source to Normal Video Port
                if (!I2C_Cmd(CmdR(page2_address, 0xB2), 1)) return false;
                bData = bData_RBuf[0];
                bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(2));
                if (!I2C_Cmd(CmdW(page2_address, 0xB2, bData), 1)) return false;
            }
            else
            {
                //Set PORTC_HDMI_DISABLE
                if (!I2C_Cmd(CmdR(page2_address, 0xB6), 1)) return false;
                // The selection that is neither DP nor HDMI/DVI works on 0xB6 and 0xB7 instead of
                // 0xB7 and 0xB2.
                bData = bData_RBuf[0];
                bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(3));
                if (!I2C_Cmd(CmdW(page2_address, 0xB6, bData), 1)) return false;
                //Select Source to Normal Video Port
                if (!I2C_Cmd(CmdR(page2_address, 0xB7), 1)) return false;
                bData = bData_RBuf[0];
                bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(6));
                if (!I2C_Cmd(CmdW(page2_address, 0xB7, bData), 1)) return false;
            }

            //Enable DP or HDMI/DVI DDC-SRAM
            if (DpRsEngine.opInfo.edidSel == DpCfgEdidSel.DP_EDID)
            {
                if (!I2C_Cmd(CmdR(page2_address, 0xAA), 1)) return false;
                bData = bData_RBuf[0];
                bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(7));
                if (!I2C_Cmd(CmdW(page2_address, 0xAA, bData), 1)) return false;
            }
            else if (DpRsEngine.opInfo.edidSel == DpCfgEdidSel.HDMI_DVI_EDID)
            {
                if (!I2C_Cmd(CmdR(page2_address, 0xAB), 1)) return false;
                bData = bData_RBuf[0];
                bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(0));
                if (!I2C_Cmd(CmdW(page2_address, 0xAB, bData), 1)) return false;
            }
            else
            {
                if (!I2C_Cmd(CmdR(page2_address, 0xAA), 1)) return false;
                bData = bData_RBuf[0];
                bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(0));
                if (!I2C_Cmd(CmdW(page2_address, 0xAA, bData), 1)) return false;
            }

            //Connect DDC-SRAM to Normal DDC Port
            if (DpRsEngine.opInfo.edidSel == DpCfgEdidSel.DP_EDID)
            {
                if (!I2C_Cmd(CmdR(page2_address, 0xA7), 1)) return false;
                bData = bData_RBuf[0];
                bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(7));
                if (!I2C_Cmd(CmdW(page2_address, 0xA7, bData), 1)) return false;
            }
            else if (DpRsEngine.opInfo.edidSel == DpCfgEdidSel.HDMI_DVI_EDID)
            {
                if (!I2C_Cmd(CmdR(page2_address, 0xA8), 1)) return false;
                bData = bData_RBuf[0];
                bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(0));
                if (!I2C_Cmd(CmdW(page2_address, 0xA8, bData), 1)) return false;
            }
            else
            {
                if (!I2C_Cmd(CmdR(page2_address, 0xA7), 1)) return false;
                bData = bData_RBuf[0];
                bData = (byte)(bData & MideroConverter.InvMaskBit_Byte(0));
                if (!I2C_Cmd(CmdW(page2_address, 0xA7, bData), 1)) return false;
            }
            //Write to DDC-SRAM
            if (!DpRsEngine.opInfo.bShowVersion)
            {
                if (DpRsEngine.opInfo.action == DpCfgActionType.Program)
                {
                    // Only 128- or 256-byte files are accepted, matching one or two EDID blocks;
                    // anything else fails before any SRAM write.
                    if(fStream.Length != 128 && fStream.Length != 256)
                    {
                        DpRsEngine.strErr = "The length of input file is invalid. (128/256 bytes)";
                        return false;
                    }

                    // The whole file is read at once into bData_EDID; a short read fails the run.
                    nCnt = fStream.Read(bData_EDID, 0, (int)fStream.Length);
                    if (nCnt != fStream.Length)
                    {
                        DpRsEngine.strErr = "Read file failed.";
                        return false;
                    }

                    // Each byte is its own transaction: 0xC0 = 0xA0, 0xC1 = offset, 0xC2 = data,
                    // 0xC4 = 0x00, then 0xC5 = 0x01, followed by the completion wait and result
                    // check.
                    for (int nCnt0 = 0; nCnt0 < nCnt; nCnt0++)
                    {
                        FMain.InvokeSetStatusLabel(1, String.Format("Write Data: {0}", nCnt0));

                        if (!I2C_Cmd(CmdW(page2_address, 0xC0, 0xA0), 1)) return false;
                        if (!I2C_Cmd(CmdW(page2_address, 0xC1, (byte)nCnt0), 1)) return false;
                        if (!I2C_Cmd(CmdW(page2_address, 0xC2, bData_EDID[nCnt0]), 1)) return false;
                        if (!I2C_Cmd(CmdW(page2_address, 0xC4, 0x00), 1)) return false;
                        if (!I2C_Cmd(CmdW(page2_address, 0xC5, 0x01), 1)) return false;
                        //Check the result of transaction
                        DateTime d1 = DateTime.Now;
                        DateTime d2 = DateTime.Now;
                        while (true)
                        {
                            if (!I2C_Cmd(CmdR(page2_address, 0x9D), 1)) return false;//Read SPI_CFG[7:0], 0x002D[7:0]
                            if ((bData_RBuf[0] & 0x02) == 0x02) // Write One Clear SPI_CFG[1], 0x002D[1] 
                            {
                                if (!I2C_Cmd(CmdW(page2_address, 0x9D, 0x02), 1)) return false;
                                break;
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(1);
                                d2 = DateTime.Now;
                                // The completion wait allows 2000 ms, polling 0x9D every
                                // millisecond; it restarts for every byte.
                                if (d2.Subtract(d1).TotalMilliseconds >= 2000)
                                {
                                    DpRsEngine.strErr = "Check the result of transaction: Timeout";
                                    return false;
                                }
                            }
                        }
                        bData_RBuf[0] = 0xFF;
                        if (!I2C_Cmd(CmdR(page2_address, 0xC6), 1)) return false;
                        // Register 0xC6 must read 0x00 after completion, or the whole write fails
                        // at this offset.
                        if (bData_RBuf[0] != 0x00)
                        {
                            DpRsEngine.strErr = "Check the result of transaction: Failed";
                            return false;
                        }
                    }
                }
            }
            //Set total length to be transfer
            if (!DpRsEngine.opInfo.bShowVersion)
            {
                if (DpRsEngine.opInfo.action == DpCfgActionType.Program)
                {
                    // In Program mode the verify pass covers the file length, 128 or 256.
                    nEdidLen = (int)fStream.Length;
                }
                else
                {
                    // For a dump, opInfo.nEdidLen of 0 means 128 bytes and any other value means
                    // 256.
                    if (DpRsEngine.opInfo.nEdidLen == 0) nEdidLen = 128;
                    else nEdidLen = 256;
                }
            }
            else
            {
                // Version reads stop before offset 20; together with the start at
                // Edid_Version_Address this reads offsets 16 to 19.
                nEdidLen = 20;
            }
            //Do read or verify action
            int nCnt2 = 0;
            if (DpRsEngine.opInfo.bShowVersion) nCnt2 = Edid_Version_Address;
            for (; nCnt2 < nEdidLen; nCnt2++)
            {
                FMain.InvokeSetStatusLabel(1, String.Format("Read Data: {0}", nCnt2));

                //Read Data
                if (!I2C_Cmd(CmdW(page2_address, 0xC0, 0xA1), 1)) return false;
                // The read transaction is the write one with 0xA1 instead of 0xA0 in 0xC0 and no
                // data byte in 0xC2.
                if (!I2C_Cmd(CmdW(page2_address, 0xC1, (byte)nCnt2), 1)) return false;
                if (!I2C_Cmd(CmdW(page2_address, 0xC4, 0x00), 1)) return false;
                if (!I2C_Cmd(CmdW(page2_address, 0xC5, 0x01), 1)) return false;
                //Check the result of transaction
                DateTime d1 = DateTime.Now;
                DateTime d2 = DateTime.Now;
                while (true)
                {
                    if (!I2C_Cmd(CmdR(page2_address, 0x9D), 1)) return false;//Read SPI_CFG[7:0], 0x002D[7:0]
                    if ((bData_RBuf[0] & 0x02) == 0x02) // Write One Clear SPI_CFG[1], 0x002D[1] 
                    {
                        if (!I2C_Cmd(CmdW(page2_address, 0x9D, 0x02), 1)) return false;
                        break;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(1);
                        d2 = DateTime.Now;
                        if (d2.Subtract(d1).TotalMilliseconds >= 2000)
                        {
                            DpRsEngine.strErr = "Check the result of transaction: Timeout";
                            return false;
                        }
                    }
                }
                bData_RBuf[0] = 0xFF;
                if (!I2C_Cmd(CmdR(page2_address, 0xC6), 1)) return false;
                if (bData_RBuf[0] != 0x00)
                {
                    DpRsEngine.strErr = "Check the result of transaction: Failed";
                    return false;
                }
                //Read data back
                if (!I2C_Cmd(CmdR(page2_address, 0xC3), 1)) return false;
                // The byte just read from 0xC3 is in bData_RBuf[0].
                if (!DpRsEngine.opInfo.bShowVersion)
                {
                    if (DpRsEngine.opInfo.action == DpCfgActionType.Program)
                    {
                        // Verifies against the image kept in bData_EDID; the first difference
                        // fails with its offset in hex.
                        if(bData_EDID[nCnt2] != bData_RBuf[0])
                        {
                            DpRsEngine.strErr = String.Format("Verify failed. offset=0x{0:X2}", nCnt2);
                            return false;
                        }
                    }
                    else
                    {
                        // Dumps append one byte per offset, so the file ends up 128 or 256 bytes
                        // long.
                        fStream.WriteByte(bData_RBuf[0]);
                    }
                }
                else
                {
                    // Do_GetVersion, the caller that runs this with bShowVersion set, assigns
                    // edidSel to DP or HDMI/DVI first, so _bTmp gets an array on that path.
                    byte[] _bTmp = null;
                    if (DpRsEngine.opInfo.edidSel == DpCfgEdidSel.DP_EDID) _bTmp = bDataVer_DP;
                    else if (DpRsEngine.opInfo.edidSel == DpCfgEdidSel.HDMI_DVI_EDID) _bTmp = bDataVer_HDMI;

                    if (nCnt2 == Edid_Version_Address) _bTmp[0] = bData_RBuf[0];
                    else if (nCnt2 == Edid_Version_Address + 1) _bTmp[1] = bData_RBuf[0];
                }
            }

            //Start MCU
            if (!DpRsEngine.opInfo.bDoNot_MPU_Action)
            {
                // Restarts the MPU with the same flag check as the stop at the start.
                if (!Dp_ResetMPU()) return false;
            }
            return true;
        }
        /// <summary>
        /// Sets 0xB0 = 0x03, then writes six fixed values to 0xDA one by one in this order; the
        /// first failing write ends the sequence.
        /// </summary>
        private bool Enable_DP701_MappingFunction()
        {
            //Enable mapping function when using DP701
            if (!I2C_Cmd(CmdW(page2_address, 0xB0, 0x03), 1)) return false;
            // Set mapping function enabled flag
            if (!I2C_Cmd(CmdW(page2_address, 0xDA, 0xAA), 1)) return false;
            if (!I2C_Cmd(CmdW(page2_address, 0xDA, 0x55), 1)) return false;
            if (!I2C_Cmd(CmdW(page2_address, 0xDA, 0x50), 1)) return false;
            if (!I2C_Cmd(CmdW(page2_address, 0xDA, 0x41), 1)) return false;
            if (!I2C_Cmd(CmdW(page2_address, 0xDA, 0x52), 1)) return false;
            if (!I2C_Cmd(CmdW(page2_address, 0xDA, 0x44), 1)) return false;
            return true;
        }
        /// <summary>
        /// A single 0x00 written to 0xDA; Do_ScalerFW calls it on every failure after enabling the
        /// mapping and once on success.
        /// </summary>
        private bool Disable_DP701_MappingFunction()
        {
            LogPro("Disable DP701 mapping function--");
            if (!I2C_Cmd(CmdW(page2_address, 0xDA, 0x00), 1)) return false;
            return true;
        }
        /// <summary>
        /// Do Scaler FW Programming
        /// </summary>
        /// <returns>Do Scaler FW Programming Success or Fail</returns>
        public bool Do_ScalerFW()
        {
            //Stop MCU
            if (!Dp_StopMPU()) return false;
            // The same framed command pattern as Dp_WriteEnable, with 0x04 written to 0x90,
            // followed by a status poll.
            LogPro("Reset SPI--");
            //Reset SPI
            //step1
            if (!I2C_Cmd(CmdW(page2_address, 0xB0, 0x03), 1)) return false;
            //step2
            if (!I2C_Cmd(CmdW(page2_address, 0x90, 0x04), 1)) return false;
            //step3
            if (!I2C_Cmd(CmdW(page2_address, 0x92, 0x00), 1)) return false;
            //step4
            if (!I2C_Cmd(CmdW(page2_address, 0x93, 0x05), 1)) return false;
            //step5
            if (!I2C_Cmd(CmdW(page2_address, 0xB0, 0x02), 1)) return false;

            LogPro("Enable Write--");

            //Polling finished
            if (!Dp_ReadStatus()) return false;

            //Set flash Status Register protection
            if (!Dp_WriteStatusRegister(0x00)) return false;

            //Enable mapping function when using DP701
            if (!Enable_DP701_MappingFunction())
            {
                // Cleanup on failure is best effort: the disable result is ignored and the MPU is
                // not restarted, so the original error text stays in strErr unless the disable
                // overwrites it.
                Disable_DP701_MappingFunction();
                return false;
            }

            // Erase and program run only for Program; Dp_Read runs in every case and either
            // verifies the programmed data or dumps the flash.
            if (DpRsEngine.opInfo.action == DpCfgActionType.Program)
            {
                //Erase memory data
                if (!Dp_BlockErase())
                {
                    Disable_DP701_MappingFunction();
                    return false;
                }

                //Program Data
                if (!Dp_Program())
                {
                    Disable_DP701_MappingFunction();
                    return false;
                }
            }

            //Read/Verify
            if (!Dp_Read())
            {
                Disable_DP701_MappingFunction();
                return false;
            }

            //Set flash Status Register protection
            if (!Dp_WriteStatusRegister(0x8C))
            {
                Disable_DP701_MappingFunction();
                return false;
            }

            //Polling finished
            if (!Dp_ReadStatus())
            {
                Disable_DP701_MappingFunction();
                return false;
            }

            //Disable mapping function when using DP701
            if (!Disable_DP701_MappingFunction()) return false;

            //Start MCU
            if (!Dp_ResetMPU()) return false;

            // On this path status 0x8C has been written, the mapping disabled and the MPU reset;
            // every earlier failure returns with the MPU still stopped.
            return true;
        }
        /// <summary>
        /// Get Version
        /// </summary>
        /// <returns>Get Version Success or Fail</returns>
        public bool Do_GetVersion()
        {
            // The IO chip decides the register page and length: page 3 and 16 bytes for the 6681,
            // page 6 and 32 bytes for the 6683; any other chip reads no SIO bytes.
            int Adr_SIO = 0;
            int Offset_SIO = 0;
            int nCnt_SIO = 0;
            if (DpRsEngine.opInfo.ioChip == DpCfgIoChip.renraZo_6681)
            {
                Adr_SIO = 3;
                Offset_SIO = 0;
                nCnt_SIO = 16;
            }
            else if (DpRsEngine.opInfo.ioChip == DpCfgIoChip.renraZo_6683)
            {
                Adr_SIO = 6;
                Offset_SIO = 0;
                nCnt_SIO = 32;
            }


            for (int nCnt0 = 0; nCnt0 < nCnt_SIO; nCnt0++)
            {
                // Reads byte nCnt0 of that page directly with IspUtil, not through the SMBus
                // transfer path.
                if (!renraZo.FunIsp.IspUtil.RegisterRead("Clear SR_LST_ERR Failed.", ref DpRsEngine.strErr, (byte)Adr_SIO, (byte)(nCnt0 + Offset_SIO), ref bDataVer_SIO[nCnt0])) return false;
            }

            //Ver_Scaler
            if (!I2C_Cmd(CmdR(page5_address, Fw_Version_Address), bDataVer_Scaler.Length))
            {
                // On a failed scaler read, Dp_StopMPU is called and its result ignored before
                // returning false.
                Dp_StopMPU();
                return false;
            }
            // The four bytes come from offset Fw_Version_Address on the page5 target, read in
            // single-data mode.
            for (int nCnt0 = 0; nCnt0 < bDataVer_Scaler.Length; nCnt0++)
            {
                bDataVer_Scaler[nCnt0] = bData_RBuf[nCnt0];
            }
            //Ver_DP
            if (DpRsEngine.opInfo.bVer_DP)
            {
                // Overwrites opInfo.edidSel so Do_EDID targets DP; the HDMI branch below does the
                // same, and the last choice stays in opInfo after this returns.
                DpRsEngine.opInfo.edidSel = DpCfgEdidSel.DP_EDID;
                if (!Do_EDID())
                {
                    Dp_StopMPU();
                    return false;
                }
            }
            //Ver_HDMI
            if (DpRsEngine.opInfo.bVer_HDMI)
            {
                DpRsEngine.opInfo.edidSel = DpCfgEdidSel.HDMI_DVI_EDID;
                if (!Do_EDID())
                {
                    Dp_StopMPU();
                    return false;
                }
            }
            // Returns true even when neither EDID version is requested; the version arrays then
            // hold only SIO and scaler bytes.
            return true;
        }
        #endregion EDID Programming
    }

}
