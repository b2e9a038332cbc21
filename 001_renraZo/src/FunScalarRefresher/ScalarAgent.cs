/*
 * Programs the serial flash attached to a scalar chip over SMBus, using either the SR_Agent
 * adapter or a DeviceSMBus exerciser, chosen by the programming device in the configuration.
 * Initial must run first because it loads the slave address, clock, flash-protect setting and
 * device type that every later call depends on. Enter_ISP_Mode identifies the chip and unlocks the
 * flash. The flash operations (reset, JEDEC ID, mass erase, bank read and write, CRC check) then
 * move bank data in and out of ScalarRsUtil.progDataList, and Exit_ISP_Mode relocks the flash and
 * resets the chip. Every register access goes through the Cmd_* helpers, which share the bDataRead
 * and bDataWrite buffers; any failure sets ScalarRsUtil.strErr and returns false up the chain.
 */
using System;
using log4net;

namespace renraZo.FunScalarRefresher
{
    #region ScalarAgent
    /// <summary>
    /// One instance holds the connection state and the shared transfer buffers, so its methods must
    /// not run at the same time on one instance; interleaved calls would overwrite each other's
    /// bDataWrite and bDataRead contents.
    /// </summary>
    public class ScalarAgent
    {
        #region Constant Declaration for ScalarAgent
        /// <summary>
        /// Chip family codes stored in bScalarType by ScalarIDCodeCheck; Enter_ISP_Mode switches on
        /// them to pick the pin routine for that family.
        /// </summary>
        public const byte _SCALAR_LPA = 0x00;
        public const byte _SCALAR_LPD = 0x01;
        public const byte _SCALAR_D = 0x02;
        public const byte _SCALAR_RD = 0x03;
        #endregion

        #region Internal Variable Declaration
        /// <summary>
        /// Used only by GetMcuCrcValue, to log both CRC values when a bank does not match.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(ScalarAgent));

        // Refresher Setting
        renraZo.Util.RefresherConfigProgrammingDevice devTyp;
        /// <summary>
        /// Read from the configuration in Initial; it is passed to SR_Agent.Initial, or mapped to
        /// clkSMBusExer for the exerciser.
        /// </summary>
        renraZo.Util.RefresherConfigSMBusClock clk;
        /// <summary>
        /// Stays null until Initial runs, and Enter_ISP_Mode reads SelectedConfig from it, so
        /// Initial must succeed before any ISP call.
        /// </summary>
        renraZo.Util.FlashProtectConfigs proConfig = null;
        // Internal Ram
        renraZo.Hardware.DeviceSMBus.SMBUS_CLOCK clkSMBusExer;
        /// <summary>
        /// bSlaveAddr is the configured address; bSlaveAddrOp is the address actually sent. The two
        /// are equal except during the SR_Agent three-byte address writes, which set bit 1 and then
        /// copy bSlaveAddr back. The exerciser path shifts bSlaveAddrOp right by one bit before
        /// sending.
        /// </summary>
        byte bSlaveAddr = 0;
        byte bSlaveAddrOp = 0;
        /// <summary>
        /// Set by ScalarIDCodeCheck during Enter_ISP_Mode; bScalarType keeps its default of
        /// _SCALAR_LPA until that check succeeds.
        /// </summary>
        byte bScalarIDCode = 0;
        byte bScalarType = 0;
        /// <summary>
        /// Shared by all Cmd_* helpers. Writes send bDataWrite[0], or its first nCnt bytes, and
        /// reads land in bDataRead. The 260-byte size covers the 64-byte block transfers. Callers
        /// must copy bDataRead[0] before issuing the next command, because every read overwrites
        /// it.
        /// </summary>
        byte[] bDataRead = new byte[260];
        byte[] bDataWrite = new byte[260];
        /// <summary>
        /// Poll count used by the four-argument Cmd_WaitData; each poll sleeps about 1 ms, so 3000
        /// polls wait at least roughly three seconds.
        /// </summary>
        int gWaitDataMs = 3000;
        /// <summary>
        /// Both adapters are created here, but only the one matching devTyp is ever used.
        /// </summary>
        SR_Agent srAgent = new SR_Agent();
        renraZo.Hardware.DeviceSMBus devSMBusExer = new renraZo.Hardware.DeviceSMBus();
        #endregion

        #region Public Method for Initial
        /// <summary>
        /// Reads the configuration and opens the chosen adapter. It returns false if
        /// SR_Agent.Initial fails or the exerciser cannot be found; the SR_Agent failure path
        /// leaves strErr to that agent.
        /// </summary>
        public bool Initial(ScalarRefresherInfo opInfo)
        {
            // The configuration is loaded fresh on each call, so a second Initial picks up edited
            // settings.
            renraZo.Util.CfgScalarRefresher c = renraZo.Util.CfgScalarRefresher.Load();

            proConfig = c.RefresherConfig.FlashProtectConfigs;
            devTyp = opInfo.proDevice;
            bSlaveAddr = c.RefresherConfig.SMBusSlaveAddr;
            bSlaveAddrOp = bSlaveAddr;
            clk = c.RefresherConfig.SMBusClock;

            if (devTyp == renraZo.Util.RefresherConfigProgrammingDevice.Daltaza_renraZo)
            {
                if (!srAgent.Initial(clk))
                    return false;
            }
            else
            {
                if (!devSMBusExer.FindDevice(true))
                {
                    ScalarRsUtil.strErr = "SMBus_Exerciser Initial Failed.";
                    return false;
                }

                // Both the 200 kHz and the 250 kHz settings map to the exerciser's 200 kHz clock.
                // A value with no case leaves clkSMBusExer at its previous or default value.
                switch (clk)
                {
                    case renraZo.Util.RefresherConfigSMBusClock.Clock_25KHz:
                        clkSMBusExer = renraZo.Hardware.DeviceSMBus.SMBUS_CLOCK.SMBUS_CLOCK_25;
                        break;
                    case renraZo.Util.RefresherConfigSMBusClock.Clock_50KHz:
                        clkSMBusExer = renraZo.Hardware.DeviceSMBus.SMBUS_CLOCK.SMBUS_CLOCK_50;
                        break;
                    case renraZo.Util.RefresherConfigSMBusClock.Clock_100KHz:
                        clkSMBusExer = renraZo.Hardware.DeviceSMBus.SMBUS_CLOCK.SMBUS_CLOCK_100;
                        break;
                    case renraZo.Util.RefresherConfigSMBusClock.Clock_200KHz:
                    case renraZo.Util.RefresherConfigSMBusClock.Clock_250KHz:
                        clkSMBusExer = renraZo.Hardware.DeviceSMBus.SMBUS_CLOCK.SMBUS_CLOCK_200;
                        break;
                }
            }

            return true;
        }
        #endregion

        #region Public Method for BurnRef
        /// <summary>
        /// Puts the chip into ISP mode. It requests the mode, disables the watchdog, waits for the
        /// mode to be confirmed and writes the display registers. It then identifies the chip
        /// family, sets that family's pin through the AutoDetect path and finally clears flash
        /// write protection. Any failed step stops the sequence.
        /// </summary>
        public bool Enter_ISP_Mode()
        {
            ScalarRsEngine.UpdateStatusMsg("Enter_ISP_Mode");

            if (!Cmd_UpdateData("Enter ISP Mode", 0x6F, 0x80, 0x80)) return false;

            // EC_SMBBA Disable WatchDog Timer
            bDataWrite[0] = 0x00;
            // The watchdog write sits between the mode request and the wait for confirmation.
            if (!Cmd_WriteByte("Disable WatchDog Timer", 0xEA)) return false;

            if (!Cmd_WaitData("Wait for Enter ISP Mode", 0x6F, 0x80, 0x80)) return false;

            // Modify for Black Screen
            bDataWrite[0] = 0xFD;
            // Fixed values written to E2 and E3; no read-back is done.
            if (!Cmd_WriteByte("Modify for Black Screen (E2)", 0xE2)) return false;

            bDataWrite[0] = 0xBF;
            if (!Cmd_WriteByte("Modify for Black Screen (E3)", 0xE3)) return false;

            // Check ID Code
            if (!ScalarIDCodeCheck()) return false;

            // Check Flash Protect Config
            if (String.Compare(proConfig.SelectedConfig, FlashProtect_Type.AutoDetect.ToString(), true) == 0)
            {
                // bScalarType always holds one of the four codes here, because ScalarIDCodeCheck
                // returned false for any other ID. Each routine is called with 1.
                switch (bScalarType)
                {
                    case _SCALAR_D:
                        if (!SetValueToPin108ofD(1)) return false;
                        break;
                    case _SCALAR_RD:
                        if (!SetValueToPin108ofRD(1)) return false;
                        break;
                    case _SCALAR_LPD:
                        if (!SetValueToPin108ofLPD(1)) return false;
                        break;
                    case _SCALAR_LPA:
                        if (!SetValueToPin29ofLPA(1)) return false;
                        break;
                }
            }
            else
            {
                // Any setting other than AutoDetect is rejected, and the compare ignores case. The
                // rejection happens before write protection is touched, so the flash stays
                // protected.
                ScalarRsUtil.strErr = String.Format("Flash Protect Config: [{0}] not support.", proConfig.SelectedConfig);
                return false;
            }

            // Disable Flash Write Protect
            if (!DisableFlashWriteProtect()) return false;

            return true;
        }
        /// <summary>
        /// Writes a fixed five-step sequence and does not read anything back. The ED and EE values
        /// are the same ones SetRegistersToDefault_ForRead writes.
        /// </summary>
        public bool SerialFlash_Reset()
        {
            ScalarRsEngine.UpdateStatusMsg("SerialFlash Reset");

            bDataWrite[0] = 0x88;
            if (!Cmd_WriteByte("SerialFlash_Reset (ED)", 0xED)) return false;
            bDataWrite[0] = 0x04;
            if (!Cmd_WriteByte("SerialFlash_Reset (EE)", 0xEE)) return false;
            bDataWrite[0] = 0x03;
            if (!Cmd_WriteByte("SerialFlash_Reset (6A)", 0x6A)) return false;
            bDataWrite[0] = 0x0B;
            if (!Cmd_WriteByte("SerialFlash_Reset (6B)", 0x6B)) return false;
            bDataWrite[0] = 0x00;
            if (!Cmd_WriteByte("SerialFlash_Reset (6C)", 0x6C)) return false;

            return true;
        }
        /// <summary>
        /// 0x9F is the standard SPI read-ID opcode. It goes to 0x61 between the 0x46 and 0x47
        /// writes to 0x60, which differ only in bit 0. The code then polls until bit 0 of 0x60
        /// clears.
        /// </summary>
        public bool SerialFlash_Read_JEDEC_ID()
        {
            ScalarRsEngine.UpdateStatusMsg("SerialFlash Read JEDEC ID");

            bDataWrite[0] = 0x46;
            if (!Cmd_WriteByte("SerialFlash_Read_JEDEC_ID (60)", 0x60)) return false;
            bDataWrite[0] = 0x9F;
            if (!Cmd_WriteByte("SerialFlash_Read_JEDEC_ID (61)", 0x61)) return false;
            bDataWrite[0] = 0x47;
            if (!Cmd_WriteByte("SerialFlash_Read_JEDEC_ID (60)", 0x60)) return false;

            if (!Cmd_WaitData("SerialFlash_Read_JEDEC_ID(CheckDone) (60)", 0x60, 0x01, 0x00))
                return false;

            // The three ID bytes come from 0x67, 0x68 and 0x69, in that order. They are published
            // in ScalarRsUtil fields rather than returned.
            if (!Cmd_ReadByte("SerialFlash_Read_JEDEC_ID (67)", 0x67)) return false;
            ScalarRsUtil.bManufacturerID = bDataRead[0];
            if (!Cmd_ReadByte("SerialFlash_Read_JEDEC_ID (68)", 0x68)) return false;
            ScalarRsUtil.bDeviceID1 = bDataRead[0];
            if (!Cmd_ReadByte("SerialFlash_Read_JEDEC_ID (69)", 0x69)) return false;
            ScalarRsUtil.bDeviceID2 = bDataRead[0];

            return true;
        }
        /// <summary>
        /// Uses the same setup, opcode and start pattern as the JEDEC read, with 0xC7 (the standard
        /// SPI chip-erase opcode). The completion poll allows 10000 polls instead of the default
        /// 3000.
        /// </summary>
        public bool SerialFlash_MassErase()
        {
            ScalarRsEngine.UpdateStatusMsg("SerialFlash MassErase");

            bDataWrite[0] = 0xA0;
            if (!Cmd_WriteByte("SerialFlash_MassErase (60)", 0x60)) return false;
            bDataWrite[0] = 0xC7;
            if (!Cmd_WriteByte("SerialFlash_MassErase (61)", 0x61)) return false;

            // do mass-erase
            bDataWrite[0] = 0xA1;
            // 0xA1 differs from the preceding 0xA0 only in bit 0, and writing it starts the erase.
            if (!Cmd_WriteByte("SerialFlash_MassErase (60)", 0x60)) return false;

            // check status here. if erase is not done, wait.
            if (!Cmd_WaitData("SerialFlash_MassErase(CheckDone) (60)", 0x60, 0x01, 0x00, 10000))
                return false;

            return true;
        }
        /// <summary>
        /// Reads an inclusive bank range. For example, arguments 2 and 3 read banks 2 and 3. A
        /// start above the end reads nothing and still disables the progress display. Progress is
        /// reset for each bank.
        /// </summary>
        public bool SerialFlashReadBank(byte bBankStart, byte bBankEnd)
        {
            string strDesc = "";
            byte bBank = 0;

            for (bBank = bBankStart; bBank <= bBankEnd; bBank++)
            {
                strDesc = "SerialFlash ReadBank: " + bBank.ToString();

                ScalarRsEngine.UpdateStatusMsg(strDesc);
                ScalarRsEngine.InitProgress();

                if (!SerialFlashReadBank_Bank(strDesc, bBank))
                    return false;
            }

            // Reached only when every bank succeeded; a failure returns earlier and leaves the
            // progress display active.
            FMain.InvokeDisableProgress();

            return true;
        }
        /// <summary>
        /// Writes the same ED and EE values as the first two steps of SerialFlash_Reset.
        /// </summary>
        private bool SetRegistersToDefault_ForRead()
        {
            byte bData_ED = 0x00;
            byte bData_EE = 0x00;

            bDataWrite[0] = 0x88;
            if (!Cmd_WriteByte("0xED", 0xED)) return false;
            bDataWrite[0] = 0x04;
            if (!Cmd_WriteByte("0xEE", 0xEE)) return false;

            bData_ED = 0x88;
            bData_EE = 0x04;

            // check ED and EE, if they are not match, wait.
            while (bData_ED != 0x88 || bData_EE != 0x04)
            {
                if (!Cmd_ReadByte("0xED", 0xED)) return false;
                bData_ED = bDataRead[0];
                if (!Cmd_ReadByte("0xEE", 0xEE)) return false;
                bData_EE = bDataRead[0];
            }

            return true;
        }
        /// <summary>
        /// Reads one 64 KB bank into ScalarRsUtil.progDataList[bBankOrg].Data, which must hold at
        /// least 65536 bytes.
        /// </summary>
        public bool SerialFlashReadBank_Bank(string strDesc, byte bBankOrg)
        {
            byte bBank = bBankOrg;
            ushort usAddr = 0;
            byte bData = 0;

            // usAddr is always 0 at this point, so the start address becomes the byte just below
            // the bank. For bank 2 that is bank 1 at 0xFFFF; for bank 0 it wraps to bank 0xFF at
            // 0xFFFF.
            if (usAddr == 0 && bBank == 0)
            {
                usAddr = 0xFFFF;
                bBank = 0xFF;
            }
            else if (usAddr == 0)
            {
                usAddr = 0xFFFF;
                bBank--;
            }
            else
            {
                usAddr--;
            }

            // 0x03, the standard SPI read opcode, goes to 0x61 between the 0x46 setup and the 0x47
            // start written to 0x60.
            bDataWrite[0] = 0x46;
            if (!Cmd_WriteByte("0x60", 0x60)) return false;
            bDataWrite[0] = 0x03;
            if (!Cmd_WriteByte("0x61", 0x61)) return false;

            if (devTyp == renraZo.Util.RefresherConfigProgrammingDevice.Daltaza_renraZo)
            {
                // The three address bytes go out as one block write to 0x64 at the address with
                // bit 1 set. For example, slave 0x94 becomes 0x96. The address is then restored so
                // that later single-byte commands reach the normal address.
                bSlaveAddrOp = (byte)(bSlaveAddr | 0x02);
                bDataWrite[0] = bBank;
                bDataWrite[1] = (byte)(usAddr / 0x100);
                bDataWrite[2] = (byte)(usAddr % 0x100);
                if (!Cmd_WriteByte_N("Set Start Address (64)", 0x64, 3)) return false;
                bSlaveAddrOp = bSlaveAddr;
            }
            else
            {
                // The exerciser cannot send multi-byte writes, so the bank, high address byte and
                // low address byte go one by one to 0x64, 0x65 and 0x66.
                bDataWrite[0] = bBank;
                if (!Cmd_WriteByte("0x64", 0x64)) return false;
                bDataWrite[0] = (byte)(usAddr / 0x100);
                if (!Cmd_WriteByte("0x65", 0x65)) return false;
                bDataWrite[0] = (byte)(usAddr % 0x100);
                if (!Cmd_WriteByte("0x66", 0x66)) return false;
            }

            bDataWrite[0] = 0x47;
            if (!Cmd_WriteByte("0x60", 0x60)) return false;

            // bit[0] = Ready/busy
            if (!Cmd_WaitData("0x60", 0x60, 0x01, 0x00, 2000))
                return false;
            // One byte is read from 0x70 and discarded before the copy loops, which matches the
            // start address set one byte below the bank.
            if (!Cmd_ReadByte("0x70", 0x70)) return false;

            if (devTyp == renraZo.Util.RefresherConfigProgrammingDevice.Daltaza_renraZo)
            {
                // Runs 256 rows of four 64-byte block reads, 65536 bytes in all. Each block is
                // copied to offset j*256 + i*64; for example, j=1 and i=2 lands at 384.
                for (int j = 0; j < 0x100; j++)
                {
                    // Progress is j*100/256, so j=128 gives 50, and the last row reports 99.
                    ScalarRsEngine.UpdateProgress(strDesc, (j * 100 / 256));
                    for (int i = 0; i < 4; i++)
                    {
                        if (!Cmd_ReadByte_N("0x70", 0x70, 64)) return false;
                        Array.Copy(bDataRead, 0, ScalarRsUtil.progDataList[bBankOrg].Data, (j * 256) + (i * 64), 64);
                    }
                }
            }
            else
            {
                // Exerciser path: 65536 single-byte reads of 0x70, each stored at j*256 + i.
                for (int j = 0; j < 0x100; j++)
                {
                    ScalarRsEngine.UpdateProgress(strDesc, (j * 100 / 256));
                    for (int i = 0; i < 0x100; i++)
                    {
                        if (!Cmd_ReadByte("0x70", 0x70)) return false;
                        bData = bDataRead[0];
                        ScalarRsUtil.progDataList[bBankOrg].Data[(j * 0x100) + i] = bData;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Programs every bank in progDataList, using each bank's list position as its bank number
        /// and starting at offset 0. No erase command is sent here.
        /// </summary>
        public bool SerialFlashWriteBank()
        {
            string strDesc = "";
            byte nBank = 0;

            for (nBank = 0; nBank < ScalarRsUtil.progDataList.Count; nBank++)
            {
                strDesc = "SerialFlash WriteBank: " + nBank.ToString();
                ScalarRsEngine.UpdateStatusMsg(strDesc);
                ScalarRsEngine.InitProgress();

                if (!SerialFlashWriteBank_Bank(strDesc, nBank))
                    return false;
            }

            FMain.InvokeDisableProgress();

            return true;
        }
        /// <summary>
        /// Programs one bank page by page through the 256-byte buffer at 0x70, starting from
        /// bank:0000.
        /// </summary>
        private bool SerialFlashWriteBank_Bank(string strDesc, byte nBank)
        {
            long iPos = 0;

            // set SPI Flash registers to default value;
            bDataWrite[0] = 0x06;
            // The control registers 0x62 and 0x63 are reset before every bank, not once per write
            // run.
            if (!Cmd_WriteByte("Set SPI Flash Ctrl Registers to Default (62)", 0x62)) return false;
            bDataWrite[0] = 0x50;
            if (!Cmd_WriteByte("Set SPI Flash Ctrl Registers to Default (63)", 0x63)) return false;

            bDataWrite[0] = 0x02;
            // 0x02 matches the standard SPI page-program opcode and is stored in 0x6D before any
            // data is sent.
            if (!Cmd_WriteByte("Set Program OP code (6D)", 0x6D)) return false;
            bDataWrite[0] = 0xFF;
            if (!Cmd_WriteByte("Set Program Length to 256 Byte (71)", 0x71)) return false;

            // Set Start Address is 0x000000
            if (devTyp == renraZo.Util.RefresherConfigProgrammingDevice.Daltaza_renraZo)
            {
                // Start address bank:0000, written as one three-byte block with bit 1 of the slave
                // address set, then restored.
                bSlaveAddrOp = (byte)(bSlaveAddr | 0x02);
                bDataWrite[0] = nBank;
                bDataWrite[1] = 0;
                bDataWrite[2] = 0;
                if (!Cmd_WriteByte_N("Set Program Start Address (64)", 0x64, 3)) return false;
                bSlaveAddrOp = bSlaveAddr;
            }
            else
            {
                bDataWrite[0] = nBank;
                if (!Cmd_WriteByte("Set Program Start Address (64)", 0x64)) return false;
                bDataWrite[0] = 0;
                if (!Cmd_WriteByte("Set Program Start Address (65)", 0x65)) return false;
                bDataWrite[0] = 0;
                if (!Cmd_WriteByte("Set Program Start Address (66)", 0x66)) return false;
            }

            // Pages are Data.Length / 256, so a 65536-byte bank gives 256 pages. Any bytes beyond
            // the last whole page are not sent.
            for (int j = 0; j < (ScalarRsUtil.progDataList[nBank].Data.Length / 0x100); j++)
            {
                // Progress is computed against 256 pages; page 64 reports 25. The loop then waits
                // for bit 4 of 0x6F to read as set before filling the buffer.
                ScalarRsEngine.UpdateProgress(strDesc, (j * 100 / 256));

                // wait for 256 bytes-buffer empty
                if (!Cmd_WaitData("Wait for 256 bytes-buffer empty (6F)", 0x6F, 0x10, 0x10))
                    return false;

                // Four 64-byte blocks are taken from offset j*256; for example, page 3 block 1
                // starts at 832.
                if (devTyp == renraZo.Util.RefresherConfigProgrammingDevice.Daltaza_renraZo)
                {
                    iPos = (j * 0x100);
                    for (int i = 0; i < 4; i++)
                    {
                        Array.Copy(ScalarRsUtil.progDataList[nBank].Data, iPos + (i * 64), bDataWrite, 0, 64);
                        if (!Cmd_WriteByte_N("Program Data Port (70)", 0x70, 64)) return false;
                    }
                }
                else
                {
                    // Exerciser path: 256 single-byte writes to 0x70, taken from offset j*256 + i.
                    for (int i = 0; i < 0x100; i++)
                    {
                        iPos = (j * 0x100) + i;
                        bDataWrite[0] = ScalarRsUtil.progDataList[nBank].Data[iPos];
                        if (!Cmd_WriteByte("Program Data Port (70)", 0x70)) return false;
                    }
                }

                // After the 256 bytes are loaded, 0xA0 written to 0x6F starts the page program.
                // Bit 5 must then clear before the next page can reuse the buffer.
                bDataWrite[0] = 0xA0;
                if (!Cmd_WriteByte("Set Page Program Start (6F)", 0x6F)) return false;

                // check bit[5] is write operation done or not
                if (!Cmd_WaitData("Check Program is Done (6F)", 0x6F, 0x20, 0x00))
                    return false;
            }

            return true;
        }
        #endregion

        #region Public Method for BurnISP
        /// <summary>
        /// Compares the chip's CRC for each bank with the CRC stored for that bank in progDataList,
        /// and stops at the first mismatch. An empty list returns true without touching the bus.
        /// </summary>
        public bool GetMcuCrcValue()
        {
            ScalarRsEngine.UpdateStatusMsg("Check CRC");

            byte bCrcValue = 0x00;

            for (byte nBank = 0; nBank < ScalarRsUtil.progDataList.Count; nBank++)
            {
                // The mismatch message includes both values in hex, for example "CRC from File:
                // 3A. CRC from Scalar: 7C."
                if (!GetMcuCrcValue_Bank(nBank, ref bCrcValue)) return false;
                if (ScalarRsUtil.progDataList[nBank].bCrcValue != bCrcValue)
                {
                    log.DebugFormat("GetMcuCrcValue: File={0:X2} Scalar={1:X2}", ScalarRsUtil.progDataList[nBank].bCrcValue, bCrcValue);
                    ScalarRsUtil.strErr = String.Format("Check CRC Failed. CRC from File: {0:X2}. CRC from Scalar: {1:X2}.", ScalarRsUtil.progDataList[nBank].bCrcValue, bCrcValue);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Computes the CRC over bank:0000 through bank:FFFF. The start address goes to 0x64–0x66
        /// and the end address to 0x72–0x74, either as block writes or byte by byte.
        /// </summary>
        private bool GetMcuCrcValue_Bank(byte nBank, ref byte bCrcValue)
        {
            // set Start-Point Address
            if (devTyp == renraZo.Util.RefresherConfigProgrammingDevice.Daltaza_renraZo)
            {
                // Bit 1 is set on the slave address for both three-byte writes, then restored.
                bSlaveAddrOp = (byte)(bSlaveAddr | 0x02);
                bDataWrite[0] = nBank;
                bDataWrite[1] = 0;
                bDataWrite[2] = 0;
                if (!Cmd_WriteByte_N("GetMcuCrcValue (64)", 0x64, 3)) return false;

                // set End-Point Address
                bDataWrite[0] = nBank;
                bDataWrite[1] = 0xFF;
                bDataWrite[2] = 0xFF;
                if (!Cmd_WriteByte_N("GetMcuCrcValue (72)", 0x72, 3)) return false;
                bSlaveAddrOp = bSlaveAddr;
            }
            else
            {
                // set Start-Point Address
                bDataWrite[0] = nBank;
                if (!Cmd_WriteByte("GetMcuCrcValue (64)", 0x64)) return false;
                bDataWrite[0] = 0;
                if (!Cmd_WriteByte("GetMcuCrcValue (65)", 0x65)) return false;
                bDataWrite[0] = 0;
                if (!Cmd_WriteByte("GetMcuCrcValue (66)", 0x66)) return false;

                // set End-Point Address
                bDataWrite[0] = nBank;
                if (!Cmd_WriteByte("GetMcuCrcValue (72)", 0x72)) return false;
                bDataWrite[0] = 0xFF;
                if (!Cmd_WriteByte("GetMcuCrcValue (73)", 0x73)) return false;
                bDataWrite[0] = 0xFF;
                if (!Cmd_WriteByte("GetMcuCrcValue (74)", 0x74)) return false;
            }

            // Avoid over-writing MCU-Fw, always write data read here
            if (!Cmd_ReadByte("Start CRC Calculate (6F)", 0x6F)) return false;
            // ORing in 0x84 sets bits 7 and 2 and keeps the current bits; for example, a read of
            // 0x10 writes 0x94. The poll that follows waits for bit 2 to clear, with up to 4000
            // polls.
            bDataWrite[0] = (byte)(0x84 | bDataRead[0]);

            // Do CRC Check
            if (!Cmd_WriteByte("Start CRC Calculate (6F)", 0x6F)) return false;

            // bit[2] = CRC check done flag
            if (!Cmd_WaitData("Start CRC Calculate (6F)", 0x6F, 0x04, 0x00, 4000))
                return false;

            // Get CRC Value
            if (!Cmd_ReadByte("Start CRC Calculate (75)", 0x75)) return false;

            // bCrcValue changes only on success; any earlier failure leaves the caller's variable
            // as it was.
            bCrcValue = bDataRead[0];
            return true;
        }
        /// <summary>
        /// Write protection is restored before the chip is reset. If that step fails, the reset is
        /// not sent.
        /// </summary>
        public bool Exit_ISP_Mode()
        {
            ScalarRsEngine.UpdateStatusMsg("Exit_ISP_Mode");

            // Software chip reset
            if (!EnableFlashWriteProtect()) return false;
            // Writing 0x06 to 0xEE issues the reset.
            bDataWrite[0] = 0x06;
            if (!Cmd_WriteByte("Reset MCU (EE)", 0xEE)) return false;

            return true;
        }
        #endregion

        #region Private Method for ScalarAgent
        /// <summary>
        /// Writes 0x00 to 0xF4, reads the ID code from 0xF5 and maps it to a chip family.
        /// </summary>
        private bool ScalarIDCodeCheck()
        {
            bDataWrite[0] = 0x00;
            if (!Cmd_WriteByte("Check Scalar ID Code for Hardware WP (F4)", 0xF4)) return false;
            if (!Cmd_ReadByte("Check Scalar ID Code for Hardware WP (F5)", 0xF5)) return false;

            bScalarIDCode = bDataRead[0];
            // For example, 0x0B maps to _SCALAR_RD and 0x61 to _SCALAR_LPA. An unlisted code such
            // as 0x40 fails with "ID=40" and leaves bScalarType unchanged.
            switch (bScalarIDCode)
            {
                case 0x01:
                case 0x02:
                case 0x04:
                case 0x05:
                    bScalarType = _SCALAR_D;
                    break;
                case 0x09:
                case 0x0A:
                case 0x0B:
                case 0x0C:
                case 0x0D:
                case 0x0E:
                case 0x0F:
                    bScalarType = _SCALAR_RD;
                    break;
                case 0x21:
                case 0x22:
                case 0x23:
                case 0x31:
                case 0x32:
                case 0x51:
                    bScalarType = _SCALAR_LPD;
                    break;
                case 0x61:
                case 0x62:
                case 0x63:
                case 0x69:
                case 0x6A:
                case 0x6B:
                case 0x71:
                case 0x79:
                    bScalarType = _SCALAR_LPA;
                    break;
                default:
                    ScalarRsUtil.strErr = String.Format("Check Scalar ID Code Failed. ID={0:X2}", bScalarIDCode);
                    return false;
            }

            return true;
        }
        /// <summary>
        /// Writes 0x00 to 0x01 and two index/value pairs through 0xF4 and 0xF5. It then updates
        /// 0x9F directly and writes bPin to 0xD7.
        /// </summary>
        private bool SetValueToPin108ofD(byte bPin)
        {
            // Set Model to SMBUS0
            bDataWrite[0] = 0x00;
            if (!Cmd_WriteByte("SetValueToPin108ofD (01)", 0x01)) return false;

            bDataWrite[0] = 0x8B;
            if (!Cmd_WriteByte("SetValueToPin108ofD (F4)", 0xF4)) return false;
            bDataWrite[0] = 0xC3;
            if (!Cmd_WriteByte("SetValueToPin108ofD (F5)", 0xF5)) return false;

            bDataWrite[0] = 0x8C;
            if (!Cmd_WriteByte("SetValueToPin108ofD (F4)", 0xF4)) return false;
            bDataWrite[0] = 0x02;
            if (!Cmd_WriteByte("SetValueToPin108ofD (F5)", 0xF5)) return false;

            if (!Cmd_ReadByte("SetValueToPin108ofD (9F)", 0x9F)) return false;

            // Bits 7–3 are kept and bits 2–0 are set to 001; for example, 0x3E becomes 0x39.
            bDataWrite[0] = (byte)((bDataRead[0] & 0xF8) | 0x01);
            if (!Cmd_WriteByte("SetValueToPin108ofD (9F)", 0x9F)) return false;

            bDataWrite[0] = bPin;
            if (!Cmd_WriteByte("SetValueToPin108ofD (D7)", 0xD7)) return false;

            return true;
        }
        /// <summary>
        /// Starts like the D routine, adds the 0x9F/0x10 pair and then does a read-modify-write of
        /// the register selected by 0xAE. The code writes the selector to 0xF4 again before writing
        /// the new value to 0xF5.
        /// </summary>
        private bool SetValueToPin108ofRD(byte bPin)
        {
            byte bData = 0;

            bDataWrite[0] = 0x00;
            if (!Cmd_WriteByte("SetValueToPin108ofRD (01)", 0x01)) return false;

            bDataWrite[0] = 0x8B;
            if (!Cmd_WriteByte("SetValueToPin108ofRD (F4)", 0xF4)) return false;
            bDataWrite[0] = 0xC3;
            if (!Cmd_WriteByte("SetValueToPin108ofRD (F5)", 0xF5)) return false;

            bDataWrite[0] = 0x8C;
            if (!Cmd_WriteByte("SetValueToPin108ofRD (F4)", 0xF4)) return false;
            bDataWrite[0] = 0x02;
            if (!Cmd_WriteByte("SetValueToPin108ofRD (F5)", 0xF5)) return false;

            bDataWrite[0] = 0x9F;
            if (!Cmd_WriteByte("SetValueToPin108ofRD (F4)", 0xF4)) return false;
            bDataWrite[0] = 0x10;
            if (!Cmd_WriteByte("SetValueToPin108ofRD (F5)", 0xF5)) return false;

            bDataWrite[0] = 0xAE;
            if (!Cmd_WriteByte("SetValueToPin108ofRD (F4)", 0xF4)) return false;
            if (!Cmd_ReadByte("SetValueToPin108ofD (F5)", 0xF5)) return false;

            bData = bDataRead[0];
            bDataWrite[0] = 0xAE;
            if (!Cmd_WriteByte("SetValueToPin108ofRD (F4)", 0xF4)) return false;
            // Same masking as the D routine: 0x3E becomes 0x39.
            bDataWrite[0] = (byte)((bData & 0xF8) | 0x01);
            if (!Cmd_WriteByte("SetValueToPin108ofRD (F5)", 0xF5)) return false;

            bDataWrite[0] = bPin;
            if (!Cmd_WriteByte("SetValueToPin108ofRD (D7)", 0xD7)) return false;

            return true;
        }
        /// <summary>
        /// Same sequence as the RD routine, with 0xAB as the selector for the read-modify-write.
        /// </summary>
        private bool SetValueToPin108ofLPD(byte bPin)
        {
            byte bData = 0;

            bDataWrite[0] = 0x00;
            if (!Cmd_WriteByte("SetValueToPin108ofLPD (01)", 0x01)) return false;

            bDataWrite[0] = 0x8B;
            if (!Cmd_WriteByte("SetValueToPin108ofLPD (F4)", 0xF4)) return false;
            bDataWrite[0] = 0xC3;
            if (!Cmd_WriteByte("SetValueToPin108ofLPD (F5)", 0xF5)) return false;

            bDataWrite[0] = 0x8C;
            if (!Cmd_WriteByte("SetValueToPin108ofLPD (F4)", 0xF4)) return false;
            bDataWrite[0] = 0x02;
            if (!Cmd_WriteByte("SetValueToPin108ofLPD (F5)", 0xF5)) return false;

            bDataWrite[0] = 0x9F;
            if (!Cmd_WriteByte("SetValueToPin108ofLPD (F4)", 0xF4)) return false;
            bDataWrite[0] = 0x10;
            if (!Cmd_WriteByte("SetValueToPin108ofLPD (F5)", 0xF5)) return false;

            bDataWrite[0] = 0xAB;
            if (!Cmd_WriteByte("SetValueToPin108ofLPD (F4)", 0xF4)) return false;
            if (!Cmd_ReadByte("SetValueToPin108ofLPD (F5)", 0xF5)) return false;

            bData = bDataRead[0];
            bDataWrite[0] = 0xAB;
            if (!Cmd_WriteByte("SetValueToPin108ofLPD (F4)", 0xF4)) return false;
            bDataWrite[0] = (byte)((bData & 0xF8) | 0x01);
            if (!Cmd_WriteByte("SetValueToPin108ofLPD (F5)", 0xF5)) return false;

            bDataWrite[0] = bPin;
            if (!Cmd_WriteByte("SetValueToPin108ofLPD (D7)", 0xD7)) return false;

            return true;
        }
        /// <summary>
        /// Skips the 0x01, 0x8B and 0x8C steps used by the other families. It updates the register
        /// selected by 0xA1, then replaces bit 0 of 0xE2 with bPin.
        /// </summary>
        private bool SetValueToPin29ofLPA(byte bPin)
        {
            byte bData = 0;

            bDataWrite[0] = 0x9F;
            if (!Cmd_WriteByte("SetValueToPin29ofLPA (F4)", 0xF4)) return false;
            bDataWrite[0] = 0x10;
            if (!Cmd_WriteByte("SetValueToPin29ofLPA (F5)", 0xF5)) return false;

            bDataWrite[0] = 0xA1;
            if (!Cmd_WriteByte("SetValueToPin29ofLPA (F4)", 0xF4)) return false;
            if (!Cmd_ReadByte("SetValueToPin29ofLPA (F5)", 0xF5)) return false;

            bData = bDataRead[0];
            bDataWrite[0] = 0xA1;
            if (!Cmd_WriteByte("SetValueToPin29ofLPA (F4)", 0xF4)) return false;
            // Bits 3 and 4 are cleared and then bit 4 is set; for example, 0xFF becomes 0xF7.
            bDataWrite[0] = (byte)((bData & 0xE7) | 0x10);
            if (!Cmd_WriteByte("SetValueToPin29ofLPA (F5)", 0xF5)) return false;

            if (!Cmd_ReadByte("SetValueToPin29ofLPA (E2)", 0xE2)) return false;

            bData = bDataRead[0];
            // bPin is ORed in unmasked, so only 0 or 1 leaves the other bits alone; a read of 0x40
            // with bPin 1 writes 0x41.
            bDataWrite[0] = (byte)((bData & 0xFE) | bPin);
            if (!Cmd_WriteByte("SetValueToPin29ofLPA (E2)", 0xE2)) return false;

            return true;
        }
        /// <summary>
        /// Uses the same setup, start and poll pattern on 0x60 as the other flash commands, with
        /// 0x02 written to 0x64. EnableFlashWriteProtect differs only by writing 0x1C there. Both
        /// allow 5000 polls.
        /// </summary>
        private bool DisableFlashWriteProtect()
        {
            bDataWrite[0] = 0x68;
            if (!Cmd_WriteByte("DisableFlashWriteProtect (60)", 0x60)) return false;
            bDataWrite[0] = 0x01;
            if (!Cmd_WriteByte("DisableFlashWriteProtect (61)", 0x61)) return false;
            bDataWrite[0] = 0x02;
            if (!Cmd_WriteByte("DisableFlashWriteProtect (64)", 0x64)) return false;
            bDataWrite[0] = 0x69;
            if (!Cmd_WriteByte("DisableFlashWriteProtect (60)", 0x60)) return false;

            // bit[0] = Ready/busy
            if (!Cmd_WaitData("DisableFlashWriteProtect(CheckDone) (60)", 0x60, 0x01, 0x00, 5000))
                return false;

            return true;
        }
        private bool EnableFlashWriteProtect()
        {
            bDataWrite[0] = 0x68;
            if (!Cmd_WriteByte("EnableFlashWriteProtect (60)", 0x60)) return false;
            bDataWrite[0] = 0x01;
            if (!Cmd_WriteByte("EnableFlashWriteProtect (61)", 0x61)) return false;
            bDataWrite[0] = 0x1C;
            if (!Cmd_WriteByte("EnableFlashWriteProtect (64)", 0x64)) return false;
            bDataWrite[0] = 0x69;
            if (!Cmd_WriteByte("EnableFlashWriteProtect (60)", 0x60)) return false;

            // bit[0] = Ready/busy
            if (!Cmd_WaitData("Wait for Write Status Register Finish (60)", 0x60, 0x01, 0x00, 5000))
                return false;

            return true;
        }
        /// <summary>
        /// Function to SMBus Read-Byte Command
        /// </summary>
        /// <param name="bCmd">Command Code</param>
        /// <returns>Boolean Value</returns>
        private bool Cmd_ReadByte(string strDesc, byte bCmd)
        {
            // Success on the exerciser path needs both a true return and a zero in Master_Read[4].
            // The data byte is then copied from Master_Read[6] into bDataRead[0], so callers see
            // the same place on both paths.
            bool bResult;

            if (devTyp == renraZo.Util.RefresherConfigProgrammingDevice.Daltaza_renraZo)
            {
                bResult = srAgent.I2C_Cmd(false, bSlaveAddrOp, bCmd, 1, null, bDataRead);
            }
            else
            {
                // The stored address is shifted right by one for the exerciser; for example, 0x94
                // is sent as 0x4A.
                byte bAddress = (byte)(bSlaveAddrOp >> 1);
                bResult = devSMBusExer.SendMstCmd(clkSMBusExer, bAddress, renraZo.Hardware.DeviceSMBus.SMBUS_PROTOCOL.SMBUS_PRO_READ_BYTE, bCmd, bDataRead, 0, false)
                    && devSMBusExer.Master_Read[4] == 0;
                if (bResult)
                    bDataRead[0] = devSMBusExer.Master_Read[6];
            }

            if (!bResult)
            {
                // The message names the step text passed in, so failures report which step of the
                // sequence failed.
                ScalarRsUtil.strErr = String.Format("Command Failed: {0}", strDesc);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Reads nCnt bytes into bDataRead through SR_Agent only. On the exerciser it always fails,
        /// which is why each caller checks devTyp first. nCnt must not exceed 260.
        /// </summary>
        private bool Cmd_ReadByte_N(string strDesc, byte bCmd, int nCnt)
        {
            if (devTyp == renraZo.Util.RefresherConfigProgrammingDevice.Daltaza_renraZo)
            {
                if (!srAgent.I2C_Cmd(false, bSlaveAddrOp, bCmd, nCnt, null, bDataRead))
                {
                    ScalarRsUtil.strErr = String.Format("Command Failed: {0}", strDesc);
                    return false;
                }
            }
            else
            {
                ScalarRsUtil.strErr = String.Format("SMBus_Exerciser not support Read Multi-Bytes: {0}", strDesc);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Sends bDataWrite[0] as the data byte, so callers set it just before the call. The
        /// exerciser result check is the same as in Cmd_ReadByte.
        /// </summary>
        private bool Cmd_WriteByte(string strDesc, byte bCmd)
        {
            bool bResult;

            if (devTyp == renraZo.Util.RefresherConfigProgrammingDevice.Daltaza_renraZo)
            {
                bResult = srAgent.I2C_Cmd(true, bSlaveAddrOp, bCmd, 1, bDataWrite, null);
            }
            else
            {
                byte bAddress = (byte)(bSlaveAddrOp >> 1);
                bResult = devSMBusExer.SendMstCmd(clkSMBusExer, bAddress, renraZo.Hardware.DeviceSMBus.SMBUS_PROTOCOL.SMBUS_PRO_WRITE_BYTE, bCmd, bDataWrite, 1, false)
                    && devSMBusExer.Master_Read[4] == 0;
            }

            if (!bResult)
            {
                ScalarRsUtil.strErr = String.Format("Command Failed: {0}", strDesc);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Sends the first nCnt bytes of bDataWrite through SR_Agent only; the exerciser path
        /// always fails with a message.
        /// </summary>
        private bool Cmd_WriteByte_N(string strDesc, byte bCmd, int nCnt)
        {
            if (devTyp == renraZo.Util.RefresherConfigProgrammingDevice.Daltaza_renraZo)
            {
                if (!srAgent.I2C_Cmd(true, bSlaveAddrOp, bCmd, nCnt, bDataWrite, null))
                {
                    ScalarRsUtil.strErr = String.Format("Command Failed: {0}", strDesc);
                    return false;
                }
            }
            else
            {
                ScalarRsUtil.strErr = String.Format("SMBus_Exerciser not support Write Multi-Bytes: {0}", strDesc);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Function to Wait Register Data (DataOP = DataRead & DataMask)
        /// </summary>
        /// <param name="bCmd">CmdCode</param>
        /// <param name="bMask">Mask code</param>
        /// <param name="bValue">Data should be</param>
        /// <returns>Boolean Value</returns>
        private bool Cmd_WaitData(string strDesc, byte bCmd, byte bMask, byte bValue)
        {
            // Uses gWaitDataMs as the poll count.
            return Cmd_WaitData(strDesc, bCmd, bMask, bValue, gWaitDataMs);
        }
        /// <summary>
        /// Reads bCmd until (value &amp; bMask) == bValue, sleeping about 1 ms between reads. With
        /// mask 0x01 and value 0x00 it waits for bit 0 to clear. A count of 0 fails at once without
        /// reading. A failed read returns false with the read's own message rather than the timeout
        /// message.
        /// </summary>
        private bool Cmd_WaitData(string strDesc, byte bCmd, byte bMask, byte bValue, int nWaitDataCnt)
        {
            int g_WaitDataCnt = nWaitDataCnt;

            while (g_WaitDataCnt-- != 0)
            {
                if (!Cmd_ReadByte(strDesc, bCmd)) return false;
                if ((bDataRead[0] & bMask) == bValue) return true;
                System.Threading.Thread.Sleep(1);
            }

            ScalarRsUtil.strErr = String.Format("Wait Data Failed: {0}", strDesc);
            return false;
        }
        /// <summary>
        /// Function to Update Register Data Bit (DataWrite = ((DataRead & (~DataMask)) | DataValue))
        /// </summary>
        /// <param name="bCmd">CmdCode</param>
        /// <param name="bMask">Mask code</param>
        /// <param name="bValue">Date will be</param>
        /// <returns>Boolean Value</returns>
        private bool Cmd_UpdateData(string strDesc, byte bCmd, byte bMask, byte bValue)
        {
            // Read-modify-write: bMask bits are cleared and bValue is ORed in. For example, read
            // 0x12 with mask 0x80 and value 0x80 writes 0x92. bValue bits outside bMask are also
            // set.
            if (!Cmd_ReadByte(strDesc, bCmd)) return false;
            // The chained assignments also leave the new value in bDataRead[0], not only in
            // bDataWrite[0].
            bDataWrite[0] = bDataRead[0] &= (byte)(~bMask);
            bDataWrite[0] = bDataRead[0] |= (byte)(bValue);
            if (!Cmd_WriteByte(strDesc, bCmd)) return false;
            return true;
        }
        #endregion
    }
    #endregion
}
