/*
 * Programs a serial flash through a controller chip whose registers are read and written one byte
 * at a time with IspUtil.LpcGetReg and IspUtil.LpcSetReg. EnterIsp first does a handshake with the
 * chip's firmware. After that, each flash operation stages seven command bytes in fields.
 * Command_Tx writes those bytes into one of two alternating task register blocks once that block
 * reports idle, Command_Rx waits for the block's done flag, and data bytes move through a data
 * window that belongs to the task. Program and read transfers are split into separate Tx and Rx
 * calls. All methods share the staging fields, the cursor and the A/B toggles, so calls must not
 * overlap.
 */
using System;
using System.Timers;
using System.Windows.Forms;
using renraZo.Util;

namespace renraZo.FunIsp
{
    public class IspItfLpc : IspItf
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(IspItfLpc));

        /// <summary>
        /// Offsets of the eight registers inside one task block, from the negotiation status byte
        /// at offset 0 to the low address byte at offset 7; SetConfigAddress adds them to a block
        /// base.
        /// </summary>
        private const ushort Addr_Offset_TaskNegoSTS = 0x0000;
        private const ushort Addr_Offset_TaskCfg = 0x0001;
        private const ushort Addr_Offset_ByteCountH = 0x0002;
        private const ushort Addr_Offset_ByteCountL = 0x0003;
        private const ushort Addr_Offset_Instruction = 0x0004;
        private const ushort Addr_Offset_AddressH = 0x0005;
        private const ushort Addr_Offset_AddressM = 0x0006;
        private const ushort Addr_Offset_AddressL = 0x0007;

        /// <summary>
        /// Task A occupies 0x0EEC–0x0EF3 and task B occupies 0x0EF4–0x0EFB, so the two blocks sit
        /// back to back and Addr_Isp_Config (0x0EFC) follows right after them.
        /// </summary>
        private const ushort Addr_TaskA_Offset_Config = 0x0EEC;
        private const ushort Addr_TaskB_Offset_Config = 0x0EF4;

        // NCT64F4x0
        private const ushort Addr_Isp_Config = 0x0EFC;
        /// <summary>
        /// Bit 0 of this register means firmware ready and bit 1 means ISP active, matching the two
        /// Status_Msk constants; EnterIsp polls it with the literal masks 0x01 and 0x02.
        /// </summary>
        private const ushort Addr_Isp_Status = 0x0EFD;
        private const ushort Addr_MagicPattern = 0x0EFE;
        // NCT6683D
        private const ushort Addr_Wrinstr = 0x1147;

        /// <summary>
        /// Data windows for each task; SetConfigAddress picks one pair or the other from
        /// IspAction.chipSel.
        /// </summary>
        private const ushort Addr_6681_TaskA_Data = 0x1600;
        private const ushort Addr_6681_TaskB_Data = 0x1700;

        private const ushort Addr_6683_TaskA_Data = 0x1E00;
        private const ushort Addr_6683_TaskB_Data = 0x1F00;

        private const byte Status_Msk_IspActive = 0x2;
        private const byte Status_Msk_IspFwReady = 0x1;

        /// <summary>
        /// Bits of a task's negotiation status register: Command_Tx waits for Idle and then sets
        /// ConfigFinish, and Command_Rx waits for Done with Error clear.
        /// </summary>
        private const byte Nego_Msk_Error = 0x10;
        private const byte Nego_Msk_Idle = 0x08;
        private const byte Nego_Msk_Busy = 0x04;
        private const byte Nego_Msk_Done = 0x02;
        private const byte Nego_Msk_ConfigFinish = 0x01;

        /// <summary>
        /// EnterIsp sends these bytes one at a time to Addr_MagicPattern and waits after each one
        /// until the register reads back zero.
        /// </summary>
        private static byte[] MagicPattern = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        // Section - Protocol task setting & control & status
        ushort nAddr_TaskNegoSTS;
        ushort nAddr_TaskCfg;
        ushort nAddr_ByteCountH;
        ushort nAddr_ByteCountL;
        ushort nAddr_Instruction;
        ushort nAddr_AddressH;
        ushort nAddr_AddressM;
        ushort nAddr_AddressL;
        ushort nAddr_Data;

        /// <summary>
        /// Staging for the next Command_Tx: every public command overwrites all seven fields before
        /// it sends, and CheckStatus overwrites them again, so a command's values do not survive a
        /// status poll.
        /// </summary>
        byte bTaskConfig = 0;
        byte bByteCountH = 0;
        byte bByteCountL = 0;
        byte bInstruction = 0;
        byte bAddressH = 0;
        byte bAddressM = 0;
        byte bAddressL = 0;

        /// <summary>
        /// Select task block A (true) or B (false). Each one is flipped before use, so Tx and Rx
        /// stay on the same block as long as every Command_Tx is followed by exactly one
        /// Command_Rx.
        /// </summary>
        bool bTxOdd = true;
        bool bRxOdd = true;
        ushort addr = 0;
        byte bData = 0;

        /// <summary>
        /// WaitData polls at most 500 times with a 10 ms sleep between reads, a budget of about 5 s
        /// plus the register read time.
        /// </summary>
        int nWaitDataCnt = 500;
        int nWaitDataUnit = 10;

        public IspItfLpc()
        { }

        public bool Initial()
        {
            // Loads the LPC access settings; any failure there makes initialisation fail.
            if (!IspUtil.LoadLpcSetting()) return false;

            return true;
        }
        public bool Initial(ConsoleISPConfig ispConfig)
        {
            if (!IspUtil.LoadLpcSetting(ispConfig)) return false;
            return true;

        }

        public bool PortToggle()
        {
            if (!IspUtil.Toggle())
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Retries until the firmware reports ready, takes every pattern byte and then reports ISP
        /// active. Between attempts it sleeps, calls ClearPage and resets the MCU.
        /// </summary>
        public bool EnterIsp()
        {
            // Setting both toggles false means the first Command_Tx and Command_Rx after entry
            // flip them to true and use task block A.
            bTxOdd = false;
            bRxOdd = false;

            bool bRepeat = true;

            do
            {
                // Waits for bit 0 (firmware ready) before any pattern byte is written.
                if (!WaitData(Addr_Isp_Status, 0x01, 0x01))
                {
                    log.Debug("Wait FW Ready failed.");
                }
                else
                {
                    bool bPatternOk = true;
                    for (int i = 0; i < MagicPattern.Length; i++)
                    {
                        log.DebugFormat("Write MagicPattern {0:X2} {1:X2}", i, MagicPattern[i]);
                        if (!IspUtil.LpcSetReg(Addr_MagicPattern, MagicPattern[i]))
                        {
                            log.DebugFormat("Write MagicPattern failed. {0}:{1:X2}", i, MagicPattern[i]);
                            bPatternOk = false;
                            break;
                        }
                        log.Debug("Write ok");
                        // A mask of 0xff with value 0x00 waits for the whole register to read back
                        // zero, taken here as the firmware having consumed the byte before the
                        // next one is written.
                        if (!WaitData(Addr_MagicPattern, 0xff, 0x00))
                        {
                            log.DebugFormat("Write MagicPattern failed. Wait isp to get data. {0}:{1:X2}", i, MagicPattern[i]);
                            bPatternOk = false;
                            break;
                        }
                        log.Debug("WaitData ok");
                    }

                    // A pattern failure skips the ISP-active check and goes straight to the
                    // reset-and-retry path below.
                    if (!bPatternOk)
                    {
                    }
                    else if (!WaitData(Addr_Isp_Status, 0x02, 0x02))
                    {
                        log.Debug("Wait Isp Active failed");
                    }
                    else
                    {
                        IspAction.UiObj.InvokeUpdateHistory("Enter Isp ok");
                        return true;
                    }

                }

                if (!bRepeat)
                {
                    break;
                }
                System.Threading.Thread.Sleep(10); // delay for Reset COUNTer MCU 
                IspUtil.ClearPage();
                // The MCU reset comes after ClearPage, so the next attempt starts again from the
                // firmware-ready wait.
                IspUtil.ResetMCU();
                
            } while (true);

            IspAction.UiObj.InvokeUpdateHistory("Enter Isp failed");
            return false;
        }

        /// <summary>
        /// Ends ISP by writing the enum's numeric value to the ISP config register; a failed write
        /// is retried after a short sleep and ClearPage.
        /// </summary>
        public bool EndIsp(renraZo.Util.IspEndTypeEnum ispEndType)
        {
            bool bRepeat = true;

            do
            {
                
                log.DebugFormat("EndIsp- {0:X2} {1}", (byte)ispEndType, ispEndType.ToDescription());

                if (!IspUtil.LpcSetReg(Addr_Isp_Config, (byte)ispEndType))
                {
                }
                else
                {
                    IspAction.UiObj.InvokeUpdateHistory("EndIsp ok");
                    return true;
                }

                if (!bRepeat)
                {
                    break;
                }
                System.Threading.Thread.Sleep(10); // delay for Reset COUNTer MCU 
                IspUtil.ClearPage();
            } while (true);

            IspAction.UiObj.InvokeUpdateHistory("EndIsp failed");
            return false;
        }


        /// <summary>
        /// Sends the standard serial-flash read-ID instruction (0x9F) with a byte count of 3, then
        /// reads the manufacturer byte and two device bytes from consecutive data-window addresses.
        /// </summary>
        public bool GetFlashInfo()
        {
            bTaskConfig = 0x08;
            bByteCountH = 0x00;
            bByteCountL = 0x03;
            bInstruction = 0x9F;
            bAddressH = 0x00;
            bAddressM = 0x00;
            bAddressL = 0x00;

            bool bRepeat = true;

            do
            {
                if (!Command_Exec())
                {

                }
                else
                {

                    byte bManufacturerID = 0, bDeviceID1 = 0, bDeviceID2 = 0;
                    // The shared addr cursor starts at the current task's data window, which
                    // Command_Exec's Command_Rx has just set.
                    addr = nAddr_Data;
                    if (IspUtil.LpcGetReg(addr, ref bManufacturerID))
                    {
                        addr++;
                        if (IspUtil.LpcGetReg(addr, ref bDeviceID1))
                        {
                            addr++;
                            if (IspUtil.LpcGetReg(addr, ref bDeviceID2))
                            {
                                IspAction.UiObj.InvokeUpdateFlashInfo(bManufacturerID, bDeviceID1, bDeviceID2);
                                return true;
                            }
                        }
                    }
                }

                if (!bRepeat)
                {
                    break;
                }
                System.Threading.Thread.Sleep(10); // delay for Reset COUNTer MCU 
                IspUtil.ClearPage();
            } while (true);
            return false;
        }

        public bool GetFwInfo(ref string str, int type)
        {
            return true;
        }

        /// <summary>
        /// Only one chip selection needs a register write: it stores the write-enable opcode 0x06,
        /// or 0x00 to clear it, in Addr_Wrinstr. Every other selection returns true at once.
        /// </summary>
        public bool WriteEnable(bool bEnable)
        {
            byte bWrInstr = 0;
            bool bRepeat = true;

            do
            {
                if (IspAction.chipSel == CfgIspChipSel.NCT6683)
                {
                    if (bEnable)
                    {
                        bWrInstr = 0x06;
                    }
                    else
                    {
                        bWrInstr = 0x00;
                    }
                    if (!IspUtil.LpcSetReg(Addr_Wrinstr, bWrInstr))
                    {
                        log.DebugFormat("WriteEnable failed. {0:X2}", bWrInstr);
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }

                if (!bRepeat)
                {
                    break;
                }
                System.Threading.Thread.Sleep(10); // delay for Reset COUNTer MCU 
                IspUtil.ClearPage();
            } while (true);

            return false;
        }

        public bool ChipErase()
        {
            return false;
        }

        /// <summary>
        /// Issues the read-status instruction 0x05 for one byte and passes the byte read from the
        /// data window to the UI. Unlike most methods here, it does not retry.
        /// </summary>
        public bool ReadStatusRegister()
        {
            bTaskConfig = 0x08;
            bByteCountH = 0x00;
            bByteCountL = 0x01;
            bInstruction = 0x05;
            bAddressH = 0x00;
            bAddressM = 0x00;
            bAddressL = 0x00;

            if (!Command_Exec())
            {
                return false;
            }

            byte read_byte = 0;
            addr = nAddr_Data;
            if (!IspUtil.LpcGetReg(addr, ref read_byte))
            {
                return false;
            }
            IspAction.UiObj.InvokeUpdateStatusRegister(read_byte);
          
            return true;
        }

        /// <summary>
        /// Writes the one-byte status register (instruction 0x01). The config is sent without
        /// ConfigFinish so the data byte can be placed first.
        /// </summary>
        public bool WriteStatusRegister(byte bStatus)
        {
            bTaskConfig = 0x0C;
            bByteCountH = 0x00;
            bByteCountL = 0x01;
            bInstruction = 0x01;
            bAddressH = 0x00;
            bAddressM = 0x00;
            bAddressL = 0x00;

            // Passing false leaves ConfigFinish unset, so the firmware is not yet told the task is
            // ready.
            if (!Command_Tx(false))
            {
                return false;
            }

            addr = nAddr_Data;
            // The status byte must already be in the data window before ConfigFinish is set below.
            if (!IspUtil.LpcSetReg(addr, bStatus))
            {
                return false;
            }

            if (!Command_Tx_WriteConfigFinish())
            {
                return false;
            }

            if (!Command_Rx())
            {
                return false;
            }

            // CheckStatus then waits for the flash busy bit to clear, so the write has finished
            // before this method returns.
            return CheckStatus();
        }

        /// <summary>
        /// Erases with a zero byte count; it needs no data bytes, so Command_Exec sends the config
        /// and waits for completion in one step.
        /// </summary>
        public bool Erase(int eraseUnit, int offset)
        {
            bTaskConfig = 0x04;
            bByteCountH = 0x00;
            bByteCountL = 0x00;
            // An eraseUnit of exactly 0x10000 selects block erase 0xD8. Any other size, 0x1000
            // included, selects sector erase 0x20.
            if (eraseUnit == 0x10000)
                bInstruction = 0xD8;
            else
                bInstruction = 0x20;

            // Splits offset into the three address bytes that are sent in the task config.
            MideroConverter.SetByte_HML(offset, ref bAddressH, ref bAddressM, ref bAddressL);

            if (!Command_Exec())
            {
                return false;
            }
                   
            // Waits for the erase to finish by polling the flash status register.
            return CheckStatus();
        }

        /// <summary>
        /// Sends a page-program command (0x02) for dataLen bytes taken from IspAction.sDataWrite
        /// starting at dataBlockOffset, then sets ConfigFinish. The caller must follow with
        /// Program_Rx to consume the matching Command_Rx.
        /// </summary>
        public bool Program_Tx(int dataBlockOffset, int offset, int dataLen)
        {
            bool bRepeat = true;

            bTaskConfig = 0x04;
            // dataLen goes out as two bytes, so it must fit in 16 bits for the count to be sent
            // intact.
            MideroConverter.SetByte_HL(dataLen, ref bByteCountH, ref bByteCountL);
            bInstruction = 0x02;
            MideroConverter.SetByte_HML(offset, ref bAddressH, ref bAddressM, ref bAddressL);

            // The config is sent once, before the loop. A retry writes the data bytes and
            // ConfigFinish again but does not resend the config or flip the task toggle.
            bool bSuccess = Command_Tx(false);

            do
            {
                if (bSuccess)
                {
                    addr = nAddr_Data;
                    for (int i = 0; i < dataLen; i++)
                    {
                        // ClearPage is called before every byte write, so each register access
                        // starts from the same page state.
                        IspUtil.ClearPage();

                        if (!IspUtil.LpcSetReg(addr, IspAction.sDataWrite[dataBlockOffset + i]))
                        {
                            bSuccess = false;
                            break;
                        }
                        addr++;
                    }

                    if (bSuccess && Command_Tx_WriteConfigFinish())
                    {
                        return true;
                    }
                }

                if (!bRepeat)
                {
                    break;
                }
                System.Threading.Thread.Sleep(10); // delay for Reset COUNTer MCU 
                bSuccess = true;
            } while (true);

            IspAction.UiObj.InvokeUpdateHistory("Program_Tx failed");
            return false;
        }

        /// <summary>
        /// Completes a Program_Tx by waiting for Done on the next task block. offset and dataLen
        /// are not used here.
        /// </summary>
        public bool Program_Rx(int offset, int dataLen)
        {
            if (!Command_Rx())
            {
                IspAction.UiObj.InvokeUpdateHistory("Program_Rx failed");
                return false;
            }


            return true;
        }

        /// <summary>
        /// Sends a read command (0x03) for dataLen bytes at offset, with ConfigFinish set, so the
        /// firmware can start the transfer right away. Read_Rx then collects the bytes.
        /// </summary>
        public bool Read_Tx(int offset, int dataLen)
        {

            bTaskConfig = 0x00;
            MideroConverter.SetByte_HL(dataLen, ref bByteCountH, ref bByteCountL);
            bInstruction = 0x03;
            MideroConverter.SetByte_HML(offset, ref bAddressH, ref bAddressM, ref bAddressL);

            if (!Command_Tx(true))
            { 
                IspAction.UiObj.InvokeUpdateHistory("Read_Tx failed");
                return false;
            }


            return true;
        }

        /// <summary>
        /// Waits for the read task to report Done, then copies dataLen bytes from the data window
        /// into IspAction.sDataReadAsFlashSize starting at offset.
        /// </summary>
        public bool Read_Rx(int offset, int dataLen)
        {
            bool bRepeat = true;
            bool bSuccess = true;

            if (!Command_Rx())
            {
                bRepeat = true;
                bSuccess = false;
            }

            do
            {
                if (bSuccess)
                {
                    addr = nAddr_Data;
                    for (int i = 0; i < dataLen; i++)
                    {
                        IspUtil.ClearPage();

                        // Each byte is read straight into the shared buffer, so any failure part
                        // way through leaves earlier bytes already written there.
                        if (!IspUtil.LpcGetReg(addr, ref IspAction.sDataReadAsFlashSize[offset + i]))
                        {
                            bSuccess = false;
                            break;
                        }

                        addr++;
                    }

                    if (bSuccess)
                    {
                        return true;
                    }
                }

                if (!bRepeat)
                {
                    break;
                }
                System.Threading.Thread.Sleep(10); // delay for Reset COUNTer MCU 
                bSuccess = true;
            } while (true);

            IspAction.UiObj.InvokeUpdateHistory("Read_Rx failed");
            return false;
        }

        public bool Finialize()
        {
            return true;

        }


        #region Private Methods...

        /// <summary>
        /// Polls the flash status register with instruction 0x05 until bit 0 (the busy bit) reads
        /// clear. It sleeps 50 ms between polls and gives up after 30 s. A failed exchange returns
        /// false at once rather than retrying.
        /// </summary>
        bool CheckStatus()
        {
            bTaskConfig = 0x08;
            bByteCountH = 0x00;
            bByteCountL = 0x01;
            bInstruction = 0x05;
            bAddressH = 0x00;
            bAddressM = 0x00;
            bAddressL = 0x00;

            DateTime oStartTime = System.DateTime.Now;
            DateTime oCheckTime = System.DateTime.Now;
            do
            {
                if (!Command_Exec())
                    return false;

                addr = nAddr_Data;
                if (!IspUtil.LpcGetReg(addr, ref bData))
                    return false;

                // For example, a status of 0x03 keeps polling and 0x02 ends the wait, because only
                // bit 0 is tested.
                if ((bData & 0x01) == 0)
                {
                    break;
                }
                System.Threading.Thread.Sleep(50);
                oCheckTime = System.DateTime.Now;
                TimeSpan span = oCheckTime.Subtract(oStartTime);
                if (span.TotalSeconds >= 30)
                    return false;
            } while (true);
            return true;
        }

        /// <summary>
        /// Sets the eight task register addresses and the data window for block A (nOdd true) or
        /// block B.
        /// </summary>
        void SetConfigAddress(bool nOdd)
        {
            ushort StatusAddr = 0;
            if (nOdd)
            {
                StatusAddr = Addr_TaskA_Offset_Config;
                if (IspAction.chipSel == renraZo.Util.CfgIspChipSel.NCT6681)
                {
                    nAddr_Data = Addr_6681_TaskA_Data;
                }
                else
                {
                    nAddr_Data = Addr_6683_TaskA_Data;
                }
            }
            else
            {
                StatusAddr = Addr_TaskB_Offset_Config;
                if (IspAction.chipSel == renraZo.Util.CfgIspChipSel.NCT6681)
                {
                    nAddr_Data = Addr_6681_TaskB_Data;
                }
                else
                {
                    nAddr_Data = Addr_6683_TaskB_Data;
                }
            }

            nAddr_TaskNegoSTS = StatusAddr;
            // Example: for block B the base is 0x0EF4, so the config register is 0x0EF5 and the
            // low address byte is 0x0EF4 + 7 = 0x0EFB.
            nAddr_TaskCfg = (ushort)(Addr_Offset_TaskCfg + StatusAddr);
            nAddr_ByteCountH = (ushort)(Addr_Offset_ByteCountH + StatusAddr);
            nAddr_ByteCountL = (ushort)(Addr_Offset_ByteCountL + StatusAddr);
            nAddr_Instruction = (ushort)(Addr_Offset_Instruction + StatusAddr);
            nAddr_AddressH = (ushort)(Addr_Offset_AddressH + StatusAddr);
            nAddr_AddressM = (ushort)(Addr_Offset_AddressM + StatusAddr);
            nAddr_AddressL = (ushort)(Addr_Offset_AddressL + StatusAddr);
        }

        /// <summary>
        /// Sends the config with ConfigFinish and then waits for Done. This suits commands that
        /// need no data written before the firmware starts.
        /// </summary>
        bool Command_Exec()
        {
            if (!Command_Tx(true))
                return false;

            return Command_Rx();
        }

        /// <summary>
        /// Flips bTxOdd to choose the task block, waits for that block's Idle bit, and writes the
        /// seven staged bytes in order. If bWriteConfigFinish is set, it also sets ConfigFinish.
        /// </summary>
        bool Command_Tx(bool bWriteConfigFinish)
        {
            bool bRepeat = true;

            // The toggle happens before the loop, so retries stay on the same block.
            bTxOdd = !bTxOdd;
            SetConfigAddress(bTxOdd);

            do
            {
                IspUtil.ClearPage();

                // Section - Try to get host ownership
                if (!WaitData(nAddr_TaskNegoSTS, Nego_Msk_Idle, Nego_Msk_Idle))
                {
                }
                else
                {
                    // The && chain stops at the first failed write, and the whole attempt is
                    // retried.
                    IspUtil.ClearPage();

                    // Section - Actual transfer setting
                    if (IspUtil.LpcSetReg(nAddr_TaskCfg, bTaskConfig)
                        && IspUtil.LpcSetReg(nAddr_ByteCountH, bByteCountH)
                        && IspUtil.LpcSetReg(nAddr_ByteCountL, bByteCountL)
                        && IspUtil.LpcSetReg(nAddr_Instruction, bInstruction)
                        && IspUtil.LpcSetReg(nAddr_AddressH, bAddressH)
                        && IspUtil.LpcSetReg(nAddr_AddressM, bAddressM)
                        && IspUtil.LpcSetReg(nAddr_AddressL, bAddressL))
                    {
                        // Section - Write Config Finish
                        if (!bWriteConfigFinish)
                        {
                            // With ConfigFinish left unset, the caller writes data and then calls
                            // Command_Tx_WriteConfigFinish.
                            return true;
                        }

                        IspUtil.ClearPage();
                        // A read-modify-write sets only the ConfigFinish bit and keeps the other
                        // status bits as they were read.
                        if (UpdateData(nAddr_TaskNegoSTS, Nego_Msk_ConfigFinish, Nego_Msk_ConfigFinish))
                        {
                            return true;
                        }
                    }
                }

                if (!bRepeat)
                {
                    break;
                }
                System.Threading.Thread.Sleep(10); // delay for Reset COUNTer MCU 
            } while (true);

            IspAction.UiObj.InvokeUpdateHistory("Command_Tx failed");
            return false;
        }


        /// <summary>
        /// Sets ConfigFinish on the block last chosen by Command_Tx, because the nAddr_ fields
        /// still hold that block's addresses.
        /// </summary>
        bool Command_Tx_WriteConfigFinish()
        {
            if (!UpdateData(nAddr_TaskNegoSTS, Nego_Msk_ConfigFinish, Nego_Msk_ConfigFinish))
            {
                IspAction.UiObj.InvokeUpdateHistory("Command_Tx_WriteConfigFinish failed");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Flips bRxOdd and waits for Done on the block it selects. This is the block Command_Tx
        /// used last only if the two toggles were flipped the same number of times.
        /// </summary>
        bool Command_Rx()
        {
            bool bRepeat = true;

            bRxOdd = !bRxOdd;
            SetConfigAddress(bRxOdd);
            do
            {
                IspUtil.ClearPage();

                // Section - Transfer compelted
                if (!WaitData(nAddr_TaskNegoSTS, (Nego_Msk_Error | Nego_Msk_Done), Nego_Msk_Done))
                {
                }
                else
                    return true;

                if (!bRepeat)
                {
                    break;
                }
                System.Threading.Thread.Sleep(10); // delay for Reset COUNTer MCU 
            } while (true);

            IspAction.UiObj.InvokeUpdateHistory("Command_Rx failed");
            return false;
        }

        /// <summary>
        /// Returns true as soon as the masked register value equals bValue. It returns false at
        /// once if a read fails, or after nWaitDataCnt polls.
        /// </summary>
        bool WaitData(ushort uAddr, byte bMask, byte bValue)
        {
            int nRetryNumber = nWaitDataCnt;
            byte bTemp = 0;

            // The post-decrement runs the body exactly nWaitDataCnt times; with a count of 0 it
            // returns false without reading.
            while (nRetryNumber-- != 0)
            {
                if (!IspUtil.LpcGetReg(uAddr, ref bTemp))
                    return false;

                if ((byte)(bTemp & bMask) == bValue)
                    return true;

                System.Threading.Thread.Sleep(nWaitDataUnit);
            }

            return false;
        }

        /// <summary>
        /// Read-modify-write of one register: the masked bits are replaced by bValue and all other
        /// bits are kept.
        /// </summary>
        bool UpdateData(ushort uAddr, byte bMask, byte bValue)
        {
            byte bTemp = 0;

            if (!IspUtil.LpcGetReg(uAddr, ref bTemp))
            {
                log.DebugFormat("UpdateData- LpcGetReg failed {0:X2}  {1:X2}  {2:X2}", uAddr, bMask, bValue);
                return false;
            }
            // Example: a register at 0x08 with mask 0x01 and value 0x01 becomes (0x08 & 0xFE) |
            // 0x01 = 0x09.
            bTemp = (byte)(bTemp & ~bMask);
            bTemp = (byte)(bTemp | bValue);

            if (!IspUtil.LpcSetReg(uAddr, bTemp))
            {
                log.DebugFormat("UpdateData- LpcSetReg {0:X2}  {1:X2}  {2:X2}", uAddr, bMask, bValue);
                return false;
            }

            return true;
        }
        #endregion
    }
}
