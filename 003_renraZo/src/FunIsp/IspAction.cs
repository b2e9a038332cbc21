using System;
using System.IO;
using System.Windows.Forms;
using log4net;
using renraZo.Util;

namespace renraZo.FunIsp
{
    /// <summary>
    /// One ISP job: ExecuteAction takes the settings into opInfo, IspProcess runs them through the
    /// transport (LPC, MMIO or the debug port) and reports each step to UiObj. The exit code is the
    /// ErrCode of the step that failed, or ErrCode.OK.
    /// </summary>
    public class IspAction
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(IspAction));

        /// <summary>
        /// Bytes a program or read command moves; it never crosses a 256-byte flash page.
        /// </summary>
        const int nDataBlock = 0x80;

        /// <summary>
        /// The ISP header at 0xFF0 (HWID, customer ID, build, version) and its padding up to the
        /// end of the first 4K.
        /// </summary>
        const int nIspSignatureSize = 0x10;

        public static IspUI_Itf UiObj = null;
        public static IspAction instance = new IspAction();
        public static CfgIspChipSel chipSel;
        public static int flashSel;
        public static IspItf transportObj;
        /// <summary>
        /// Data to program, index 0 at flash address gOperOffset.
        /// </summary>
        public static byte[] sDataWrite;
        /// <summary>
        /// Read-back buffer, index = flash address.
        /// </summary>
        public static byte[] sDataReadAsFlashSize;
        public static int snFlashSize;
        public static string strErrDescription = "";

        public IspOperationInfo opInfo = new IspOperationInfo();
        public int gOperOffset;
        public int gOperSize;
        public int gEraseOffset;
        public int gEraseSize;

        bool bReady = false;

        #region Prepare
        /// <summary>
        /// Mode 0 takes the action from the saved CfgIsp.OpConfig, 1 programs and 2 dumps.
        /// </summary>
        public static bool ExecuteAction(string fileName, int mode)
        {
            OpConfig opConfig = CfgIsp.Load().OpConfig;
            if (mode == 1)
                opConfig.IdxAction = (int)IspActionEnum.Program;
            else if (mode == 2)
                opConfig.IdxAction = (int)IspActionEnum.Dump;
            instance.opInfo.ispInterface = (opConfig.IdxInterface == 0) ? IspInterfaceEnum.Lpc : IspInterfaceEnum.DebugPort;
            return ExecuteAction(fileName, opConfig);
        }

        /// <summary>
        /// Fills opInfo from opConfig and checks the file. On bad input the exit code is set and
        /// the message shown.
        /// </summary>
        public static bool ExecuteAction(string fileName, OpConfig opConfig)
        {
            IspOperationInfo info = instance.opInfo;

            info.fileName = fileName;
            info.ispAction = (IspActionEnum)opConfig.IdxAction;
            info.ispType = (IspTypeEnum)opConfig.IdxType;
            info.codeOffset = IspUtil.GetCodeOffset(opConfig.IdxCodeOffset);
            info.codeSize = (CodeSizeEnum)opConfig.IdxCodeSize;
            info.ispCodeSize = (IspCodeSizeEnum)opConfig.IdxIspCodeSize;
            info.ispEndType = (IspEndTypeEnum)opConfig.IspEndType;
            info.bDupUserMode = opConfig.DuplicateUserMode;
            info.bIspSignatureProc = opConfig.IspSignatureProcess;
            info.eraseUnitSize = (EraseUnit)opConfig.EraseUnitSize;
            PrepareStatusRegister(opConfig);

            // Size 0 means the whole flash ("All").
            info.offset = 0;
            info.size = 0;
            if (opConfig.PartialDatas != null && opConfig.PartialDatas.Default == 1)
            {
                info.offset = opConfig.PartialDatas.UserDefineOffset;
                info.size = opConfig.PartialDatas.UserDefineSize;
            }

            instance.bReady = false;
            if (info.ispAction == IspActionEnum.Program && !File.Exists(fileName))
                return Refuse(ErrCode.ReadFile, string.Format("File not exist: {0}", fileName));
            if (info.ispAction == IspActionEnum.Dump && string.IsNullOrEmpty(fileName))
                return Refuse(ErrCode.PrepareDump, "No dump file given.");

            instance.bReady = true;
            return true;
        }

        /// <summary>
        /// Status register cleared before program and erase, and set to FlashStatus after them
        /// (and by WriteFlashStatus).
        /// </summary>
        public static void PrepareStatusRegister(CfgIsp config)
        {
            PrepareStatusRegister(config.OpConfig);
        }

        static void PrepareStatusRegister(OpConfig opConfig)
        {
            instance.opInfo.bSetStatusRegInit = opConfig.UpdateFlashStatusRegisterInitial;
            instance.opInfo.bStatusRegInit = 0x00;
            instance.opInfo.bSetStatusRegFinal = opConfig.UpdateFlashStatusRegisterFinal;
            instance.opInfo.bStatusRegFinal = opConfig.FlashStatus;
        }

        static bool Refuse(int nErr, string strMsg)
        {
            Environment.ExitCode = nErr;
            UiObj.InvokeShowMessage(string.Format("{0}\nExitCode={1}", strMsg, nErr), MessageBoxIcon.Error);
            return false;
        }
        #endregion

        #region Process
        /// <summary>
        /// Console entry: chip and ports come from the console settings.
        /// </summary>
        public void IspProcess(ConsoleISPConfig ispConfig)
        {
            chipSel = ispConfig.ChipSel;
            flashSel = ispConfig.FlashSel;
            opInfo.ispInterface = IspInterfaceEnum.Lpc;
            // The console goes on after a refused ExecuteAction; its exit code is already set.
            if (!bReady)
                return;
            Process(ispConfig);
        }

        /// <summary>
        /// Thread entry: chip, flash and transport were set by the caller, ports come from
        /// CfgIsp.xml.
        /// </summary>
        public void IspProcess()
        {
            Process(null);
        }

        void Process(ConsoleISPConfig ispConfig)
        {
            UiObj.InvokeLockControl();
            UiObj.InvokeTimerStart();
            UiObj.InvokeSetStatusLabel(0, opInfo.ispAction.ToString());

            int nErr;
            try
            {
                nErr = Run(ispConfig);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                nErr = ErrCode.Err;
            }

            Environment.ExitCode = nErr;
            UiObj.InvokeTimerEnd();
            UiObj.InvokeDisableProgress();
            UiObj.InvokeUnlockControl();
            if (nErr == ErrCode.OK)
                UiObj.InvokeShowMessage("OK", MessageBoxIcon.Information);
            else
                UiObj.InvokeShowMessage(string.Format("Failed {0}\nExitCode={1}", strErrDescription, nErr), MessageBoxIcon.Error);
            UiObj.InvokeResetStatus();
        }

        int Run(ConsoleISPConfig ispConfig)
        {
            strErrDescription = "";
            // The debug port keeps the adapter the caller set; LPC gets a transport of its own.
            if (opInfo.ispInterface == IspInterfaceEnum.Lpc)
                transportObj = (IspUtil.ChipTypeMMIO || chipSel == CfgIspChipSel.NCT6692) ? (IspItf)new IspItfMmio() : new IspItfLpc();

            if (!(ispConfig == null ? transportObj.Initial() : transportObj.Initial(ispConfig)))
                return ErrCode.GetBaseAddress;
            if (opInfo.ispAction == IspActionEnum.DumpRomCode)
                return DumpRomCode();
            if (!transportObj.EnterIsp())
                return ErrCode.EnterIsp;

            int nErr = RunAction();

            if (!transportObj.EndIsp(opInfo.ispEndType))
                log.Error("EndIsp failed.");
            transportObj.Finialize();
            return nErr;
        }

        int RunAction()
        {
            if (!transportObj.GetFlashInfo())
                return ErrCode.GetFlashInfo;
            if (snFlashSize == 0)
                return ErrCode.FlashSizeUnknow;
            sDataReadAsFlashSize = new byte[snFlashSize];

            switch (opInfo.ispAction)
            {
                case IspActionEnum.Program:
                    return Program();
                case IspActionEnum.Dump:
                    return Dump();
                case IspActionEnum.GetFlashInfo:
                    return ErrCode.OK;
                case IspActionEnum.ReadFlashStatus:
                    return transportObj.ReadStatusRegister() ? ErrCode.OK : ErrCode.ReadStatusRegister;
                case IspActionEnum.WriteFlashStatus:
                    if (!transportObj.WriteEnable(true))
                        return ErrCode.WriteEnable;
                    if (!transportObj.WriteStatusRegister(opInfo.bStatusRegFinal))
                        return ErrCode.WriteStatusRegister;
                    transportObj.WriteEnable(false);
                    return transportObj.ReadStatusRegister() ? ErrCode.OK : ErrCode.ReadStatusRegister;
                case IspActionEnum.ChipErase:
                    if (!transportObj.WriteEnable(true))
                        return ErrCode.WriteEnable;
                    if (!transportObj.ChipErase())
                        return ErrCode.ChipErase;
                    transportObj.WriteEnable(false);
                    return ErrCode.OK;
            }
            return ErrCode.NotSupport;
        }

        /// <summary>
        /// The region of the partial data, or the whole flash when no size is given.
        /// </summary>
        void GetRegion(out int nOffset, out int nSize)
        {
            nOffset = (opInfo.size > 0) ? opInfo.offset : 0;
            nSize = (opInfo.size > 0) ? opInfo.size : snFlashSize;
        }

        /// <summary>
        /// Reads the code size from the EC's code space through the debug ports (space and start
        /// address of CfgIsp's Type_SIO6681Memory) into the file.
        /// </summary>
        int DumpRomCode()
        {
            Type_SIO6681Memory mem = CfgIsp.Load().Type_SIO6681Memory;
            byte[] data = new byte[IspUtil.GetCodeSize(opInfo.codeSize)];
            UiObj.InvokeUpdateHistory(string.Format("Dump ROM code 0x{0:X} bytes", data.Length));
            if (!IspUtil.DbgCodeRead(mem.Space[0], (uint)mem.Address.ToInt(), data.Length, ref data))
                return Fail(ErrCode.ReadData_RomCode, "Read ROM code failed.");
            return SaveDump(data, 0, data.Length);
        }

        int Dump()
        {
            int nOffset = 0, nSize = snFlashSize;
            if (opInfo.ispType == IspTypeEnum.PartialData)
                GetRegion(out nOffset, out nSize);
            if (nOffset < 0 || nOffset + nSize > snFlashSize)
                return Fail(ErrCode.CheckInputData_PartialData2, "Region exceeds the flash size.");

            UiObj.InvokeUpdateHistory(string.Format("Dump 0x{0:X} bytes from 0x{1:X}", nSize, nOffset));
            int nErr = Read(nOffset, nSize);
            if (nErr != ErrCode.OK)
                return nErr;
            return SaveDump(sDataReadAsFlashSize, nOffset, nSize);
        }

        int SaveDump(byte[] data, int nOffset, int nSize)
        {
            try
            {
                using (FileStream fs = new FileStream(opInfo.fileName, FileMode.Create, FileAccess.Write))
                    fs.Write(data, nOffset, nSize);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return Fail(ErrCode.SaveDump1, ex.Message);
            }
            UiObj.InvokeUpdateHistory(string.Format("Saved {0}", opInfo.fileName));
            return ErrCode.OK;
        }

        /// <summary>
        /// Works out where the file goes (one address, or two for a duplicated user mode image),
        /// then erases, programs and verifies each copy. A user mode image is laid out from
        /// address 0, as ImageMerge reads it: its part after the ISP area is programmed.
        /// </summary>
        int Program()
        {
            byte[] fileData;
            try
            {
                fileData = File.ReadAllBytes(opInfo.fileName);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return Fail(ErrCode.LoadFile, ex.Message);
            }

            int nIspSize = IspUtil.GetIspCodeSize(opInfo.ispCodeSize);
            int nUserSize = IspUtil.GetUserModeCodeSize(opInfo.codeSize, opInfo.ispCodeSize);
            int nCodeSize = IspUtil.GetCodeSize(opInfo.codeSize);
            int nSize;
            int[] addrs;
            int nErrFit;
            int nFileOffset = 0;
            switch (opInfo.ispType)
            {
                case IspTypeEnum.Full:
                    // The MMIO chip has no ISP/user-mode layout: its image fills the flash.
                    addrs = new int[] { opInfo.codeOffset };
                    nSize = IspUtil.ChipTypeMMIO ? snFlashSize : opInfo.bDupUserMode ? nIspSize + nUserSize * 2 : nCodeSize;
                    nErrFit = ErrCode.PrepareProgram_FullImage;
                    break;
                case IspTypeEnum.Isp:
                    addrs = new int[] { opInfo.codeOffset };
                    nSize = nIspSize;
                    nErrFit = ErrCode.PrepareProgram_Isp;
                    break;
                case IspTypeEnum.UserMode:
                    addrs = opInfo.bDupUserMode ? new int[] { opInfo.codeOffset + nIspSize, opInfo.codeOffset + nCodeSize } : new int[] { opInfo.codeOffset + nIspSize };
                    nSize = nUserSize;
                    nFileOffset = nIspSize;
                    nErrFit = opInfo.bDupUserMode ? ErrCode.PrepareProgram_UserModeDuplicate : ErrCode.PrepareProgram_UserMode;
                    break;
                case IspTypeEnum.PartialData:
                    GetRegion(out int nOffset, out nSize);
                    addrs = new int[] { nOffset };
                    nErrFit = ErrCode.PrepareProgram_PartialData;
                    if (nOffset < 0 || nOffset + nSize > snFlashSize)
                        return Fail(ErrCode.CheckInputData_PartialData2, "Region exceeds the flash size.");
                    break;
                default:
                    return ErrCode.CalcSize;
            }

            if (fileData.Length <= nFileOffset)
                return Fail(ErrCode.CheckInputData1, "File is empty.");
            if (fileData.Length - nFileOffset > nSize)
                return Fail(nErrFit, string.Format("File size 0x{0:X} is larger than the region size 0x{1:X}.", fileData.Length - nFileOffset, nSize));
            foreach (int nAddr in addrs)
            {
                if (nAddr + nSize > snFlashSize)
                    return Fail(ErrCode.CheckInputData2, string.Format("Region 0x{0:X}+0x{1:X} exceeds the flash size 0x{2:X}.", nAddr, nSize, snFlashSize));
            }

            if (!transportObj.WriteEnable(true))
                return ErrCode.WriteEnable;
            if (opInfo.bSetStatusRegInit && !transportObj.WriteStatusRegister(opInfo.bStatusRegInit))
                return ErrCode.WriteStatusRegister;

            for (int n = 0; n < addrs.Length; n++)
            {
                int nErr = ProgramCopy(fileData, nFileOffset, addrs[n], nSize, n == 0);
                if (nErr != ErrCode.OK)
                    return nErr;
            }

            if (opInfo.bSetStatusRegFinal && !transportObj.WriteStatusRegister(opInfo.bStatusRegFinal))
                return ErrCode.WriteStatusRegister;
            transportObj.WriteEnable(false);
            return ErrCode.OK;
        }

        /// <summary>
        /// Programs the file from nFileOffset on, padded with 0xFF to nSize, at nAddr. Erase units
        /// that the region only partly covers are read first, and their bytes outside the region
        /// written back, so only the region changes. With the ISP signature process, the ISP
        /// header (signature) is held back and written only once the rest has verified.
        /// </summary>
        int ProgramCopy(byte[] fileData, int nFileOffset, int nAddr, int nSize, bool bFirst)
        {
            int nUnit = (opInfo.eraseUnitSize == EraseUnit.Erase_4K) ? 0x1000 : 0x10000;
            int nStart = nAddr - nAddr % nUnit;
            int nEnd = Math.Min(snFlashSize, (nAddr + nSize + nUnit - 1) / nUnit * nUnit);
            int nErr;

            if (nStart != nAddr || nEnd != nAddr + nSize)
            {
                if ((nErr = Read(nStart, nEnd - nStart)) != ErrCode.OK)
                    return nErr;
            }

            sDataWrite = new byte[nEnd - nStart];
            Array.Copy(sDataReadAsFlashSize, nStart, sDataWrite, 0, sDataWrite.Length);
            for (int i = 0; i < nSize; i++)
                sDataWrite[nAddr - nStart + i] = (nFileOffset + i < fileData.Length) ? fileData[nFileOffset + i] : (byte)0xFF;

            byte[] signature = null;
            int nSigIdx = opInfo.codeOffset + IspUtil.File_Isp_HWID0 - nStart;
            if (opInfo.bIspSignatureProc && nFileOffset == 0 && nSigIdx >= nAddr - nStart && nSigIdx < nAddr - nStart + nSize)
            {
                signature = new byte[nIspSignatureSize];
                Array.Copy(sDataWrite, nSigIdx, signature, 0, nIspSignatureSize);
                for (int i = 0; i < nIspSignatureSize; i++)
                    sDataWrite[nSigIdx + i] = 0xFF;
            }

            UiObj.InvokeUpdateHistory(string.Format("Erase 0x{0:X} bytes from 0x{1:X}", nEnd - nStart, nStart));
            if (!EraseRange(nStart, nEnd - nStart, nUnit))
                return bFirst ? ErrCode.Erase1 : ErrCode.Erase2;

            UiObj.InvokeUpdateHistory(string.Format("Program 0x{0:X} bytes at 0x{1:X}", nSize, nAddr));
            if ((nErr = Write(nStart, nEnd - nStart)) != ErrCode.OK)
                return nErr;

            UiObj.InvokeUpdateHistory("Verify");
            gOperOffset = nStart;
            gOperSize = nEnd - nStart;
            if ((nErr = Read(nStart, nEnd - nStart)) != ErrCode.OK)
                return nErr;
            if (!VerifyData())
                return Fail(bFirst ? ErrCode.VerifyData1 : ErrCode.VerifyData2, "Verify failed.");
            if (signature == null)
                return ErrCode.OK;

            UiObj.InvokeUpdateHistory("Write ISP signature");
            Array.Copy(signature, 0, sDataWrite, nSigIdx, nIspSignatureSize);
            if (!transportObj.Program_Tx(nSigIdx, nStart + nSigIdx, nIspSignatureSize) || !transportObj.Program_Rx(nStart + nSigIdx, nIspSignatureSize))
                return ErrCode.Process_IspSignature1;
            if (Read(nStart + nSigIdx, nIspSignatureSize) != ErrCode.OK || !VerifyData())
                return Fail(ErrCode.Process_IspSignature2, "Verify ISP signature failed.");
            return ErrCode.OK;
        }

        bool EraseRange(int nOffset, int nSize, int nUnit)
        {
            for (int a = nOffset; a < nOffset + nSize; a += nUnit)
            {
                if (!transportObj.Erase(nUnit, a))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Erases [gEraseOffset, +gEraseSize) in 4K sectors.
        /// </summary>
        public bool Erase()
        {
            return EraseRange(gEraseOffset, gEraseSize, 0x1000);
        }

        /// <summary>
        /// Programs sDataWrite at nOffset.
        /// </summary>
        int Write(int nOffset, int nSize)
        {
            for (int i = 0; i < nSize; i += nDataBlock)
            {
                int nLen = Math.Min(nDataBlock, nSize - i);
                if (!transportObj.Program_Tx(i, nOffset + i, nLen))
                    return ErrCode.WriteData1;
                if (!transportObj.Program_Rx(nOffset + i, nLen))
                    return ErrCode.WriteData2;
                UiObj.InvokeUpdateProgress((i + nLen) * 100 / nSize);
            }
            return ErrCode.OK;
        }

        /// <summary>
        /// Reads the flash into sDataReadAsFlashSize at the same addresses.
        /// </summary>
        int Read(int nOffset, int nSize)
        {
            for (int i = 0; i < nSize; i += nDataBlock)
            {
                int nLen = Math.Min(nDataBlock, nSize - i);
                if (!transportObj.Read_Tx(nOffset + i, nLen))
                    return ErrCode.ReadData1;
                if (!transportObj.Read_Rx(nOffset + i, nLen))
                    return ErrCode.ReadData2;
                UiObj.InvokeUpdateProgress((i + nLen) * 100 / nSize);
            }
            return ErrCode.OK;
        }

        /// <summary>
        /// Reads [gOperOffset, +gOperSize) into sDataReadAsFlashSize.
        /// </summary>
        public bool ReadData()
        {
            return Read(gOperOffset, gOperSize) == ErrCode.OK;
        }

        /// <summary>
        /// sDataWrite[i] against the flash at gOperOffset + i, for i below gOperSize.
        /// </summary>
        public bool VerifyData()
        {
            for (int i = 0; i < gOperSize; i++)
            {
                if (sDataWrite[i] != sDataReadAsFlashSize[gOperOffset + i])
                {
                    UiObj.InvokeUpdateHistory(string.Format("Verify failed at 0x{0:X}: 0x{1:X2} != 0x{2:X2}", gOperOffset + i, sDataReadAsFlashSize[gOperOffset + i], sDataWrite[i]));
                    return false;
                }
            }
            return true;
        }

        int Fail(int nErr, string strDesc)
        {
            strErrDescription = strDesc;
            return nErr;
        }
        #endregion
    }
}
