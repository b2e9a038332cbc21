/*
 * Drives a flash firmware update through two memory-mapped register windows. WIN_1, the message
 * channel, takes commands, lengths, addresses and data, and reports status and read data; WIN_4,
 * the report channel, is only read, for the firmware state and version bytes. Every flash request
 * follows one handshake: wait for the busy bit to clear, write the command byte, the 16-bit length
 * and the 32-bit address low byte first, set AP_STS to ready, then poll STS for done. Program and
 * read transfers are split into Tx/Rx pairs. Program_Tx fills the data registers from
 * IspAction.sDataWrite and Program_Rx hands the request over; Read_Tx runs the read and Read_Rx
 * copies the data registers into IspAction.sDataReadAsFlashSize. EnterIsp brings the device into
 * the state flagged by the active bit, and EndIsp writes the reset command.
 */
using System;
using renraZo.Util;

namespace renraZo.FunIsp
{
    public class IspItfMmio : IspItf
    {
        /// <summary>
        /// Command bytes that each request writes to FW_UPDATE_REG_CMD before the length, the
        /// address and the ready flag.
        /// </summary>
        static byte cmd_write_status_reg1 = 0x01;
        static byte cmd_write_status_reg2 = 0x31;
        static byte cmd_write_status_reg3 = 0x11;
        static byte cmd_flash_program     = 0x02;
        static byte cmd_read_data         = 0x03;
        static byte cmd_read_status_reg1  = 0x05;
        static byte cmd_read_status_reg2  = 0x35;
        static byte cmd_read_status_reg3  = 0x15;
        static byte cmd_write_enable      = 0x06;
        static byte cmd_sector_erase      = 0x20;
        static byte cmd_block32_erase     = 0x52;
        static byte cmd_block64_erase     = 0xD8;
        static byte cmd_read_jedec_id     = 0x9F;
        static byte cmd_chip_erase        = 0xC7;
        static byte cmd_mcu_reset         = 0xFA;     
        
        /// <summary>
        /// Register offsets inside the WIN_1 message channel, all relative to FW_UPDATE_REG_BASE,
        /// so changing the base moves the whole block. ADR_0 to ADR_3 take a 32-bit address low
        /// byte first. DAT is where the data area starts, and transfers index into it by byte
        /// offset.
        /// </summary>
        static byte FW_UPDATE_REG_BASE      = 0x00;
        static byte FW_UPDATE_REG_PORT      = FW_UPDATE_REG_BASE;
        static byte FW_UPDATE_REG_TIMEOUT   = (byte)(FW_UPDATE_REG_BASE + 0x01);
        static byte FW_UPDATE_REG_LEN_LO    = (byte)(FW_UPDATE_REG_BASE + 0x02);
        static byte FW_UPDATE_REG_LEN_HI    = (byte)(FW_UPDATE_REG_BASE + 0x03);
        static byte FW_UPDATE_REG_STS       = (byte)(FW_UPDATE_REG_BASE + 0x04);
        static byte FW_UPDATE_REG_AP_STS    = (byte)(FW_UPDATE_REG_BASE + 0x05);
        static byte FW_UPDATE_REG_CMD       = (byte)(FW_UPDATE_REG_BASE + 0x06);
        static byte FW_UPDATE_REG_RSV       = (byte)(FW_UPDATE_REG_BASE + 0x07);
        static byte FW_UPDATE_REG_ADR_0     = (byte)(FW_UPDATE_REG_BASE + 0x08);
        static byte FW_UPDATE_REG_ADR_1     = (byte)(FW_UPDATE_REG_BASE + 0x09);
        static byte FW_UPDATE_REG_ADR_2     = (byte)(FW_UPDATE_REG_BASE + 0x0A);
        static byte FW_UPDATE_REG_ADR_3     = (byte)(FW_UPDATE_REG_BASE + 0x0B);
        static byte FW_UPDATE_REG_DAT       = (byte)(FW_UPDATE_REG_BASE + 0x0C);
        /// <summary>
        /// FW_UPDATE_ACT_STS is an offset in the WIN_4 report channel, not in the message channel;
        /// EnterIsp compares its first byte with FW_EXIST to choose an entry path. FW_AP_STS_RDY is
        /// the value written to AP_STS to hand a prepared request to the firmware.
        /// </summary>
        static byte FW_UPDATE_ACT_STS       = 0xC8;
        static byte FW_AP_STS_RDY           = 0x01;
        static byte FW_EXIST                = 0x03;

        /// <summary>
        /// Report channel offsets of the firmware information. GetFwInfo reads one block starting
        /// at the OEM version and relies on the release date following it directly (0xE8 + 8 =
        /// 0xF0).
        /// </summary>
        static byte ReportCH_OFFSET_OEM_VER  = 0xE8;
        static byte ReportCH_OFFSET_RELEASE_DATE = 0xF0;
        static byte ReportCH_OFFSET_MAJOR_VER = 0xF3;
        static byte ReportCH_OFFSET_MINOR_VER = 0xF4;

        /// <summary>
        /// Field lengths in bytes; OEM version plus release date gives the 11 bytes GetFwInfo
        /// reads.
        /// </summary>
        static byte ReportCH_LENGTH_OEM_VER = 8;
        static byte ReportCH_LENGTH_RELEASE_DATE = 3;
        static byte ReportCH_LENGTH_MAJOR_VER = 1;
        static byte ReportCH_LENGTH_MINOR_VER = 2;
        
        /// <summary>
        /// IspMagicPattern goes into the address registers, low byte first, on the EnterIsp path
        /// taken without FW_EXIST. The two IspUpdBy values are the request bytes written on the two
        /// EnterIsp paths.
        /// </summary>
        static uint IspMagicPattern             = 0x370B4F34;
        static byte IspUpdByNVFLASH             = 0x04;
        static byte IspUpdBySysFlash            = 0x02;
        /// <summary>
        /// Bits of the STS register tested by CheckIspSts. Busy must be clear before a new request
        /// is written, Done must be set after a request, and Active marks that update mode has been
        /// entered.
        /// </summary>
        static byte IspStsBusy                  = 0x01;
        static byte IspStsDone                  = 0x02;
        static byte IspStsActive                = 0x20;
        /// <summary>
        /// Byte count GetFlashInfo asks for, matching the three ID bytes it passes on.
        /// </summary>
        static int  FlashInfoLength             = 3;
        
        /// <summary>
        /// Window identifiers. GetMMIOReg maps WIN_1 to the message channel and WIN_4 to the report
        /// channel; the setters accept only WIN_1.
        /// </summary>
        static byte WIN_1                       = 0x01;
        static byte WIN_2                       = 0x02;
        static byte WIN_3                       = 0x03;
        static byte WIN_4                       = 0x04;
        static byte WIN_5                       = 0x05;

        /// <summary>
        /// WIN_1 offsets used while entering update mode. ModuleReg through HControlReg are
        /// consecutive, so SHMOperate fills all four with one 4-byte write starting at ModuleReg.
        /// </summary>
        static byte WIN_1_EnterIsp              = 0x00;        
        static byte WIN_1_ModuleReg             = 0xEC;
        static byte WIN_1_CommandReg            = 0xED;
        static byte WIN_1_SelectReg             = 0xEE;
        static byte WIN_1_HControlReg           = 0xEF;
        /// <summary>
        /// Action bytes SHMOperate puts in HControlReg: Read before EnterIsp writes its request
        /// byte, Write after it.
        /// </summary>
        static byte HControl_Read               = 0x80;
        static byte HControl_Write              = 0x40;

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(IspItfMmio));        

        public IspItfMmio()
        {

        }

        #region ISP Initial Actions

        /// <summary>
        /// Load Address 來自App.Config
        /// </summary>
        /// <returns></returns>
        public bool Initial()
        {
            // True exactly when IspUtil.LoadChannelAddress succeeds. The MMIO helpers below take
            // their base addresses from IspUtil.MsgChannelAdr and IspUtil.RptChannelAdr.
            if (!IspUtil.LoadChannelAddress())
                return false;
            else
                return true;         
        }
        /// <summary>
        /// Gives the same result as the parameterless overload.
        /// </summary>
        public bool Initial(ConsoleISPConfig ispConfig)
        {
            if (!IspUtil.LoadChannelAddress())
                return false;
            else
                return true;
        }
        /// <summary>
        /// 設定切換ISP Port
        /// </summary>
        /// <returns></returns>
        public bool PortToggle()
        {
            // Returns true without any register access, so switching ports does nothing on this
            // interface.
            return true;
        } 

        #endregion
        
        #region ISP Communication Sequence Actions

        /// <summary>
        /// EnterIsp
        /// 1. 讀取Report Channel的Status檢察是否正在ISP
        /// 2. 查詢Report Channel的Initial Done flag, 若等於3代表不用切換
        ///    若有進入未Download到UR情況需要有補強進入ISP的Flow
        ///    Scenario
        ///    1. power on ISP by platform update ack
        ///    2. power on ISP by 0x06-0x05
        ///    3. power off/on while ISP
        ///    4. Nacked or canceled by AP while AP is downloading the ISP binary 
        /// 3. 如果沒有在ISP，則準備要切換到ISP，首先寫下切換到ISP的命令
        /// 4. 然後查看是否有process ISP的狀態，若沒有則不能繼續動作，若成功則繼續
        /// </summary>
        /// <returns></returns>
        public bool EnterIsp()
        {
            // bData is reused: first for the 4-byte read of the report channel, then for the four
            // magic pattern bytes.
            byte[] bData = new byte[4];            
            byte bValue = 0x00;
            
            // A single status read with no retry. If the Active bit is already set, no entry
            // request is written and the method succeeds at once.
            if (CheckIspSts(IspStsActive) == true)
                return true;
            else
            {                
                // Of the four bytes read from the report channel, only the first one is compared
                // below.
                if (GetMMIOReg(WIN_4, FW_UPDATE_ACT_STS, ref bData) == false)
                    return false;

                // With FW_EXIST the request goes through the shared control registers. The order
                // is an HControl_Read action, a 10 ms pause, the IspUpdByNVFLASH byte at WIN_1
                // offset 0, an HControl_Write action, then a 500 ms pause.
                if (bData[0] == FW_EXIST)
                {
                    if (SHMOperate(2, 0, 0, HControl_Read) == false)
                        return false;
                    
                    System.Threading.Thread.Sleep(10);
                    bValue = IspUpdByNVFLASH;

                    if (SetOneMMIOReg(WIN_1, WIN_1_EnterIsp, ref bValue) == false)
                        return false;

                    if (SHMOperate(2, 0, 0, HControl_Write) == false)
                        return false;

                    // The Active check at the end reads only once, so on this path this pause is
                    // the only time the switch is given.
                    System.Threading.Thread.Sleep(500);
                }
                else
                {
                    // On the other path the magic pattern goes to ADR_0..ADR_3, least significant
                    // byte first, and the IspUpdBySysFlash request is written to AP_STS after it.
                    bData[0] = (byte)(IspMagicPattern & 0x000000FF);
                    bData[1] = (byte)((IspMagicPattern & 0x0000FF00) >> 8);
                    bData[2] = (byte)((IspMagicPattern & 0x00FF0000) >> 16);
                    bData[3] = (byte)((IspMagicPattern & 0xFF000000) >> 24);

                    if (SetMultiMMIOReg(WIN_1, FW_UPDATE_REG_ADR_0, ref bData) == false)
                        return false;

                    /// Set flag
                    bValue = IspUpdBySysFlash;
                    if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_AP_STS, ref bValue) == false)
                        return false;
                }

                // check port active
                if (CheckIspSts(IspStsActive) == true)                
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// EndIsp
        /// 1. 先確定ISP命令是否已完成，若已完成則判斷結束方式(重啟或重新與AP決定)
        /// 2. 若需重開則下達Reset的傳輸File，並設置ISP命令未處理的狀態
        /// </summary>
        /// <returns></returns>
        public bool EndIsp(IspEndTypeEnum ispEndType)
        {
            // The reset command goes to CMD, and then AP_STS is set to ready, the same handover
            // other requests use. No status is polled afterwards, so true only means that both
            // writes succeeded.
            byte bValue = cmd_mcu_reset;
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_CMD, ref bValue) == false)
                return false;

            bValue = FW_AP_STS_RDY;
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_AP_STS, ref bValue) == false)
                return false;

            return true;
        }

        /// <summary>
        /// GetFlashInfo
        /// 1. 檢查是否可以下一個動作
        /// 2. 指定接下來要執行的命令(Get Flash Info, 0x9F)
        /// 3. 指定此動作要傳輸的工作長度
        /// 4. 指定要傳輸的Address
        /// 5. 設定狀態讓Firmware知道可以運作了
        /// 6. 檢查是否可以下一個動作
        ///    - 若不能則不動作
        ///    - 若可以則讀出mmio file data低兩Bytes，並轉成Hex Code
        /// </summary>
        /// <returns></returns>
        public bool GetFlashInfo()
        {
            // Runs the common handshake with length 3 and address 0, then reads one 4-byte word
            // from DAT. The first three bytes go to the UI as manufacturer ID and two device ID
            // bytes, and the fourth byte is dropped.
            byte[] bData = new byte[4];            
            byte bValue = 0x00;
            byte bManufacturerID_0 = 0;
            byte bDeviceID1_0 = 0;
            byte bDeviceID2_0 = 0;
          
            // Wait ISP ready
            if (CheckIspSts(IspStsBusy) == false)
                return false;          

            //command
            bValue = cmd_read_jedec_id;
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_CMD, ref bValue) == false)
                return false;
            
            // length of data to transfer
            bData[0] = (byte)(FlashInfoLength & 0x0FF);
            // The length is split into low and high bytes; 3 gives LEN_LO = 0x03 and LEN_HI =
            // 0x00.
            bData[1] = (byte)((FlashInfoLength & 0xFF00) >> 8);
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_LEN_LO, ref bData[0]) == false)
                return false;
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_LEN_HI, ref bData[1]) == false)
                return false;

            // Set address
            bData[0] = 0x00;
            bData[1] = 0x00;
            bData[2] = 0x00;
            bData[3] = 0x00;
            if (SetMultiMMIOReg(WIN_1, FW_UPDATE_REG_ADR_0, ref bData) == false)
                return false;

            // The ready flag is written only after the command, the length and the address are in
            // place, so the firmware sees a complete request.
            bValue = FW_AP_STS_RDY;
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_AP_STS, ref bValue) == false)
                return false;

            // Wait ISP complete
            if (CheckIspSts(IspStsDone) == false)
                return false;

            // read data
            if (GetMMIOReg(WIN_1, FW_UPDATE_REG_DAT, ref bData) == false)
                return false;
            bManufacturerID_0 = bData[0];
            bDeviceID1_0 = bData[1];
            bDeviceID2_0 = bData[2];
          
            // IspAction.UiObj decides what happens to the IDs. With IspUI_Console this sets
            // IspAction.snFlashSize from IspUtil.ChipTypeMMIO, not from these bytes.
            IspAction.UiObj.InvokeUpdateFlashInfo(bManufacturerID_0, bDeviceID1_0, bDeviceID2_0);
            
            return true;
        }
        
          /// <summary>
        /// 取得eSIO的furmware的相關資訊
        /// </summary>
        /// <returns></returns>
        public bool GetFwInfo(ref string strRet, int type)
        {
            // Eleven bytes are needed, but reads are 4 bytes wide. alignedLength = 8 covers two
            // whole reads at 0xE8 and 0xEC, and remainder = 3 is taken from one more read at 0xF0.
            int defMmioLength = ReportCH_LENGTH_OEM_VER + ReportCH_LENGTH_RELEASE_DATE;
            int remainder = defMmioLength % 4;
            int alignedLength = defMmioLength - remainder;
            byte[] bData = new byte[4];
            byte[] byRdBuf = new byte[defMmioLength];

            // Up to 20 attempts, 500 ms apart (about 10 s), until none of the eight OEM bytes
            // reads 0xFF. When every attempt is used up, the last buffer is formatted anyway and
            // true is returned.
            for (int i = 0; i < 20; i++)
            {
                // read the aligned four-byte registers
                for (int index = 0; index < alignedLength; index += 4)
                {
                    if (GetMMIOReg(WIN_4, (ushort)(ReportCH_OFFSET_OEM_VER + index), ref bData) == false)
                        return false;
                    byRdBuf[index] = bData[0];
                    byRdBuf[index + 1] = bData[1];
                    byRdBuf[index + 2] = bData[2];
                    byRdBuf[index + 3] = bData[3];
                }

                // read remainder data
                for (int index = alignedLength; index < alignedLength + remainder; index += 4)
                {
                    if (GetMMIOReg(WIN_4, (ushort)(ReportCH_OFFSET_OEM_VER + index), ref bData) == false)
                        return false;
                    for (int rmd = 0; rmd < remainder; rmd++)
                    {
                        byRdBuf[alignedLength + rmd] = bData[rmd];
                    }
                }

                // Every one of bytes 0 to 7 must differ from 0xFF; a single 0xFF in the OEM
                // version causes another attempt.
                if (byRdBuf[0] != 0xFF && byRdBuf[1] != 0xFF && byRdBuf[2] != 0xFF && byRdBuf[3] != 0xFF &&
                    byRdBuf[4] != 0xFF && byRdBuf[5] != 0xFF && byRdBuf[6] != 0xFF && byRdBuf[7] != 0xFF)
                {
                    break;
                }
                System.Threading.Thread.Sleep(500);
            }

            // type chooses the output: 0 gives a spaced hex dump of all 11 bytes, 1 the OEM text
            // plus the release date for the GUI, and 2 the OEM text only. Any other value leaves
            // strRet as passed in and still returns true.
            if (type == 0)
                strRet = string.Format("Report Channel [0xE8-0xF5]- {0}", MideroConverter.ToHexStringWithSpace(byRdBuf, 0, defMmioLength));

            // GUI mode
            else if (type == 1)
            {
                string[] strbuf = new string[2];
                byte[] oem = new byte[ReportCH_LENGTH_OEM_VER];
                byte[] rdate = new byte[ReportCH_LENGTH_RELEASE_DATE];

                for (int i = 0; i < ReportCH_LENGTH_OEM_VER; i++)
                    oem[i] = byRdBuf[i];

                for (int i = ReportCH_LENGTH_OEM_VER, j = 0; i < (ReportCH_LENGTH_OEM_VER + ReportCH_LENGTH_RELEASE_DATE); i++, j++)
                    rdate[j] = byRdBuf[i];

                strbuf[0] = string.Format("OEM Version: {0}\n",
                    MideroConverter.ToAsciiString(oem));

                // Each date byte goes through ToHexString and then HexToInt before formatting; the
                // year gets a literal "20" in front.
                strbuf[1] = string.Format("Release Date: 20{0}/{1}/{2}\n",
                    MideroConverter.HexToInt(MideroConverter.ToHexString(rdate[0])),
                   MideroConverter.HexToInt(MideroConverter.ToHexString(rdate[1])),
                   MideroConverter.HexToInt(MideroConverter.ToHexString(rdate[2])));

                strRet = strbuf[0] + strbuf[1];
            }

            // Console mode
            else if (type == 2)
            {
                byte[] oemVer = new byte[ReportCH_LENGTH_OEM_VER];
                for (int i = 0; i < ReportCH_LENGTH_OEM_VER; i++)
                    oemVer[i] = byRdBuf[i];

                strRet = string.Format("{0}",
                    MideroConverter.ToAsciiString(oemVer));
            }

            return true;
        }
        #endregion

        #region Optional Actions

        /// <summary>
        /// 設定Write Enable 或 Write Disable
        /// </summary>
        /// <param name="bEnable"></param>
        /// <returns></returns>
        public bool WriteEnable(bool bEnable)
        {
            // Returns true without any register access, whatever bEnable is.
            return true;
        }

        /// <summary>
        /// 執行Flash的晶片抹除動作
        /// </summary>
        /// <returns></returns>
        public bool ChipErase()
        {
            // Returns false without any register access, so a caller that checks the result sees
            // chip erase fail on this interface.
            return false;
        }

        /// <summary>
        /// 讀取Statys Register的值
        /// </summary>
        /// <returns></returns>
        public bool ReadStatusRegister()
        {
            // Returns true without reading any register.
            return true;
        }

        /// <summary>
        /// 寫入Statys Register的值
        /// </summary>
        /// <param name="bStatus"></param>
        /// <returns></returns>
        public bool WriteStatusRegister(byte bStatus)
        {
            // Returns true without writing bStatus anywhere.
            return true;
        }

        #endregion     
        
        #region Action Command

        /// <summary>
        /// Erase
        /// 1.等待FW命令可以下達、開始動作的狀態   
        /// 2.下達指令 Erase Sector(0x20)或Erase Block(0xD8)
        /// 3.指定要抹除的flash memory address
        /// 4.指定可以動作的旗標
        /// </summary>
        /// <param name="eraseUnit"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public bool Erase(int eraseUnit, int offset)
        {
            // Erase sends a command and an address but no length, then waits for Done before
            // returning.
            byte[] bData = new byte[4];
            byte bValue = 0x00;

            // Wait ISP ready
            if (CheckIspSts(IspStsBusy) == false)
                return false;

            /// Set Erase Command
            if (eraseUnit == 0x00010000)
                bValue = cmd_block64_erase;
            else
                bValue = cmd_sector_erase;

            // Only eraseUnit == 0x10000 selects the 64 KB block command; every other value,
            // including 0, sends the sector erase command.
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_CMD, ref bValue) == false)
                return false;
            
            /// Set Address of Block0 to be erased.
            bData[0] = (byte)(offset & 0x000000FF);
            // offset is sent low byte first: 0x00012000 gives ADR_0..ADR_3 = 0x00, 0x20, 0x01,
            // 0x00.
            bData[1] = (byte)((offset & 0x0000FF00) >> 8);
            bData[2] = (byte)((offset & 0x00FF0000) >> 16);
            bData[3] = (byte)((offset & 0xFF000000) >> 24);
            if (SetMultiMMIOReg(WIN_1, FW_UPDATE_REG_ADR_0, ref bData) == false)
                return false;

            /// Set flag
            bValue = FW_AP_STS_RDY;
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_AP_STS, ref bValue) == false)
                return false;

            // Wait ISP complete
            if (CheckIspSts(IspStsDone) == false)
                return false;

            return true;
        }

        /// <summary>
        /// Program_Tx
        /// 1. 確認沒有正在seesion中，若沒有則繼續動作
        /// 2. 設置Flash ROM程序下載工作(0x02)
        /// 3. 設置要工作的長度
        /// 4. 指定要動作的Flash ROM Address
        /// 5. 若傳送長度可以被4整除，則
        ///         將FileBuf中的資料依偏移量攔下每4個Bytes做下載
        ///    若不行，則
        ///         將每Byte資料做下載
        /// </summary>
        /// <param name="dataBlockOffset"></param>
        /// <param name="offset"></param>
        /// <param name="dataLen"></param>
        /// <returns></returns>
        public bool Program_Tx(int dataBlockOffset, int offset, int dataLen)
        {
            // Program_Tx sets up the request and fills the data registers, but it does not set
            // AP_STS. Program_Rx has to follow to start the write and wait for Done.
            int i = 0;
            byte[] bData = new byte[4];
            byte bValue = 0x00;

            // Wait ISP ready
            if (CheckIspSts(IspStsBusy) == false)
                return false;

            /// Set Program Command
            bValue = cmd_flash_program;
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_CMD, ref bValue) == false)
                return false;

            /// Set Length of data to transfer
            bData[0] = (byte)(dataLen & 0x0FF);
            // Only the low 16 bits of dataLen are sent: 256 gives LEN_LO = 0x00 and LEN_HI = 0x01.
            bData[1] = (byte)((dataLen & 0xFF00) >> 8);
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_LEN_LO, ref bData[0]) == false)
                return false;
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_LEN_HI, ref bData[1]) == false)
                return false;


            /// Set Start Address of Flash to be downloaded.
            bData[0] = (byte)(offset & 0x0FF);
            bData[1] = (byte)((offset & 0xFF00) >> 8);
            bData[2] = (byte)((offset & 0xFF0000) >> 16);
            bData[3] = (byte)((offset & 0xFF000000) >> 24);
            if (SetMultiMMIOReg(WIN_1, FW_UPDATE_REG_ADR_0, ref bData) == false)
                return false;

            /// Send data to MMIO.
            if (dataLen % 4 == 0)
            {
                // Whole words: dataLen 256 makes 64 four-byte writes at DAT + 0, 4, ..., 252,
                // taken from sDataWrite[dataBlockOffset] through sDataWrite[dataBlockOffset +
                // 255].
                for (i = 0; i < dataLen; i = i + 4)
                {
                    bData[0] = IspAction.sDataWrite[dataBlockOffset + i + 0];
                    bData[1] = IspAction.sDataWrite[dataBlockOffset + i + 1];
                    bData[2] = IspAction.sDataWrite[dataBlockOffset + i + 2];
                    bData[3] = IspAction.sDataWrite[dataBlockOffset + i + 3];
                    if (SetMultiMMIOReg(WIN_1, (ushort)(FW_UPDATE_REG_DAT + i), ref bData) == false)
                        return false;
                }
            }
            else
            {
                // A length that is not a multiple of 4 is written one byte per access; 6 bytes
                // become 6 single writes at DAT + 0 through DAT + 5.
                for (i = 0; i < dataLen; i++)
                {
                    bValue = IspAction.sDataWrite[dataBlockOffset + i];
                    if (SetOneMMIOReg(WIN_1, (ushort)(FW_UPDATE_REG_DAT + i), ref bValue) == false)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Program_Rx
        /// 1. 下達Ready To Execute的指令
        /// 2. 確認已經完成在ISP狀態
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="dataLen"></param>
        /// <returns></returns>
        public bool Program_Rx(int offset, int dataLen)
        {
            // Finishes a transfer prepared by Program_Tx by setting AP_STS to ready and waiting
            // for the Done bit.
            byte bValue = 0x00;
            /// Set flag
            bValue = FW_AP_STS_RDY;
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_AP_STS, ref bValue) == false)
                return false;

            // Wait ISP complete
            if (CheckIspSts(IspStsDone) == false)
                return false;

            return true;
        }

        /// <summary>
        /// Read_Tx
        /// 1. 確認沒有正在seesion中，若沒有則繼續動作
        /// 2. 設置Flash ROM讀取資料(0x03)
        /// 3. 設置要工作的長度
        /// 4. 指定要動作的Flash ROM Address
        /// 5. 設定可以動作的旗標
        /// 6. 確認已經完成在ISP狀態
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="dataLen"></param>
        /// <returns></returns>
        public bool Read_Tx(int offset, int dataLen)
        {
            // Runs the whole flash read on the firmware side and returns once Done is set. The
            // data stays in the DAT registers until Read_Rx copies it out, so Read_Rx follows with
            // the same dataLen.
            byte[] bData = new byte[4];
            byte bValue = 0x00;
            
            // Wait ISP ready
            if (CheckIspSts(IspStsBusy) == false)
                return false;

            /// Set command
            bValue = cmd_read_data;
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_CMD, ref bValue) == false)
                return false;

            /// Set Length of data to transfer
            bData[0] = (byte)(dataLen & 0x0FF);
            bData[1] = (byte)((dataLen & 0xFF00) >> 8);
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_LEN_LO, ref bData[0]) == false)
                return false;
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_LEN_HI, ref bData[1]) == false)
                return false;

            /// Set Start Address of Flash to be downloaded.
            bData[0] = (byte)(offset & 0x0FF);
            bData[1] = (byte)((offset & 0xFF00) >> 8);
            bData[2] = (byte)((offset & 0xFF0000) >> 16);
            bData[3] = (byte)((offset & 0xFF000000) >> 24);
            if (SetMultiMMIOReg(WIN_1, FW_UPDATE_REG_ADR_0, ref bData) == false)
                return false;
            
            bValue = FW_AP_STS_RDY;
            if (SetOneMMIOReg(WIN_1, FW_UPDATE_REG_AP_STS, ref bValue) == false)
                return false;
            
            // Wait ISP complete
            if (CheckIspSts(IspStsDone) == false)
                return false;

            return true;
        }

        /// <summary>
        /// Read_Rx
        /// 1. 將read_tx的工作結果每次Byte做轉換，轉換後的結果放到指定Buffer
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="dataLen"></param>
        /// <returns></returns>
        public bool Read_Rx(int offset, int dataLen)
        {
            // Here offset is an index into IspAction.sDataReadAsFlashSize, not a flash address,
            // and the buffer must hold offset + dataLen bytes.
            int i = 0;
            byte[] bData = new byte[4];

            
            // Wait ISP ready
            if (CheckIspSts(IspStsBusy) == false)
                return false;

            // read part of data
            if (dataLen % 4 == 0)
            {
                // Word reads: dataLen 16 reads DAT + 0, 4, 8 and 12 and stores 16 bytes.
                for (i = 0; i < dataLen; i = i + 4)
                {
                    // read data
                    if (GetMMIOReg(WIN_1, (ushort)(FW_UPDATE_REG_DAT + i), ref bData) == false)
                        return false;
                    IspAction.sDataReadAsFlashSize[offset + i] = bData[0];
                    IspAction.sDataReadAsFlashSize[offset + i + 1] = bData[1];
                    IspAction.sDataReadAsFlashSize[offset + i + 2] = bData[2];
                    IspAction.sDataReadAsFlashSize[offset + i + 3] = bData[3];
                }
            }
            else
            {
                // Otherwise each byte position is read as its own 4-byte access, and only the
                // first byte of that word is kept.
                for (i = 0; i < dataLen; i++)
                {
                    if (GetMMIOReg(WIN_1, (ushort)(FW_UPDATE_REG_DAT + i), ref bData) == false)
                        return false;
                    IspAction.sDataReadAsFlashSize[offset + i] = bData[0];
                }
            }

            // Wait ISP complete
            if (CheckIspSts(IspStsDone) == false)
                return false;

            return true;
        }

        #endregion

        #region Utility Actions

        /// <summary>
        /// 將用到的全域變數清空、BinData、IniData等
        /// </summary>
        /// <returns></returns>
        public bool Finialize()
        {
            return true;
        }

        /// <summary>
        /// 檢查Status的旗標
        /// </summary>
        /// <param name="sts"></param>
        /// <returns>true成功, false失敗</returns>
        public bool CheckIspSts(byte sts)
        {
            byte[] bData = new byte[4];
            byte bStatus = 0x00;
            int ct = 0;
            bool bRet;

            // Polls STS in the message channel; a failed read ends the wait at once with false.
            while (true)
            {
                if (GetMMIOReg(WIN_1, FW_UPDATE_REG_STS, ref bData) == false)
                {
                    bRet = false;
                    break;
                }

                // Active is tested once with no retry, and the result is true only if the bit is
                // set right now.
                if (sts == IspStsActive)
                {
                    bStatus = (byte)(bData[0] & sts);
                    if (bStatus == sts)
                    {
                        bRet = true;
                        break;
                    }
                    else
                    {
                        bRet = false;
                        break;
                    }
                }
                else if (sts == IspStsBusy)
                {
                    // Busy waits for the bit to clear. The limit check comes before the sleep, so
                    // ct reaching 100 means 101 reads and 100 pauses of 10 ms, about one second,
                    // before giving up.
                    bStatus = (byte)(bData[0] & sts);
                    if (bStatus == 0)
                    {
                        bRet = true;
                        break;
                    }
                    else if (ct == 100)
                    {
                        bRet = false;
                        break;
                    }
                }
                else
                {
                    // Any other sts, such as IspStsDone, waits until all of its bits are set, with
                    // the same limit of about one second.
                    bStatus = (byte)(bData[0] & sts);
                    if (bStatus == sts)
                    {
                        bRet = true;
                        break;
                    }
                    else if (ct == 100)
                    {
                        bRet = false;
                        break;
                    }
                }

                System.Threading.Thread.Sleep(10);
                ct++;
            }

            return bRet;
        }

        /// <summary>
        /// The four arguments land in ModuleReg, CommandReg, SelectReg and HControlReg (0xEC to
        /// 0xEF) through one multi-byte write to the message channel.
        /// </summary>
        public bool SHMOperate(byte module, byte command, byte select, byte action)
        {
            byte[] bData = new byte[4];

            bData[0] = module;
            bData[1] = command;
            bData[2] = select;
            bData[3] = action;
            return SetMultiMMIOReg(WIN_1, WIN_1_ModuleReg, ref bData);
        }
        #endregion

        #region Utility MMIO Actions

        /// <summary>
        /// 取得MMIO的Multi位置的Byte資料
        /// </summary>
        /// <param name="windows"></param>
        /// <param name="offset"></param>
        /// <param name="bData"></param>
        /// <returns></returns>
        public bool GetMMIOReg(byte windows, ushort offset, ref byte[] bData)
        {
            uint msgChannelAdr = 0;

            // WIN_1 reads from the message channel and WIN_4 from the report channel.
            if (windows == WIN_1)
                msgChannelAdr = IspUtil.MsgChannelAdr;
            else if (windows == WIN_4)
                msgChannelAdr = IspUtil.RptChannelAdr;

            return IspUtil.MMIOGetMultiReg(msgChannelAdr, offset, ref bData);
        }
        
        /// <summary>
        /// 設定MMIO的Byte位置
        /// </summary>
        /// <param name="windows"></param>
        /// <param name="offset"></param>
        /// <param name="bData"></param>
        /// <returns></returns>
        public bool SetOneMMIOReg(byte windows, ushort offset, ref byte bData)
        {
            uint msgChannelAdr = 0;

            // Writes go only to the message channel; any other window returns false without
            // writing.
            if (windows == WIN_1)
                msgChannelAdr = IspUtil.MsgChannelAdr;
            else
                return false;

            return IspUtil.MMIOSetOneReg(msgChannelAdr, offset, bData);
        }
        
        /// <summary>
        /// 設定MMio的Multi位置的Byte資料
        /// </summary>
        /// <param name="windows"></param>
        /// <param name="offset"></param>
        /// <param name="bData"></param>
        /// <returns></returns>
        public bool SetMultiMMIOReg(byte windows, ushort offset, ref byte[] bData)
        {
            uint msgChannelAdr = 0;

            if (windows == WIN_1)
                msgChannelAdr = IspUtil.MsgChannelAdr;
            else
                return false;

            return IspUtil.MMIOSetMultiReg(msgChannelAdr, offset, bData);
        }
        
        /// <summary>
        /// Writes a single byte at offset in the message channel and passes on its success or
        /// failure.
        /// </summary>
        public bool SetIspCmd(byte windows, byte offset, ref byte bData)
        {
            if (SetOneMMIOReg(WIN_1, offset, ref bData) == false)
                return false;

            return true;
        } 

        #endregion
    }
}
