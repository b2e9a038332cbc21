/*
 * Locates a chip's host-side register windows through a configuration port and stores those port
 * numbers in static parameter structures. It then uses them to read and write paged registers,
 * 4-byte memory-mapped blocks and debug-space code, to read firmware version fields from the chip
 * or from an image file, and to turn version comparisons into process exit codes. LoadLpcSetting,
 * or GetBaseAddress in the system and user-update modes, must run first: it fills the ports in
 * paraR3 and paraDbg. Every later paged helper only changes Page, Address, Count or Lock on those
 * same structures before calling DrvMyPortIO. For memory-mapped parts, LoadChannelAddress fills
 * MsgChannelAdr and RptChannelAdr instead. Because all of this state is static and rewritten on
 * each call, two interleaved calls would disturb each other's page and address settings.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using log4net;
using renraZo.Hardware;
using renraZo.Util;

namespace renraZo.FunIsp
{
    /// <summary>
    /// Holds only static members, so every field below acts as process-wide state shared by all
    /// callers.
    /// </summary>
    public class IspUtil
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(IspUtil));

        #region Define

        /// <summary>
        /// 0x80000 is 524288 bytes. GetCodeOffset multiplies it by an index, so index 3 gives
        /// 0x180000.
        /// </summary>
        public const int CodeOffset_Unit = 0x80000; // 64*8*1024

        /// <summary>
        /// Byte offsets into an image array read by GetFirmwareInfo_Isp. Offsets 4080 to 4089
        /// (0xFF0 to 0xFF9) hold, in order, two HWID bytes, two customer ID bytes, four build bytes
        /// and two ISP version bytes.
        /// </summary>
        public const UInt16 File_Isp_HWID0 = 4080;
        public const UInt16 File_Isp_HWID1 = 4081;
        public const UInt16 File_Isp_CustomerID_0 = 4082;
        public const UInt16 File_Isp_CustomerID_1 = 4083;
        public const UInt16 File_Isp_Build_Year = 4084;
        public const UInt16 File_Isp_Build_Month = 4085;
        public const UInt16 File_Isp_Build_Day = 4086;
        public const UInt16 File_Isp_Build_Temp = 4087;
        public const UInt16 File_Isp_ISP_Version0 = 4088;
        public const UInt16 File_Isp_ISP_Version1 = 4089;

        /// <summary>
        /// Offsets 29440 to 29449 (0x7300 to 0x7309) follow the same ten-byte order as the ISP
        /// block, and 29452 (0x730C) holds one profile byte. GetFirmwareInfo_UserMode and
        /// GetSIOVerFromFile index images with them; bytes 29450 and 29451 are not read.
        /// </summary>
        public const UInt16 File_User_HWID0 = 29440;
        public const UInt16 File_User_HWID1 = 29441;
        public const UInt16 File_User_CustomerID_0 = 29442;
        public const UInt16 File_User_CustomerID_1 = 29443;
        public const UInt16 File_User_Build_Year = 29444;
        public const UInt16 File_User_Build_Month = 29445;
        public const UInt16 File_User_Build_Day = 29446;
        public const UInt16 File_User_Build_Temp = 29447;
        public const UInt16 File_User_FW_Version0 = 29448;
        public const UInt16 File_User_FW_Version1 = 29449;
        public const UInt16 File_User_Profile_Version = 29452;
        #endregion Define

        #region Define LPC setting

        /// <summary>
        /// These are structs passed by value to DrvMyPortIO. paraR3 carries the page, index and
        /// data port numbers plus Page, Address, Count and Lock for each paged access. paraDbg
        /// carries five debug ports plus Address, Count and Space. paraR1 is filled only by
        /// ClearPage. The port fields are set by LoadLpcSetting or GetBaseAddress, and the other
        /// fields are overwritten by whichever helper runs next.
        /// </summary>
        public static Gpd_R1_Paras paraR1;
        public static Gpd_R3_Paras paraR3;
        public static Gpd_DBG_Paras paraDbg;
        #endregion Define LPC setting

        /// <summary>
        /// Filled by the firmware-info readers: renraZoVer by the 6681 and user-mode image paths,
        /// and renraZoVer6683 by the 6683 readers. Each reader clears or overwrites these objects,
        /// so they reflect only the most recent call.
        /// </summary>
        public static renraZoVersion renraZoVer = new renraZoVersion();
        public static renraZoVersion6683 renraZoVer6683 = new renraZoVersion6683();
        /// <summary>
        /// LpcSetReg and LpcGetReg subtract this register address before splitting an address into
        /// page and offset. LoadLpcSetting parses it as hex from the configuration. bClearPage
        /// decides whether ClearPage performs any I/O.
        /// </summary>
        public static UInt16 PageOffset = 0;
        public static bool bClearPage = true;

        #region add for MMIO base address  (shaw1BA, shaw4BA)
        /// <summary>
        /// 32-bit memory-mapped channel bases, assembled by GetBaseAddress(ref, ref) from four
        /// configuration registers each. LoadChannelAddress passes these same fields by reference,
        /// so the results land here.
        /// </summary>
        public static UInt32 MsgChannelAdr = 0;
        public static UInt32 RptChannelAdr = 0;
        /// <summary>
        /// These are configuration-register indices, not data. For each base, _0 names the least
        /// significant byte and _3 the most significant, and GetBaseAddress reads them from _3 down
        /// to _0. They are public static fields rather than constants, so a caller can point the
        /// reads at other registers.
        /// </summary>
        public static Byte SHAW1BA_0 = 0xF4;
        public static Byte SHAW1BA_1 = 0xF5;
        public static Byte SHAW1BA_2 = 0xF6;
        public static Byte SHAW1BA_3 = 0xF7;
        public static Byte SHAW4BA_0 = 0xE4;
        public static Byte SHAW4BA_1 = 0xE5;
        public static Byte SHAW4BA_2 = 0xE6;
        public static Byte SHAW4BA_3 = 0xE7;
        #endregion

        /// <summary>
        /// GetBaseAddress(bool, ...) sets MAF and eSPI from bits 1 and 7 of configuration register
        /// 0x2F. ChipTypeMMIO selects the branch taken in the three-argument CheckVersion.
        /// </summary>
        public static bool MAF = false;
        public static bool eSPI = false;
        public static bool ChipTypeMMIO = false;
        public static String ChipNameSel = "";
        /// <summary>
        /// Four uppercase hex characters, built from configuration registers 0x20 and then 0x21;
        /// bytes 0xAB and 0xCD give "ABCD". GetBaseAddress(ref, ref) matches only its first three
        /// characters against the configured chip types.
        /// </summary>
        public static String ChipIDSel = "";
        public static String[] ChipName_MAF = new String[] { "NCT6687" };
        public static String[] ChipName_MMIO = new String[] { "NCT6692" };
        public static String[] ChipID_MAF = new String[] { "D592" };
        /// <summary>
        /// True while paraR3 holds the configured port-0 numbers, and false while the set 4 higher
        /// is in use. LoadLpcSetting() resets it, and Toggle flips it together with the ports. The
        /// ConsoleISPConfig overload of LoadLpcSetting applies the +4 shift without updating this
        /// flag.
        /// </summary>
        public static bool bPortToggle = true;
        /// <summary>
        /// Example: index 2 gives 2 * 0x80000 = 0x100000. The multiplication is unchecked int
        /// arithmetic, so an index of 4096 or more overflows.
        /// </summary>
        public static int GetCodeOffset(int nIdxCodeOffset)
        {
            return nIdxCodeOffset * CodeOffset_Unit;
        }

        /// <summary>
        /// The size grows in 32 KiB (0x8000) steps from 64 KiB (0x10000) according to the enum's
        /// numeric value. Value 0 gives 0x10000, and value 2 gives 0x20000 (131072 bytes).
        /// </summary>
        public static int GetCodeSize(CodeSizeEnum codeSize)
        {
            return 0x10000 + (int)codeSize * 0x8000;
        }

        /// <summary>
        /// Any value other than IspSize_8K, including undefined enum values, gives 0x1000.
        /// </summary>
        public static int GetIspCodeSize(IspCodeSizeEnum ispCodeSize)
        {
            switch (ispCodeSize)
            {
                case IspCodeSizeEnum.IspSize_4K:
                    return 0x1000;
                case IspCodeSizeEnum.IspSize_8K:
                    return 0x2000;
                default:
                    return 0x1000;
            }
        }

        /// <summary>
        /// Example: enum value 2 with the 8K ISP size gives 0x20000 - 0x2000 = 0x1E000 bytes left
        /// for user-mode code.
        /// </summary>
        public static int GetUserModeCodeSize(CodeSizeEnum codeSize, IspCodeSizeEnum ispCodeSize)
        {
            return GetCodeSize(codeSize) - GetIspCodeSize(ispCodeSize);
        }

        /// <summary>
        /// Fills the ports from the given configuration instead of the saved one. In Sys and
        /// UserUpdate modes, GetBaseAddress reads the ports back from the chip. It receives the
        /// first two bytes of PagePort and of AddressHPort as the high and low base bytes, which
        /// only UserUpdate writes first. Any other mode takes every port directly from the
        /// configuration. Returns false when GetBaseAddress or ClearPage's write fails; a malformed
        /// hex string throws from Parse instead.
        /// </summary>
        public static bool LoadLpcSetting(ConsoleISPConfig ispConfig)
        {
            if (ispConfig.BaseAddressConfig == CfgIspBaseAddressConfig.BaseAddrConfig_Sys)
            {
                if (!GetBaseAddress(true, ispConfig.Type_PageIndexData.PagePort[0], ispConfig.Type_PageIndexData.PagePort[1], ispConfig.Type_SIO6681Memory.AddressHPort[0], ispConfig.Type_SIO6681Memory.AddressHPort[1]))
                {
                    return false;
                }
            }
            else if (ispConfig.BaseAddressConfig == CfgIspBaseAddressConfig.BaseAddrConfig_UserUpdate)
            {
                if (!GetBaseAddress(false, ispConfig.Type_PageIndexData.PagePort[0], ispConfig.Type_PageIndexData.PagePort[1], ispConfig.Type_SIO6681Memory.AddressHPort[0], ispConfig.Type_SIO6681Memory.AddressHPort[1]))
                {
                    return false;
                }
            }
            else
            {
                // Each port is stored as a byte array. ToHexString renders its hex text, which is
                // parsed back as a single hexadecimal number, so the array's bytes become the port
                // value in the order they are rendered.
                paraR3.PagePort = UInt32.Parse(ispConfig.Type_PageIndexData.PagePort.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                paraR3.IndexPort = UInt32.Parse(ispConfig.Type_PageIndexData.IndexPort.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                paraR3.DataPort = UInt32.Parse(ispConfig.Type_PageIndexData.DataPort.ToHexString(), System.Globalization.NumberStyles.HexNumber);

                paraDbg.AddressHPort = UInt32.Parse(ispConfig.Type_SIO6681Memory.AddressHPort.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                paraDbg.AddressMPort = UInt32.Parse(ispConfig.Type_SIO6681Memory.AddressMPort.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                paraDbg.AddressLPort = UInt32.Parse(ispConfig.Type_SIO6681Memory.AddressLPort.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                paraDbg.SpacePort = UInt32.Parse(ispConfig.Type_SIO6681Memory.SpacePort.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                paraDbg.DataPort = UInt32.Parse(ispConfig.Type_SIO6681Memory.DataPort.ToHexString(), System.Globalization.NumberStyles.HexNumber);
            }
            // The alternate paged ports sit 4 above the base ones. Only the three paraR3 ports
            // move; the debug ports in paraDbg stay where they are.
            if (!ispConfig.UsePort0)
            {
                paraR3.PagePort += 4;
                paraR3.IndexPort += 4;
                paraR3.DataPort += 4;
            }

            if (ispConfig.Type_PageIndexData.Lock)
                paraR3.Lock = 1;
            else
                paraR3.Lock = 0;

            // Count 1 suits the single-byte accesses that follow. Block readers overwrite it
            // before their own calls.
            paraR3.Count = 1;

            bClearPage = ispConfig.ClearPage;
            // PageOffset is parsed as a UInt16, so hex text above FFFF throws OverflowException.
            PageOffset = UInt16.Parse(ispConfig.Type_PageIndexData.PageOffset.ToHexString(), System.Globalization.NumberStyles.HexNumber);

            log.DebugFormat("LPC Setting: {0:X2} {1:X2} {2:X2}", paraR3.PagePort, paraR3.IndexPort, paraR3.DataPort);
            // ClearPage runs last because it writes to the page port chosen above, including any
            // +4 shift. Its write result becomes this method's result.
            return ClearPage();
        }

        /// <summary>
        /// Same steps as the ConsoleISPConfig overload, but it reads the saved configuration
        /// through CfgIsp.Load on every call. It also records in bPortToggle whether the +4 port
        /// shift was applied, which Toggle depends on.
        /// </summary>
        public static bool LoadLpcSetting()
        {
            CfgIsp cfgIsp = CfgIsp.Load();

            if (cfgIsp.BaseAddressConfig == CfgIspBaseAddressConfig.BaseAddrConfig_Sys)
            {
                if (!GetBaseAddress(true, cfgIsp.Type_PageIndexData.PagePort[0], cfgIsp.Type_PageIndexData.PagePort[1], cfgIsp.Type_SIO6681Memory.AddressHPort[0], cfgIsp.Type_SIO6681Memory.AddressHPort[1]))
                {
                    return false;
                }
            }
            else if (cfgIsp.BaseAddressConfig == CfgIspBaseAddressConfig.BaseAddrConfig_UserUpdate)
            {
                if (!GetBaseAddress(false, cfgIsp.Type_PageIndexData.PagePort[0], cfgIsp.Type_PageIndexData.PagePort[1], cfgIsp.Type_SIO6681Memory.AddressHPort[0], cfgIsp.Type_SIO6681Memory.AddressHPort[1]))
                {
                    return false;
                }
            }
            else
            {
                paraR3.PagePort = UInt32.Parse(cfgIsp.Type_PageIndexData.PagePort.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                paraR3.IndexPort = UInt32.Parse(cfgIsp.Type_PageIndexData.IndexPort.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                paraR3.DataPort = UInt32.Parse(cfgIsp.Type_PageIndexData.DataPort.ToHexString(), System.Globalization.NumberStyles.HexNumber);

                paraDbg.AddressHPort = UInt32.Parse(cfgIsp.Type_SIO6681Memory.AddressHPort.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                paraDbg.AddressMPort = UInt32.Parse(cfgIsp.Type_SIO6681Memory.AddressMPort.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                paraDbg.AddressLPort = UInt32.Parse(cfgIsp.Type_SIO6681Memory.AddressLPort.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                paraDbg.SpacePort = UInt32.Parse(cfgIsp.Type_SIO6681Memory.SpacePort.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                paraDbg.DataPort = UInt32.Parse(cfgIsp.Type_SIO6681Memory.DataPort.ToHexString(), System.Globalization.NumberStyles.HexNumber);
            }

            // Reset on every load so Toggle starts from a known state. The +4 branch below clears
            // it again.
            bPortToggle = true;
            if (!cfgIsp.UsePort0)
            {
                bPortToggle = false;
                paraR3.PagePort += 4;
                paraR3.IndexPort += 4;
                paraR3.DataPort += 4;
            }

            if (cfgIsp.Type_PageIndexData.Lock)
                paraR3.Lock = 1;
            else
                paraR3.Lock = 0;

            paraR3.Count = 1;

            bClearPage = cfgIsp.ClearPage;
            PageOffset = UInt16.Parse(cfgIsp.Type_PageIndexData.PageOffset.ToHexString(), System.Globalization.NumberStyles.HexNumber);

            log.DebugFormat("LPC Setting: {0:X2} {1:X2} {2:X2}", paraR3.PagePort, paraR3.IndexPort, paraR3.DataPort);
            return ClearPage();
        }

        /// <summary>
        /// Wraps the parameterless GetBaseAddress, which only identifies the chip into ChipIDSel
        /// and sets no ports.
        /// </summary>
        public static bool LoadBaseAddress()
        {
            if (!GetBaseAddress())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A false result means either that no chip answered the probe or that the chip ID did not
        /// match an MMIO entry in the configuration. In the second case, both addresses have still
        /// been read and stored.
        /// </summary>
        public static bool LoadChannelAddress()
        {
            if (!GetBaseAddress(ref MsgChannelAdr, ref RptChannelAdr))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Finds the configuration port and selects logical device 0x0B. It optionally writes the
        /// four base-address bytes, then reads the chip flags, chip ID and both bases back, so
        /// paraR3 and paraDbg hold what the chip reports. When bUseSysConfig is true, the four byte
        /// arguments are ignored. It returns false only when neither probe port answers.
        /// </summary>
        public static bool GetBaseAddress(bool bUseSysConfig, Byte bBaseAddrH, Byte bBaseAddrL, Byte bDbgBaseAddrH, Byte bDbgBaseAddrL)
        {
            CfgIsp cfgIsp = CfgIsp.Load();

            UInt32 temp;
            Byte bData = 0;
            Gpd_R1_Paras cr20addr;
            Gpd_R2_Paras addr;

            // Configuration-register indices for the high and low bytes of the paged-port base
            // (0x60, 0x61) and the debug-port base (0x62, 0x63).
            Byte bEA_BaseAddrH = 0x60;
            Byte bEA_BaseAddrL = 0x61;
            Byte bEA_BaseAddrDbgH = 0x62;
            Byte bEA_BaseAddrDbgL = 0x63;

            // Port 0x2E is tried first and 0x4E second. On each try, 0x87 is written twice to the
            // port and register 0x20 is read through the index/data pair at port and port + 1. A
            // reading of 0xFF or 0x00 counts as no chip. Example: if 0x2E reads back 0xFF and 0x4E
            // reads 0xAB, addr stays on 0x4E/0x4F for every later access.
            cr20addr.Port = 0x2E;
            while (true)
            {
                cr20addr.Count = 1;
                bData = 0x87;
                DrvMyPortIO.R1_Write(cr20addr, ref bData);
                DrvMyPortIO.R1_Write(cr20addr, ref bData);
                addr.IndexPort = cr20addr.Port;
                addr.DataPort = cr20addr.Port + 1;
                addr.Address = 0x20;
                addr.Count = 1;
                DrvMyPortIO.R2_Read(addr, ref bData);
                if (bData == 0xFF || bData == 0x00)
                {
                    if (cr20addr.Port == 0x4E)
                    {
                        // The description and exit code are the only failure report; paraR3 and
                        // paraDbg keep whatever values they had before.
                        IspAction.strErrDescription = "Read ChipID Failed (CR20).";
                        Environment.ExitCode = ErrCode.GetBaseAddress;

                        return false;
                    }

                    cr20addr.Port = 0x4E;
                    continue;
                }
                break;
            }

            //Switch to Logical 11
            addr.Address = 0x07;
            // Index 0x07 receives the logical device number. Every later read and write in this
            // method goes through the same port pair the probe settled on.
            bData = 0x0B;
            DrvMyPortIO.R2_Write(addr, ref bData);

            // In user-update mode, bits 0 and 1 of CR30 are set by read-modify-write so the other
            // bits are kept. The caller's base bytes are then written to 0x60 through 0x63 before
            // being read back below.
            if (!bUseSysConfig)
            {
                //Set CR30[1:0]
                addr.Address = 0x30;
                DrvMyPortIO.R2_Read(addr, ref bData);
                bData |= 0x03;
                DrvMyPortIO.R2_Write(addr, ref bData);

                addr.Address = bEA_BaseAddrH;
                bData = bBaseAddrH;
                DrvMyPortIO.R2_Write(addr, ref bData);

                addr.Address = bEA_BaseAddrL;
                bData = bBaseAddrL;
                DrvMyPortIO.R2_Write(addr, ref bData);

                addr.Address = bEA_BaseAddrDbgH;
                bData = bDbgBaseAddrH;
                DrvMyPortIO.R2_Write(addr, ref bData);

                addr.Address = bEA_BaseAddrDbgL;
                bData = bDbgBaseAddrL;
                DrvMyPortIO.R2_Write(addr, ref bData);
            }

            // Bit 1 of CR2F set means MAF is false, and clear means true; bit 7 set means eSPI is
            // true. Example: 0x82 gives MAF false and eSPI true, while 0x00 gives MAF true and
            // eSPI false.
            addr.Address = 0x2F;
            DrvMyPortIO.R2_Read(addr, ref bData);
            Byte b2FMask = 0x02;
            if (b2FMask == (b2FMask & bData))
                MAF = false;
            else
                MAF = true;

            b2FMask = 0x80;
            if (b2FMask == (b2FMask & bData))
                eSPI = true;
            else
                eSPI = false;

            addr.Address = 0x20;
            DrvMyPortIO.R2_Read(addr, ref bData);
            // ChipIDSel is rebuilt from scratch on each call, so a value from an earlier probe
            // never carries over.
            ChipIDSel = bData.ToString("X2");

            addr.Address = 0x21;
            DrvMyPortIO.R2_Read(addr, ref bData);
            ChipIDSel += bData.ToString("X2");

            //Get MsgIMBA from (CR60-CR61)
            addr.Address = bEA_BaseAddrH;
            DrvMyPortIO.R2_Read(addr, ref bData);
            temp = (UInt32)bData << 8;

            addr.Address = bEA_BaseAddrL;
            DrvMyPortIO.R2_Read(addr, ref bData);
            temp += bData;

            // The base is the high register shifted left 8 plus the low one. High 0x0A and low
            // 0x20 give 0x0A20, so the page, index and data ports become 0x0A20, 0x0A21 and
            // 0x0A22.
            paraR3.PagePort = temp;
            paraR3.IndexPort = temp + 1;
            paraR3.DataPort = temp + 2;


            // RptIMBA
            addr.Address = bEA_BaseAddrDbgH;
            DrvMyPortIO.R2_Read(addr, ref bData);
            temp = (UInt32)bData << 8;

            addr.Address = bEA_BaseAddrDbgL;
            DrvMyPortIO.R2_Read(addr, ref bData);
            temp += bData;

            // The debug base feeds five consecutive ports. Base 0x0A40 gives 0x0A40 through 0x0A44
            // for address high, middle, low, space and data.
            paraDbg.AddressHPort = temp;
            paraDbg.AddressMPort = temp + 1;
            paraDbg.AddressLPort = temp + 2;
            paraDbg.SpacePort = temp + 3;
            paraDbg.DataPort = temp + 4;

            return true;
        }
        /// <summary>
        /// Uses the same 0x2E-then-0x4E probe as the other overloads, but selects logical device
        /// 0x0F and only refreshes ChipIDSel. It leaves paraR3, paraDbg, MAF and eSPI untouched.
        /// </summary>
        public static bool GetBaseAddress()
        {
            Byte bData = 0;
            Gpd_R1_Paras cr20addr;
            Gpd_R2_Paras addr;

            cr20addr.Port = 0x2E;
            while (true)
            {
                cr20addr.Count = 1;
                bData = 0x87;
                DrvMyPortIO.R1_Write(cr20addr, ref bData);
                DrvMyPortIO.R1_Write(cr20addr, ref bData);
                addr.IndexPort = cr20addr.Port;
                addr.DataPort = cr20addr.Port + 1;
                addr.Address = 0x20;
                addr.Count = 1;
                DrvMyPortIO.R2_Read(addr, ref bData);
                if (bData == 0xFF || bData == 0x00)
                {
                    if (cr20addr.Port == 0x4E)
                    {
                        IspAction.strErrDescription = "Read ChipID Failed (CR20).";
                        Environment.ExitCode = ErrCode.GetBaseAddress;

                        return false;
                    }

                    cr20addr.Port = 0x4E;
                    continue;
                }
                break;
            }

            //Switch to Logical 15
            addr.Address = 0x07;
            bData = 0x0F;
            DrvMyPortIO.R2_Write(addr, ref bData);

            addr.Address = 0x20;
            DrvMyPortIO.R2_Read(addr, ref bData);
            ChipIDSel = bData.ToString("X2");

            addr.Address = 0x21;
            DrvMyPortIO.R2_Read(addr, ref bData);
            ChipIDSel += bData.ToString("X2");
            return true;
        }

        /// <summary>
        /// Probes like the other overloads, selects logical device 0x0F, and assembles both 32-bit
        /// channel bases and the chip ID before looking the chip up in the saved configuration. It
        /// returns true only when the first ChipTypes entry whose ChipID equals the first three
        /// characters of ChipIDSel has Type "MMIO". The ref values are written before the lookup,
        /// whatever it decides.
        /// </summary>
        public static bool GetBaseAddress(ref UInt32 MsgChannelAdr, ref UInt32 RptChannelAdr)
        {
            Byte bData = 0;
            Gpd_R1_Paras cr20addr;
            Gpd_R2_Paras addr;

            cr20addr.Port = 0x2E;
            while (true)
            {
                cr20addr.Count = 1;
                bData = 0x87;
                DrvMyPortIO.R1_Write(cr20addr, ref bData);
                DrvMyPortIO.R1_Write(cr20addr, ref bData);
                addr.IndexPort = cr20addr.Port;
                addr.DataPort = cr20addr.Port + 1;
                addr.Address = 0x20;
                addr.Count = 1;
                DrvMyPortIO.R2_Read(addr, ref bData);
                if (bData == 0xFF || bData == 0x00)
                {
                    if (cr20addr.Port == 0x4E)
                    {
                        IspAction.strErrDescription = "Read ChipID Failed (CR20).";
                        Environment.ExitCode = ErrCode.GetBaseAddress;

                        return false;
                    }

                    cr20addr.Port = 0x4E;
                    continue;
                }
                break;
            }

            //Logical 15
            addr.Address = 0x07;
            bData = 0x0F;
            DrvMyPortIO.R2_Write(addr, ref bData);

            //------------------
            //MsgChannel address
            //------------------
            addr.Address = SHAW1BA_3;
            DrvMyPortIO.R2_Read(addr, ref bData);
            // Bytes are read most significant first and shifted in. Reading 0xFE, 0xDC, 0xBA and
            // 0x98 from _3 down to _0 gives 0xFEDCBA98.
            MsgChannelAdr = bData;
            addr.Address = SHAW1BA_2;
            DrvMyPortIO.R2_Read(addr, ref bData);
            MsgChannelAdr = MsgChannelAdr << 8 | bData;
            addr.Address = SHAW1BA_1;
            DrvMyPortIO.R2_Read(addr, ref bData);
            MsgChannelAdr = MsgChannelAdr << 8 | bData;
            addr.Address = SHAW1BA_0;
            DrvMyPortIO.R2_Read(addr, ref bData);
            MsgChannelAdr = MsgChannelAdr << 8 | bData;

            //------------------------
            //ReportChannelAdr address
            //------------------------
            addr.Address = SHAW4BA_3;
            DrvMyPortIO.R2_Read(addr, ref bData);
            // The report channel is assembled the same way, from SHAW4BA_3 down to SHAW4BA_0.
            RptChannelAdr = bData;
            addr.Address = SHAW4BA_2;
            DrvMyPortIO.R2_Read(addr, ref bData);
            RptChannelAdr = RptChannelAdr << 8 | bData;
            addr.Address = SHAW4BA_1;
            DrvMyPortIO.R2_Read(addr, ref bData);
            RptChannelAdr = RptChannelAdr << 8 | bData;
            addr.Address = SHAW4BA_0;
            DrvMyPortIO.R2_Read(addr, ref bData);
            RptChannelAdr = RptChannelAdr << 8 | bData;

            //------------------
            //Chip ID
            //------------------
            addr.Address = 0x20;
            DrvMyPortIO.R2_Read(addr, ref bData);
            ChipIDSel = bData.ToString("X2");

            addr.Address = 0x21;
            DrvMyPortIO.R2_Read(addr, ref bData);
            ChipIDSel += bData.ToString("X2");

            CfgIsp cfgIsp = CfgIsp.Load();

            // The two X2 reads above always give four characters, so Substring(0, 3) cannot fail.
            // The != comparison is ordinal and case-sensitive, so configured IDs must be three
            // uppercase hex characters to match.
            String subId = ChipIDSel.Substring(0, 3);
            foreach (ChipType chipType in cfgIsp.ChipTypes)
            {
                if (chipType.ChipID != subId)
                    continue;

                if (chipType.Type == "MMIO")
                {
                    return true;
                }
                // The break stops at the first entry with a matching ChipID, so a later duplicate
                // is never considered.
                break;
            }
            return false;
        }

        /// <summary>
        /// Switches paraR3 between the two port sets 4 apart and keeps bPortToggle in step. From
        /// true it adds 4 and clears the flag; from false it subtracts 4 and sets it. Example:
        /// ports 0x0A20/21/22 with the flag true become 0x0A24/25/26. It returns false without
        /// changes when PortToggle is off in the saved configuration, and it neither moves paraDbg
        /// nor calls ClearPage.
        /// </summary>
        public static bool Toggle()
        {
            CfgIsp cfgIsp = CfgIsp.Load();

            if (cfgIsp.PortToggle == false)
            {
                return false;
            }

            if (bPortToggle == true)
            {
                bPortToggle = false;
                paraR3.PagePort += 4;
                paraR3.IndexPort += 4;
                paraR3.DataPort += 4;
                log.Debug("Change to Port0");
            }
            else
            {
                bPortToggle = true;
                paraR3.PagePort -= 4;
                paraR3.IndexPort -= 4;
                paraR3.DataPort -= 4;
                log.Debug("Change to Port1");
            }
            return true;
        }

        /// <summary>
        /// Writes 0xFF once to the current page port, using paraR1 rebuilt from paraR3 on each
        /// call. It returns true with no I/O when bClearPage is false; otherwise it returns the
        /// driver's result.
        /// </summary>
        public static bool ClearPage()
        {
            Byte bData = 0xFF;

            if (!bClearPage)
            {
                return true;
            }

            paraR1.Port = paraR3.PagePort;
            paraR1.Count = 1;
            return DrvMyPortIO.R1_Write(paraR1, ref bData);
        }

        /// <summary>
        /// Writes 0x02 to page 3, address 0xFC with Lock set, using the ports already in paraR3, so
        /// LoadLpcSetting must have run first. The driver's result is discarded.
        /// </summary>
        public static void ResetMCU()
        {
            // Reset
            byte bData = 0x02;

            paraR3.Lock = 1;
            paraR3.Count = 1;
            paraR3.Page = 3;
            paraR3.Address = 0xFC;
            DrvMyPortIO.R3_Write(paraR3, ref bData);
        }

        /// <summary>
        /// Maps a flat register address onto 256-byte pages numbered from 1, after subtracting
        /// PageOffset. Example: PageOffset 0x100 and uAddr 0x234 leave 0x134, giving page 2 and
        /// offset 0x34. Addresses below PageOffset return false without I/O. When the remainder is
        /// 0xFF00 or more, the byte cast wraps the page to 0.
        /// </summary>
        public static bool LpcSetReg(UInt16 uAddr, Byte bData)
        {
            Byte bPage;
            Byte bAddr;

            if (uAddr < PageOffset)
                return false;

            uAddr -= PageOffset;

            bPage = (Byte)(1 + uAddr / 256);
            bAddr = (Byte)(uAddr % 256);

            paraR3.Lock = 1;
            paraR3.Count = 1;
            paraR3.Page = bPage;
            paraR3.Address = bAddr;
            return DrvMyPortIO.R3_Write(paraR3, ref bData);
        }

        /// <summary>
        /// Uses the same mapping as LpcSetReg. bData changes only through the driver read, so it
        /// keeps the caller's value when uAddr is below PageOffset.
        /// </summary>
        public static bool LpcGetReg(UInt16 uAddr, ref Byte bData)
        {
            Byte bPage;
            Byte bAddr;

            if (uAddr < PageOffset)
                return false;

            uAddr -= PageOffset;

            bPage = (Byte)(1 + uAddr / 256);
            bAddr = (Byte)(uAddr % 256);

            paraR3.Lock = 1;
            paraR3.Count = 1;
            paraR3.Page = bPage;
            paraR3.Address = bAddr;
            return DrvMyPortIO.R3_Read(paraR3, ref bData);
        }

        /// <summary>
        /// Changes one byte while keeping its three neighbours. It reads the 4-byte block at adr +
        /// offset, replaces the first byte with bData and writes all four back. Example: block 11
        /// 22 33 44 with bData 0xAA is written back as AA 22 33 44. A failed read returns false
        /// before any write.
        /// </summary>
        public static bool MMIOSetOneReg(UInt32 adr, UInt16 offset, Byte bData)
        {
            Gpd_MMIO_Paras addr;
            addr = new Gpd_MMIO_Paras();
            bool bData_result = false;
            byte[] old_value = new byte[4];
            bool result = false;
            // adr + offset is unsigned 32-bit addition, so a sum past 0xFFFFFFFF wraps in the
            // default unchecked context.
            addr.LowPart = adr;
            addr.LowPart += offset;
            addr.Count = 4;
            result = MMIOGetMultiReg(adr, offset, ref old_value);
            if (!result)
            {
                return false;
            }

            old_value[0] = bData;

            bData_result = DrvMyPortIO.MMIO_Write(addr, ref old_value[0]);

            return bData_result;
        }

        /// <summary>
        /// Writes a 4-byte block at adr + offset, passing the array by its first element with Count
        /// 4. An empty array throws IndexOutOfRangeException at bData[0] before the driver is
        /// called.
        /// </summary>
        public static bool MMIOSetMultiReg(UInt32 adr, UInt16 offset, Byte[] bData)
        {
            Gpd_MMIO_Paras addr;
            addr = new Gpd_MMIO_Paras();
            bool result = false;
            addr.LowPart = adr;
            addr.LowPart += offset;
            addr.Count = 4;

            result = DrvMyPortIO.MMIO_Write(addr, ref bData[0]);
            return result;
        }

        /// <summary>
        /// Fills four bytes at adr + offset into bData from index 0. Only the first element goes to
        /// the driver, so the caller's array reference itself is never replaced.
        /// </summary>
        public static bool MMIOGetMultiReg(UInt32 adr, UInt16 offset, ref Byte[] bData)
        {
            Gpd_MMIO_Paras addr;
            addr = new Gpd_MMIO_Paras();
            bool result = false;
            addr.LowPart = adr;
            addr.LowPart += offset;
            addr.Count = 4;
            result = DrvMyPortIO.MMIO_Read(addr, ref bData[0]);
            return result;
        }


        /// <summary>
        /// Single-byte paged read that leaves paraR3.Lock and the port fields as they were. strDest
        /// is written only on failure, so callers can preset it.
        /// </summary>
        public static bool RegisterRead(String strErrDescription, ref String strDest, Byte bPage, Byte bAddr, ref Byte bData)
        {
            paraR3.Count = 1;
            paraR3.Page = bPage;
            paraR3.Address = bAddr;
            if (DrvMyPortIO.R3_Read(paraR3, ref bData) == false)
            {
                strDest = strErrDescription;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Single-byte paged write. As in RegisterRead, strDest receives strErrDescription only
        /// when the driver call fails, and Lock keeps whatever value the previous helper set.
        /// </summary>
        public static bool RegisterWrite(String strErrDescription, ref String strDest, Byte bPage, Byte bAddr, Byte bData)
        {
            paraR3.Count = 1;
            paraR3.Page = bPage;
            paraR3.Address = bAddr;
            if (DrvMyPortIO.R3_Write(paraR3, ref bData) == false)
            {
                strDest = strErrDescription;
                return false;
            }
            return true;
        }

        //
        // Return
        //  - true: It means register value has satisfied with the conditions
        //          (i.e. The masked value equals to the expected value).
        //  - false: Register value does not satisfy the expected conditions when time expires,
        //           or the register read fails. strDest is set to the error description.
        // 
        public static bool Register_WaitData(String strErrDescription, ref String strDest, Byte bPage, Byte bAddr, Byte bMask, Byte bValue, int nWaitDataCnt)
        {
            Byte bData = 0x00;

            // nWaitDataCnt is a timeout in milliseconds, measured with DateTime.Now. The register
            // is read at least once even when the timeout is 0 or negative. The thread sleeps 1 ms
            // between reads, so the real poll period depends on timer resolution and driver time.
            DateTime timeStart = DateTime.Now;

            DateTime timeEnd = DateTime.Now;
            while (true)
            {
                if (RegisterRead(strErrDescription, ref strDest, bPage, bAddr, ref bData) == false)
                    return false;

                // A bValue with bits outside bMask can never match, and the call then runs to the
                // timeout. Example: mask 0x80 with value 0x00 waits for bit 7 to clear.
                if ((bData & bMask) == bValue)
                {
                    return true;
                }

                System.Threading.Thread.Sleep(1);
                timeEnd = DateTime.Now;
                if (timeEnd.Subtract(timeStart).TotalMilliseconds >= nWaitDataCnt)
                {
                    break;
                }
            }
            strDest = strErrDescription;
            return false;
        }

        /// <summary>
        /// Read-modify-write: clears the bMask bits and ORs in bValue without masking it. Example:
        /// register 0xA5, mask 0x0F and value 0x03 write 0xA3. A read failure returns false before
        /// any write.
        /// </summary>
        public static bool Register_UpdateData(String strErrDescription, ref String strDest, Byte bPage, Byte bAddr, Byte bMask, Byte bValue)
        {
            Byte bData = 0x00;
            if (RegisterRead(strErrDescription, ref strDest, bPage, bAddr, ref bData) == false)
                return false;

            bData &= (Byte)~bMask;
            bData |= bValue;
            if (RegisterWrite(strErrDescription, ref strDest, bPage, bAddr, bData) == false)
                return false;
            return true;
        }

        /// <summary>
        /// The two bytes go to bAddr and bAddr + 1 in the order set by MideroConverter.SetByte_HL.
        /// Unlike RegisterWR, this write is not split at a page boundary.
        /// </summary>
        public static bool RegisterWrite_Ushort(String strErrDescription, ref String strDest, Byte bPage, Byte bAddr, UInt16 usData)
        {
            Byte[] byData_Ary = new Byte[2];

            // Count 2 sends both converted bytes in one driver call, starting from the array's
            // first element.
            paraR3.Count = 2;
            paraR3.Page = bPage;
            paraR3.Address = bAddr;

            MideroConverter.SetByte_HL(usData, ref byData_Ary[0], ref byData_Ary[1]);
            if (DrvMyPortIO.R3_Write(paraR3, ref byData_Ary[0]) == false)
            {
                strDest = strErrDescription;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads or writes nCnt bytes from bPage/bAddr, splitting the transfer at each 256-byte
        /// page end and continuing at offset 0 of the next page. Example: bAddr 0xF0 with nCnt 0x30
        /// moves 16 bytes on bPage, then 32 bytes at address 0 of bPage + 1, starting at bData[16].
        /// It stops at the first failing chunk with strDest set; chunks already moved stay moved.
        /// </summary>
        public static bool RegisterWR(bool bIsWrite, String strErrDescription, ref String strDest, Byte bPage, Byte bAddr, int nCnt, Byte[] bData)
        {
            int nOffset = 0;

            while (true)
            {
                // Check... 1 page = 256 bytes. It may go to the next page!
                if (bAddr + nCnt <= 256)
                    paraR3.Count = (uint)nCnt;
                else
                    paraR3.Count = (uint)(256 - bAddr);

                paraR3.Page = bPage;
                paraR3.Address = bAddr;

                if (bIsWrite == true)
                {
                    if (DrvMyPortIO.R3_Write(paraR3, ref bData[nOffset]) == false)
                    {
                        strDest = strErrDescription;
                        return false;
                    }
                }
                else
                {
                    if (DrvMyPortIO.R3_Read(paraR3, ref bData[nOffset]) == false)
                    {
                        strDest = strErrDescription;
                        return false;
                    }
                }

                // The loop ends only when the remaining count reaches exactly 0. An nCnt of 0
                // still makes one zero-length driver call and then returns true.
                nCnt -= (int)paraR3.Count;
                if (nCnt == 0)
                    return true;

                nOffset += (int)paraR3.Count;

                // ++bPage is byte arithmetic, so a transfer that runs past page 0xFF continues on
                // page 0.
                ++bPage;
                bAddr = 0;
            }
        }

        /// <summary>
        /// Reads nCnt bytes from uiAddr in space bSpace through the debug ports that LoadLpcSetting
        /// or GetBaseAddress placed in paraDbg. bData must already have room for nCnt bytes and is
        /// filled from index 0.
        /// </summary>
        public static bool DbgCodeRead(Byte bSpace, UInt32 uiAddr, int nCnt, ref Byte[] bData)
        {
            paraDbg.Address = uiAddr;
            paraDbg.Count = (UInt32)nCnt;
            paraDbg.Space = bSpace;
            return DrvMyPortIO.Dbg_Read(paraDbg, ref bData[0]);
        }

        /// <summary>
        /// Formats the ISP block of an image using the File_Isp offsets, so imageData shorter than
        /// 4090 bytes throws. Two-byte fields print as four uppercase hex characters; 0x12 and 0x34
        /// give "1234". The build field prints 2000 plus the year byte in decimal, then the next
        /// three bytes as two-digit decimals. No shared state is touched.
        /// </summary>
        public static String GetFirmwareInfo_Isp(byte[] imageData)
        {
            String strIspInfo = "";
            String strIspHWID = "";
            String strIspCustomerID = "";
            String strIspBuild = "";
            String strIspVersion = "";

            //Isp
            strIspHWID = String.Format("{0:X2}{1:X2}", imageData[File_Isp_HWID0], imageData[File_Isp_HWID1]);
            strIspCustomerID = String.Format("{0:X2}{1:X2}", imageData[File_Isp_CustomerID_0], imageData[File_Isp_CustomerID_1]);
            strIspBuild = String.Format("{0}/{1:00}/{2:00}.{3:00}", 2000 + imageData[File_Isp_Build_Year], imageData[File_Isp_Build_Month], imageData[File_Isp_Build_Day], imageData[File_Isp_Build_Temp]);
            strIspVersion = String.Format("{0:X2}{1:X2}", imageData[File_Isp_ISP_Version0], imageData[File_Isp_ISP_Version1]);

            strIspInfo = String.Format("ISP   HWID: {0}   CustomerID: {1}   Build: {2}   Version: {3}", strIspHWID, strIspCustomerID, strIspBuild, strIspVersion);
            return strIspInfo;
        }

        /// <summary>
        /// imageData must be at least 29453 bytes long. This call also overwrites the fields of the
        /// global renraZoVer.
        /// </summary>
        public static String GetFirmwareInfo_UserMode(byte[] imageData)
        {
            String strIspInfo = "";

            //User
            renraZoVer.strHWID = String.Format("{0:X2}{1:X2}", imageData[File_User_HWID0], imageData[File_User_HWID1]);
            renraZoVer.strCustomerID = String.Format("{0:X2}{1:X2}", imageData[File_User_CustomerID_0], imageData[File_User_CustomerID_1]);
            renraZoVer.strBuild = String.Format("{0}/{1:00}/{2:00}.{3:00}", 2000 + imageData[File_User_Build_Year], imageData[File_User_Build_Month], imageData[File_User_Build_Day], imageData[File_User_Build_Temp]);
            renraZoVer.strVersion = String.Format("{0:X2}{1:X2}", imageData[File_User_FW_Version0], imageData[File_User_FW_Version1]);
            // The profile is a single byte printed as two hex characters, unlike the
            // four-character two-byte fields above.
            renraZoVer.strProfile = String.Format("{0:X2}", imageData[File_User_Profile_Version]);

            strIspInfo = String.Format("UserMode   HWID: {0}   CustomerID: {1}   Build: {2}   Version: {3}   Profile: {4}", renraZoVer.strHWID, renraZoVer.strCustomerID, renraZoVer.strBuild, renraZoVer.strVersion, renraZoVer.strProfile);
            return strIspInfo;
        }

        /// <summary>
        /// Dispatches on IspAction.chipSel to a raw hex-dump reader. The NCT6687 selection reuses
        /// the page-6 reader of NCT6683, and any selection without a case returns an empty string
        /// without I/O.
        /// </summary>
        public static String GetFirmwareInfo_FromLpc_Raw()
        {
            switch (IspAction.chipSel)
            {
                case CfgIspChipSel.NCT6681:
                    return GetFirmwareInfo_FromLpc_6681_Raw();
                case CfgIspChipSel.NCT6683:
                    return GetFirmwareInfo_FromLpc_6683_Raw();
                case CfgIspChipSel.NCT6687:
                    return GetFirmwareInfo_FromLpc_6683_Raw();
                case CfgIspChipSel.NCT6692:
                    return GetFirmwareInfo_FromMmio_6692_Raw();
            }
            return "";
        }

        /// <summary>
        /// Loads the saved LPC settings, then dumps page 3 bytes 0x00-0x0F and page 0x0A bytes
        /// 0x00-0x07 as space-separated hex. The same 16-byte buffer is reused, and only its first
        /// 8 bytes are printed after the second read. renraZoVer is cleared but not refilled, and
        /// any failure or exception gives an empty string.
        /// </summary>
        public static String GetFirmwareInfo_FromLpc_6681_Raw()
        {
            try
            {
                Byte[] imageData = new Byte[16];
                String strIspInfo = "";
                renraZoVer.Clear();

                if (!LoadLpcSetting())
                    return "";
                paraR3.Page = 3;
                paraR3.Address = 0;
                paraR3.Count = 16;
                if (!DrvMyPortIO.R3_Read(paraR3, ref imageData[0]))
                    return "";

                strIspInfo = String.Format("Page 0x03 [0x00-0x0F]- {0}", imageData.ToHexStringWithSpace(0, 16));

                paraR3.Page = 0x0A;
                paraR3.Address = 0;
                paraR3.Count = 8;
                if (!DrvMyPortIO.R3_Read(paraR3, ref imageData[0]))
                    return "";

                strIspInfo += String.Format(", Page 0x0A [0x00-0x07]- {0}", imageData.ToHexStringWithSpace(0, 8));

                return strIspInfo;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "";
            }
        }

        /// <summary>
        /// Dumps the 32 bytes at page 6 from address 0 after loading the saved settings.
        /// renraZoVer6683 is cleared and left empty, and failures or exceptions give an empty
        /// string.
        /// </summary>
        public static String GetFirmwareInfo_FromLpc_6683_Raw()
        {
            try
            {
                Byte[] imageData = new Byte[32];
                String strIspInfo = "";
                renraZoVer6683.Clear();

                if (!LoadLpcSetting())
                    return "";
                paraR3.Page = 6;
                paraR3.Address = 0;
                paraR3.Count = 32;
                if (!DrvMyPortIO.R3_Read(paraR3, ref imageData[0]))
                    return "";

                strIspInfo = String.Format("Page 0x06 [0x00-0x1F]- {0}", imageData.ToHexStringWithSpace(0, 32));

                return strIspInfo;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "";
            }
        }

        /// <summary>
        /// LoadChannelAddress returns false for a chip not listed as MMIO, and nothing is read in
        /// that case. Otherwise the text comes from IspItfMmio.GetFwInfo with mode argument 0.
        /// </summary>
        public static String GetFirmwareInfo_FromMmio_6692_Raw()
        {
            try
            {
                String strIspInfo = "";
                IspItf intf = new IspItfMmio();

                if (!LoadChannelAddress())
                    return "";

                intf.GetFwInfo(ref strIspInfo, 0);

                return strIspInfo;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "";
            }
        }

        /// <summary>
        /// Only the 6683 branch uses the given configuration. The 6681 branch still loads the saved
        /// one, and the 6692 branch relies on the channel addresses. Selections without a case
        /// return an empty string.
        /// </summary>
        public static String GetFirmwareInfo_FromLpc(ConsoleISPConfig ispConfig)
        {
            switch (IspAction.chipSel)
            {
                case CfgIspChipSel.NCT6681:
                    return GetFirmwareInfo_FromLpc_6681();
                case CfgIspChipSel.NCT6683:
                    return GetFirmwareInfo_FromLpc_6683(ispConfig);
                case CfgIspChipSel.NCT6692:
                    return GetFirmwareInfo_FromMmio_6692();
            }
            return "";
        }

        /// <summary>
        /// Covers only the 6681 and 6683 selections; every other chip, including the memory-mapped
        /// one, gets an empty string.
        /// </summary>
        public static String GetFirmwareInfo_FromLpc()
        {
            switch (IspAction.chipSel)
            {
                case CfgIspChipSel.NCT6681:
                    return GetFirmwareInfo_FromLpc_6681();
                case CfgIspChipSel.NCT6683:
                    return GetFirmwareInfo_FromLpc_6683();
            }
            return "";
        }

        /// <summary>
        /// Decodes the 16 bytes at page 3: 0-1 HWID, 2-3 customer ID, 4-7 build, 8-9 firmware
        /// version, 10-11 ISP version, 12 profile. Bytes 13-15 are read but not used. The 8 bytes
        /// at page 10 become the OEM version. Results go into renraZoVer, the exit code is set to 0
        /// on success, and the returned text spans three lines.
        /// </summary>
        public static String GetFirmwareInfo_FromLpc_6681()
        {
            try
            {
                Byte[] imageData = new Byte[16];
                String strIspInfo = "";
                renraZoVer.Clear();

                if (!LoadLpcSetting())
                    return "";
                paraR3.Page = 3;
                paraR3.Address = 0;
                paraR3.Count = 16;
                if (!DrvMyPortIO.R3_Read(paraR3, ref imageData[0]))
                    return "";

                //UserModeVersion
                renraZoVer.strHWID = String.Format("{0:X2}{1:X2}", imageData[0], imageData[1]);
                renraZoVer.strCustomerID = String.Format("{0:X2}{1:X2}", imageData[2], imageData[3]);
                renraZoVer.strBuild = String.Format("{0}/{1:00}/{2:00}.{3:00}", 2000 + imageData[4], imageData[5], imageData[6], imageData[7]);
                renraZoVer.strVersion = String.Format("{0:X2}{1:X2}", imageData[8], imageData[9]);
                renraZoVer.strIspVersion = String.Format("{0:X2}{1:X2}", imageData[10], imageData[11]);
                renraZoVer.strProfile = String.Format("{0:X2}", imageData[12]);
                strIspInfo = String.Format("UserMode  HWID: {0}  CustomerID: {1}  Build: {2}  Version: {3}   Profile: {4}", renraZoVer.strHWID, renraZoVer.strCustomerID, renraZoVer.strBuild, renraZoVer.strVersion, renraZoVer.strProfile);

                paraR3.Page = 10;
                paraR3.Address = 0;
                paraR3.Count = 8;
                if (!DrvMyPortIO.R3_Read(paraR3, ref imageData[0]))
                    return "";

                // The OEM bytes appear twice: as BitConverter's dash-separated hex, such as
                // 41-42-43, and as ASCII text. The ASCII decoder turns bytes above 0x7F into '?'
                // and keeps NUL bytes inside the string.
                renraZoVer.strOemVersion = String.Format("{0} {1}", BitConverter.ToString(imageData, 0, 8), System.Text.Encoding.ASCII.GetString(imageData, 0, 8));
                Environment.ExitCode = 0;
                return String.Format("ISP  Version: {0}\n{1}\nOEM  Version: {2}", renraZoVer.strIspVersion, strIspInfo, renraZoVer.strOemVersion);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "";
            }
        }

        /// <summary>
        /// Decodes the 32 bytes at page 6 into renraZoVer6683: 0-1 chip ID, 2-3 customer ID, 4-7
        /// user build, 8-9 version, 10 profile, 12-15 ROM version, 18-21 ISP build, 22-23 ISP
        /// version, 24-31 OEM text; bytes 11, 16 and 17 are unused. Settings come from the given
        /// ConsoleISPConfig. Unlike the parameterless overload, the exit code is left as it was on
        /// success.
        /// </summary>
        public static String GetFirmwareInfo_FromLpc_6683(ConsoleISPConfig ispConfig)
        {
            try
            {
                Byte[] imageData = new Byte[32];
                String strIspInfo = "";
                renraZoVer6683.Clear();

                if (!LoadLpcSetting(ispConfig))
                    return "";
                paraR3.Page = 6;
                paraR3.Address = 0;
                paraR3.Count = 32;
                if (!DrvMyPortIO.R3_Read(paraR3, ref imageData[0]))
                    return "";

                //UserModeVersion
                renraZoVer6683.strChipID = String.Format("{0:X2}{1:X2}", imageData[0], imageData[1]);
                renraZoVer6683.strCustomerID = String.Format("{0:X2}{1:X2}", imageData[2], imageData[3]);
                renraZoVer6683.strBuild = String.Format("{0}/{1:00}/{2:00}.{3:00}", 2000 + imageData[4], imageData[5], imageData[6], imageData[7]);
                renraZoVer6683.strVersion = String.Format("{0:X2}{1:X2}", imageData[8], imageData[9]);
                renraZoVer6683.strProfile = String.Format("{0:X2}", imageData[10]);
                strIspInfo = String.Format("UserMode ChipID: {0}  CustomerID: {1}  Build: {2}  Version: {3}   Profile: {4}", renraZoVer6683.strChipID, renraZoVer6683.strCustomerID, renraZoVer6683.strBuild, renraZoVer6683.strVersion, renraZoVer6683.strProfile);

                // The ROM version is four bytes as dash-separated hex, such as 01-02-0A-FF. The
                // ISP build below uses the same 2000-plus-year format as the user build.
                renraZoVer6683.strRomVersion = BitConverter.ToString(imageData, 12, 4);
                renraZoVer6683.strIspBuild = String.Format("{0}/{1:00}/{2:00}.{3:00}", 2000 + imageData[18], imageData[19], imageData[20], imageData[21]);
                renraZoVer6683.strIspVersion = String.Format("{0:X2}{1:X2}", imageData[22], imageData[23]);
                renraZoVer6683.strOemVersion = String.Format("{0} {1}", BitConverter.ToString(imageData, 24, 8), System.Text.Encoding.ASCII.GetString(imageData, 24, 8));
                return String.Format("ROM  Version: {0}\nISP  Build: {1}  Version: {2}\n{3}\nOEM  Version: {4}", renraZoVer6683.strRomVersion, renraZoVer6683.strIspBuild, renraZoVer6683.strIspVersion, strIspInfo, renraZoVer6683.strOemVersion);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "";
            }
        }

        /// <summary>
        /// Same flow as the raw memory-mapped reader, but it asks GetFwInfo for mode 1. An empty
        /// result means the channel lookup failed or an exception was logged.
        /// </summary>
        public static String GetFirmwareInfo_FromMmio_6692()
        {
            try
            {
                String strIspInfo = "";
                IspItf intf = new IspItfMmio();

                if (!LoadChannelAddress())
                    return "";

                intf.GetFwInfo(ref strIspInfo, 1);

                return strIspInfo;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "";
            }
        }

        /// <summary>
        /// Same decoding as the ConsoleISPConfig overload, but it uses the saved configuration and
        /// sets Environment.ExitCode to 0 when the read succeeds.
        /// </summary>
        public static String GetFirmwareInfo_FromLpc_6683()
        {
            try
            {
                Byte[] imageData = new Byte[32];
                String strIspInfo = "";
                renraZoVer6683.Clear();

                if (!LoadLpcSetting())
                    return "";
                paraR3.Page = 6;
                paraR3.Address = 0;
                paraR3.Count = 32;
                if (!DrvMyPortIO.R3_Read(paraR3, ref imageData[0]))
                    return "";

                //UserModeVersion
                renraZoVer6683.strChipID = String.Format("{0:X2}{1:X2}", imageData[0], imageData[1]);
                renraZoVer6683.strCustomerID = String.Format("{0:X2}{1:X2}", imageData[2], imageData[3]);
                renraZoVer6683.strBuild = String.Format("{0}/{1:00}/{2:00}.{3:00}", 2000 + imageData[4], imageData[5], imageData[6], imageData[7]);
                renraZoVer6683.strVersion = String.Format("{0:X2}{1:X2}", imageData[8], imageData[9]);
                renraZoVer6683.strProfile = String.Format("{0:X2}", imageData[10]);
                strIspInfo = String.Format("UserMode ChipID: {0}  CustomerID: {1}  Build: {2}  Version: {3}   Profile: {4}", renraZoVer6683.strChipID, renraZoVer6683.strCustomerID, renraZoVer6683.strBuild, renraZoVer6683.strVersion, renraZoVer6683.strProfile);

                renraZoVer6683.strRomVersion = BitConverter.ToString(imageData, 12, 4);
                renraZoVer6683.strIspBuild = String.Format("{0}/{1:00}/{2:00}.{3:00}", 2000 + imageData[18], imageData[19], imageData[20], imageData[21]);
                renraZoVer6683.strIspVersion = String.Format("{0:X2}{1:X2}", imageData[22], imageData[23]);
                renraZoVer6683.strOemVersion = String.Format("{0} {1}", BitConverter.ToString(imageData, 24, 8), System.Text.Encoding.ASCII.GetString(imageData, 24, 8));
                Environment.ExitCode = 0;
                return String.Format("ROM  Version: {0}\nISP  Build: {1}  Version: {2}\n{3}\nOEM  Version: {4}", renraZoVer6683.strRomVersion, renraZoVer6683.strIspBuild, renraZoVer6683.strIspVersion, strIspInfo, renraZoVer6683.strOemVersion);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "";
            }
        }

        /// <summary>
        /// Reads one byte at page 8, address 0x30 and reports its bit 0. A set bit gives "Status:
        /// FROZEN" with ErrCode.OK, and a clear bit gives "Status: UNPROTECTED" with
        /// ErrCode.FROZENCHK_UNPROTECTED. A failed read returns "Status: Failed" with ErrCode.Err.
        /// A failed settings load or an exception returns an empty string and leaves the exit code
        /// unchanged.
        /// </summary>
        public static String GetFrozenState(ConsoleISPConfig ispConfig)
        {
            try
            {
                Byte[] imageData = new Byte[1];
                String strIspInfo = "";

                if (!LoadLpcSetting(ispConfig))
                    return "";
                paraR3.Page = 8;
                paraR3.Address = 0x30;
                paraR3.Count = 1;
                if (!DrvMyPortIO.R3_Read(paraR3, ref imageData[0]))
                {
                    strIspInfo = "Status: Failed";
                    Environment.ExitCode = ErrCode.Err;
                    return strIspInfo;
                }

                // Masking with 0x01 leaves only 0 or 1, so one of the two branches below always
                // runs.
                Byte FzMask = (byte)(imageData[0] & 0x01);
                if (FzMask == 1)
                {
                    strIspInfo = "Status: FROZEN";
                    Environment.ExitCode = ErrCode.OK;
                }
                else if (FzMask == 0)
                {
                    strIspInfo = "Status: UNPROTECTED";
                    Environment.ExitCode = ErrCode.FROZENCHK_UNPROTECTED;
                }
                return strIspInfo;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "";
            }
        }

        /// <summary>
        /// Compares the version in strData with the chip's, or with a file's when strData holds ':'
        /// and a path. Exit codes: 0 equal, 1 stored sorts after given, 2 before, 3 prefix
        /// mismatch, 4 no "CT" marker, -1 bad input, I/O failure or exception. nType 0 compares
        /// four hex bytes with build bytes and nType 1 compares strings with the chip. A path
        /// forces nType 2, and other values leave the exit code unchanged.
        /// </summary>
        public static void CheckVersion(int nType, String strData, ConsoleISPConfig ispConfig)
        {
            try
            {
                // chipSel is forced here from ChipTypeMMIO rather than taken from the
                // configuration, and the memory-mapped path skips LoadLpcSetting entirely.
                IspAction.chipSel = CfgIspChipSel.NCT6683;
                if (IspUtil.ChipTypeMMIO)
                    IspAction.chipSel = CfgIspChipSel.NCT6692;

                Byte[] imageData = new Byte[32];
                String strIspInfo = "";
                string FirmwareInfo_Mmio = "";
                if (!ChipTypeMMIO)
                {
                    if (!LoadLpcSetting(ispConfig))
                    {
                        Environment.ExitCode = -1;
                        return;
                    }
                }

                // Example: "XYCT105:fw.bin" splits into strData "XYCT105" and the path "fw.bin".
                // Only the first ':' splits, so any later colons stay part of the path.
                int nStart = strData.IndexOf(":", StringComparison.OrdinalIgnoreCase);
                if (nStart >= 0)
                {
                    string str = strData;
                    strData = str.Substring(0, nStart);
                    string strIspFile = str.Substring(nStart + 1, str.Length - strData.Length - 1);

                    if (!File.Exists(strIspFile))
                    {
                        Console.WriteLine("File not exist");
                        Environment.ExitCode = -1;
                        return;
                    }

                    // The version is the 8 bytes at offset 1184 for memory-mapped images, or 28952
                    // otherwise. The using block closes the file stream once those bytes are read.
                    using (BinaryReader br = new BinaryReader(new FileStream(strIspFile, FileMode.Open, FileAccess.Read)))
                    {
                        Byte[] dataTmp = new Byte[8];

                        if (ChipTypeMMIO)
                        {
                            // 0x0000_04A0
                            br.BaseStream.Seek(1184, SeekOrigin.Begin);
                            br.Read(dataTmp, 0, 8);
                        }
                        else
                        {
                            // 0x0000_7118
                            br.BaseStream.Seek(28952, SeekOrigin.Begin);
                            br.Read(dataTmp, 0, 8);
                        }
                        strIspInfo = dataTmp.ToAsciiString();
                        // Only one trailing NUL is removed, so a 7-character version in the 8-byte
                        // field keeps its real length of 7.
                        if (strIspInfo[strIspInfo.Length - 1] == 0)
                            strIspInfo = strIspInfo.Substring(0, strIspInfo.Length - 1);
                    }
                    nType = 2;
                }
                else
                {
                    //Get Version from SIO
                    if (ChipTypeMMIO)
                    {
                        IspItf intf = new IspItfMmio();
                        // On the memory-mapped path, the chip's version string comes from
                        // GetFwInfo with mode argument 2 instead of a page read.
                        intf.GetFwInfo(ref FirmwareInfo_Mmio, 2);
                        // As with the file, a trailing NUL lets the 8-byte field hold 7 characters.
                        FirmwareInfo_Mmio = FirmwareInfo_Mmio.TrimEnd('\0');

                    }
                    else
                    {
                        if (IspAction.chipSel == CfgIspChipSel.NCT6681)
                        {
                            paraR3.Page = 3;
                        }
                        else
                        {
                            paraR3.Page = 6;
                        }
                        // The 32 bytes read here feed both the nType 0 byte comparison (bytes 4-7)
                        // and the nType 1 string comparison (bytes 24 onward).
                        paraR3.Address = 0;
                        paraR3.Count = 32;
                        if (!DrvMyPortIO.R3_Read(paraR3, ref imageData[0]))
                        {
                            Environment.ExitCode = -1;
                            return;
                        }
                    }
                }

                if (nType == 0)
                {
                    // strData must be exactly eight hex digits, giving four bytes. They are
                    // compared most significant first with bytes 4-7, and the first differing byte
                    // decides. Example: given 01020304 and chip bytes 01 02 05 00, byte 2 is
                    // larger on the chip, so the exit code is 1.
                    byte[] ver = strData.HexToByteArray();
                    if (ver.Length != 4)
                    {
                        Environment.ExitCode = -1;
                        return;
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        if (imageData[4 + i] > ver[i])
                        {
                            Environment.ExitCode = 1;
                            return;
                        }
                        else if (imageData[4 + i] < ver[i])
                        {
                            Environment.ExitCode = 2;
                            return;
                        }
                    }
                    Environment.ExitCode = 0;
                    return;
                }
                else if (nType == 1)
                {
                    // Only 7- or 8-character versions are checked. The two characters ending three
                    // before the end must be "CT": index 2 for length 7 and index 3 for length 8.
                    // The stored value passes if "CT" sits at either index. The part before the
                    // last three must match exactly, and the last three decide order through
                    // culture-sensitive, case-sensitive String.Compare. Example: given XYCT105 and
                    // stored XYCT103, the exit code is 2.
                    if (strData.Length == 7 || strData.Length == 8)
                    {
                        if (ChipTypeMMIO)
                        {
                            if (String.Compare(strData.Substring(strData.Length - 5, 2), "CT", false) != 0)
                            {
                                Environment.ExitCode = 4;
                                return;
                            }
                            // Substring(3, 2) needs at least five characters, and the later suffix
                            // read needs the chip string to be at least as long as strData.
                            // Shorter values throw and end in exit code -1 through the catch.
                            String strChipIdTemp = FirmwareInfo_Mmio.Substring(3, 2);
                            String strIspInfoTemp = FirmwareInfo_Mmio.Substring(2, 2);
                            if (String.Compare(strChipIdTemp, "CT") != 0 &&String.Compare(strIspInfoTemp, "CT") != 0)
                            {
                                Environment.ExitCode = 4;
                                return;
                            }
                            strChipIdTemp = FirmwareInfo_Mmio.Substring(0, FirmwareInfo_Mmio.Length - 3);
                            if (String.Compare(strData.Substring(0, strData.Length - 3), strChipIdTemp, false) != 0)
                            {
                                Environment.ExitCode = 3;
                                return;
                            }
                            strChipIdTemp = FirmwareInfo_Mmio.Substring(strData.Length - 3, 3);
                            strIspInfoTemp = strData.Substring(strData.Length - 3, 3);
                            int nCompare_result = String.Compare(strChipIdTemp, strIspInfoTemp, false);

                            if (nCompare_result == 0)
                            {
                                Environment.ExitCode = 0;
                                return;
                            }
                            else if (nCompare_result > 0)
                            {
                                Environment.ExitCode = 1;
                                return;
                            }
                            else
                            {
                                Environment.ExitCode = 2;
                                return;
                            }
                        }
                        //6683 check
                        else
                        {
                            if (String.Compare(strData.Substring(strData.Length - 5, 2), "CT", false) != 0)
                            {
                                Environment.ExitCode = 4;
                                return;
                            }
                            // The stored version is the OEM text at bytes 24-31 of the page-6
                            // block. The marker is read at bytes 26-27 or 27-28, the prefix is the
                            // first strData.Length - 3 bytes from byte 24, and the last three
                            // bytes follow it.
                            String strChipIdTemp = Encoding.UTF8.GetString(imageData, 26, 2);
                            String strIspInfoTemp = Encoding.UTF8.GetString(imageData, 27, 2);
                            if (String.Compare(strChipIdTemp, "CT") != 0 && String.Compare(strIspInfoTemp, "CT") != 0)
                            {
                                Environment.ExitCode = 4;
                                return;
                            }
                            strChipIdTemp = Encoding.UTF8.GetString(imageData, 24, strData.Length - 3);
                            if (String.Compare(strData.Substring(0, strData.Length - 3), strChipIdTemp, false) != 0)
                            {
                                Environment.ExitCode = 3;
                                return;
                            }
                            strChipIdTemp = Encoding.UTF8.GetString(imageData, 24 + strData.Length - 3, 3);
                            strIspInfoTemp = strData.Substring(strData.Length - 3, 3);
                            int nCompare_result = String.Compare(strChipIdTemp, strIspInfoTemp, false);

                            if (nCompare_result == 0)
                            {
                                Environment.ExitCode = 0;
                                return;
                            }
                            else if (nCompare_result > 0)
                            {
                                Environment.ExitCode = 1;
                                return;
                            }
                            else
                            {
                                Environment.ExitCode = 2;
                                return;
                            }
                        }
                    }
                    Environment.ExitCode = -1;
                    return;
                }
                else if (nType == 2)
                {
                    if (strData.Length == 7 || strData.Length == 8)
                    {
                        // Same checks as nType 1, applied to the string from the file. The stored
                        // prefix is everything except its last three characters, so a stored value
                        // whose length differs from strData never matches and gives exit code 3.
                        if (String.Compare(strData.Substring(strData.Length - 5, 2), "CT", false) != 0)
                        {
                            Environment.ExitCode = 4;
                            return;
                        }
                        String strChipIdTemp = strIspInfo.Substring(3, 2);
                        String strIspInfoTemp = strIspInfo.Substring(2, 2);
                        if (String.Compare(strChipIdTemp, "CT") != 0 && String.Compare(strIspInfoTemp, "CT") != 0)
                        {
                            Environment.ExitCode = 4;
                            return;
                        }

                        strChipIdTemp = strIspInfo.Substring(0, strIspInfo.Length - 3);
                        if (String.Compare(strData.Substring(0, strData.Length - 3), strChipIdTemp, false) != 0)
                        {
                            Environment.ExitCode = 3;
                            return;
                        }
                        strChipIdTemp = strIspInfo.Substring(strIspInfo.Length - 3, 3);
                        strIspInfoTemp = strData.Substring(strData.Length - 3, 3);
                        int nCompare_result = String.Compare(strChipIdTemp, strIspInfoTemp, false);

                        if (nCompare_result == 0)
                        {
                            Environment.ExitCode = 0;
                            return;
                        }
                        else if (nCompare_result > 0)
                        {
                            Environment.ExitCode = 1;
                            return;
                        }
                        else
                        {
                            Environment.ExitCode = 2;
                            return;
                        }
                    }
                    Environment.ExitCode = -1;
                    return;
                }
            }
            catch (Exception)
            {
                // Every exception collapses to -1, including substring range errors, hex parsing
                // errors and file I/O errors.
                Environment.ExitCode = -1;
            }
        }

        /// <summary>
        /// Variant for the saved configuration. It takes chipSel from that configuration and reads
        /// the 32-byte version block from page 3 for the 6681 selection or page 6 otherwise. Every
        /// nType other than 0 is treated as the on-chip string comparison. Exit codes match the
        /// three-argument overload; there is no file path or memory-mapped path.
        /// </summary>
        public static void CheckVersion(int nType, String strData)
        {
            try
            {
                CfgIsp cfgIsp = CfgIsp.Load();
                IspAction.chipSel = cfgIsp.ChipSel;

                Byte[] imageData = new Byte[32];
                if (!LoadLpcSetting())
                {
                    Environment.ExitCode = -1;
                    return;
                }
                if (IspAction.chipSel == CfgIspChipSel.NCT6681)
                {
                    paraR3.Page = 3;
                }
                else
                {
                    paraR3.Page = 6;
                }
                paraR3.Address = 0;
                paraR3.Count = 32;
                if (!DrvMyPortIO.R3_Read(paraR3, ref imageData[0]))
                {
                    Environment.ExitCode = -1;
                    return;
                }

                if (nType == 0)
                {
                    byte[] ver = strData.HexToByteArray();
                    if (ver.Length != 4)
                    {
                        Environment.ExitCode = -1;
                        return;
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        if (imageData[4 + i] > ver[i])
                        {
                            Environment.ExitCode = 1;
                            return;
                        }
                        else if (imageData[4 + i] < ver[i])
                        {
                            Environment.ExitCode = 2;
                            return;
                        }
                    }
                    Environment.ExitCode = 0;
                    return;
                }
                //6683 check
                else
                {
                    // The string checks are the same as in the 6683 branch of the three-argument
                    // overload, with the OEM text from byte 24 as the stored value.
                    if (strData.Length == 7 || strData.Length == 8)
                    {
                        if (String.Compare(strData.Substring(strData.Length - 5, 2), "CT", false) != 0)
                        {
                            Environment.ExitCode = 4;
                            return;
                        }
                        String strChipIdTemp = Encoding.UTF8.GetString(imageData, 26, 2);
                        String strIspInfoTemp = Encoding.UTF8.GetString(imageData, 27, 2);
                        if (String.Compare(strChipIdTemp, "CT") != 0 && String.Compare(strIspInfoTemp, "CT") != 0)
                        {
                            Environment.ExitCode = 4;
                            return;
                        }
                        strChipIdTemp = Encoding.UTF8.GetString(imageData, 24, strData.Length - 3);
                        if (String.Compare(strData.Substring(0, strData.Length - 3), strChipIdTemp, false) != 0)
                        {
                            Environment.ExitCode = 3;
                            return;
                        }
                        strChipIdTemp = Encoding.UTF8.GetString(imageData, 24 + strData.Length - 3, 3);
                        strIspInfoTemp = strData.Substring(strData.Length - 3, 3);
                        int nCompare_result = String.Compare(strChipIdTemp, strIspInfoTemp, false);

                        if (nCompare_result == 0)
                        {
                            Environment.ExitCode = 0;
                            return;
                        }
                        else if (nCompare_result > 0)
                        {
                            Environment.ExitCode = 1;
                            return;
                        }
                        else
                        {
                            Environment.ExitCode = 2;
                            return;
                        }
                    }
                    Environment.ExitCode = -1;
                    return;
                }
            }
            catch (Exception)
            {
                Environment.ExitCode = -1;
            }
        }

        /// <summary>
        /// Returns the build date as year-month-day, 2000 plus the year byte, from bytes 4-6 of the
        /// version block. The 6681 selection reads 16 bytes from page 3; the 6683 selection reads
        /// 32 bytes from page 6 and appends the 8 ASCII OEM bytes from byte 24. Other selections or
        /// a failed read give an empty string.
        /// </summary>
        public static String GetSIOVer()
        {
            try
            {
                String strVer = "";
                byte[] bData = new byte[32];
                LoadLpcSetting();
                switch (IspAction.chipSel)
                {
                    case CfgIspChipSel.NCT6681:
                        paraR3.Page = 3;
                        paraR3.Address = 0;
                        paraR3.Count = 16;
                        if (!DrvMyPortIO.R3_Read(paraR3, ref bData[0]))
                            log.Error("Read SIO Version failed.");
                        else
                            strVer = String.Format("{0}-{1:00}-{2:00}", 2000 + bData[4], bData[5], bData[6]);
                        break;
                    case CfgIspChipSel.NCT6683:
                        paraR3.Page = 6;
                        paraR3.Address = 0;
                        paraR3.Count = 32;
                        if (!DrvMyPortIO.R3_Read(paraR3, ref bData[0]))
                            log.Error("Read SIO Version failed.");
                        else
                            strVer = String.Format("{0}-{1:00}-{2:00} {3}", 2000 + bData[4], bData[5], bData[6], System.Text.Encoding.ASCII.GetString(bData, 24, 8));
                        break;
                }
                return strVer;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "";
            }
        }

        /// <summary>
        /// Reads the whole file into memory. It returns a year-month-day string only for the 6681
        /// selection, and only when the file is exactly 131072 (0x20000) bytes, using the user
        /// build bytes at 29444-29446. A short read, the 6683 selection and every other selection
        /// give an empty string.
        /// </summary>
        public static String GetSIOVerFromFile(string strFileName)
        {
            try
            {
                String strVer = "";
                Stream fs = System.IO.File.Open(strFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                int nSize = (int)fs.Length;
                byte[] imageData = new byte[nSize];
                if (fs.Read(imageData, 0, nSize) != nSize)
                {
                    fs.Close();
                    return strVer;
                }
                fs.Close();

                switch (IspAction.chipSel)
                {
                    case CfgIspChipSel.NCT6681:
                        if (imageData.Length == 131072)
                        {
                            strVer = String.Format("{0}-{1:00}-{2:00}", 2000 + imageData[File_User_Build_Year], imageData[File_User_Build_Month], imageData[File_User_Build_Day]);
                        }
                        break;
                    case CfgIspChipSel.NCT6683:
                        break;
                }
                return strVer;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "";
            }
        }

        /// <summary>
        /// Runs a request handshake on bit 0 of page 0, address 0x2C. The bit must start clear; the
        /// method writes 0x01, then polls up to three times at 500 ms intervals, about 1.5 s at
        /// most, until the chip clears it. Then four bytes are read from page 8, address 0x40 and
        /// returned as space-separated hex, such as "01 0A 00 FF". Each failure is logged and gives
        /// an empty string.
        /// </summary>
        public static String GetDpFlashVer()
        {
            try
            {
                byte[] bData = new byte[16];
                LoadLpcSetting();
                paraR3.Page = 0;
                paraR3.Address = 0x2C;
                paraR3.Count = 1;
                bData[0] = 0;
                if(!DrvMyPortIO.R3_Read(paraR3, ref bData[0]))
                {
                    log.Error("Read GETSCALERFWVER_CFG failed.");
                    return "";
                }

                if ((bData[0] & 0x01) != 0)
                {
                    log.Error("GETSCALERFWVER_CFG is not equal to 0.");
                    return "";
                }

                // The write stores 0x01 as the whole byte, so every other bit of that register is
                // written as 0 rather than preserved.
                bData[0] = 1;
                if (!DrvMyPortIO.R3_Write(paraR3, ref bData[0]))
                {
                    log.Error("Write GETSCALERFWVER_CFG failed.");
                    return "";
                }

                // The loop exits early once the bit reads clear. The check after it catches the
                // case where all three polls still saw the bit set.
                for (int i = 0; i < 3; i++)
                {
                    Thread.Sleep(500);
                    bData[0] = 0;
                    if (!DrvMyPortIO.R3_Read(paraR3, ref bData[0]))
                    {
                        log.Error("Read GETSCALERFWVER_CFG failed.");
                        return "";
                    }
                    if ((bData[0] & 0x01) == 0)
                        break;
                }

                if ((bData[0] & 0x01) != 0)
                {
                    log.Error("Wait for GETSCALERFWVER_CFG = 0 failed.");
                    return "";
                }

                paraR3.Page = 8;
                paraR3.Address = 0x40;
                paraR3.Count = 4;
                bData[0] = 0;
                bData[1] = 0;
                bData[2] = 0;
                bData[3] = 0;
                if (!DrvMyPortIO.R3_Read(paraR3, ref bData[0]))
                {
                    log.Error("Read Scaler Version failed.");
                    return "";
                }

                return String.Format("{0:X2} {1:X2} {2:X2} {3:X2}", bData[0], bData[1], bData[2], bData[3]);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "";
            }
        }

    }
}
