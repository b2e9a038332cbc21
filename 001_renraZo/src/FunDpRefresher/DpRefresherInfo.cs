/*
 * Holds the flash layout presets and the chosen SMBus and operation options for a scaler firmware
 * or EDID refresh, and turns them into erase and read/write region lists. PrepareInfo reads the
 * length of fileName, checks it against the selected image type, and fills dpEraseInfo and
 * dpReadWriteInfo along with their used counts nDpEraseCnt and nDpReadWriteCnt. On a size mismatch
 * it stores a message in DpRsEngine.strErr and returns false. Erase entries are filled only for
 * the Program action, while read/write entries are filled for every action on the firmware path.
 */
using System;
using System.IO;
using renraZo.Util;

namespace renraZo.FunDpRefresher
{
    public class DpRefresherInfo
    {
        #region Variables
        // Preset value
        public UInt32 Addr_Header = 0x0;
        /// <summary>
        /// The regions sit back to back: the app ends where the OSD starts (0xC0000 + 262144 =
        /// 0x100000), and the OSD ends at Size_All (0x100000 + 524288 = 1572864).
        /// </summary>
        public UInt32 Addr_App = 0xC0000;
        public UInt32 Addr_Osd = 0x100000;
        public UInt32 Size_Header = 16;
        public UInt32 Size_App = 262144;
        public UInt32 Size_Osd = 524288;
        public UInt32 Size_All = 1572864;
        // SMBUS Option
        public DpCfgIoChip ioChip = DpCfgIoChip.renraZo_6681;
        public int pageSelect = 8;
        public DpCfgSmbPath pathSel = DpCfgSmbPath.P7273;
        public DpCfgSmbClock clkSel = DpCfgSmbClock.CLK_FAST;
        public DpCfgChipSel chipSel = DpCfgChipSel.DP701;
        public DpCfgAddrSelect addr = DpCfgAddrSelect.Addr_1X;
        // Operation Option
        public DpCfgActionType action = DpCfgActionType.Dump;
        public DpCfgImageType imageType = DpCfgImageType.ALL;
        public DpCfgEdidSel edidSel = DpCfgEdidSel.DP_EDID;
        // Additional Option
        public int nEdidLen = 0;
        public bool bShowVersion = false;
        public bool bDoNot_MPU_Action = false;
        // Special Option
        public bool bVer_DP = false;
        public bool bVer_HDMI = false;
        /// <summary>
        /// True selects the firmware branch of PrepareInfo; false selects the EDID branch.
        /// </summary>
        public bool bScalerFW = true;
        public UInt32 uUserDefine_Offset = 0;
        public UInt32 uUserDefine_Size = 0;
        /// <summary>
        /// Computed by PrepareInfo as uUserDefine_Size rounded up to a whole number of 4 KB
        /// sectors.
        /// </summary>
        public UInt32 uUserDefine_SizeAdjust = 0;
        // This Program
        public string fileName;
        /// <summary>
        /// These counts say how many leading entries of the two-element arrays below are valid for
        /// the current operation.
        /// </summary>
        public int nDpEraseCnt = 0;
        public int nDpReadWriteCnt = 0;
        public DpErase[] dpEraseInfo = new DpErase[2];
        public DpReadWrite[] dpReadWriteInfo = new DpReadWrite[2];
        #endregion

        public bool PrepareInfo()
        {
            UInt64 u64FileSize = 0;

            // fileName must name an existing file before this call, or FileInfo.Length throws.
            u64FileSize = (UInt64) new FileInfo(fileName).Length;

            // On the EDID path only Program checks anything, and no erase or read/write entries
            // are set.
            if (!bScalerFW)// EDID
            {
                if (action == DpCfgActionType.Program)
                {
                    // EDID Write
                    if (u64FileSize == 128) nEdidLen = 0;
                    else if (u64FileSize == 256) nEdidLen = 1;
                    else
                    {
                        DpRsEngine.strErr = "File Size Error. (must be 128 or 256 bytes)";
                        return false;
                    }
                }
            }
            else
            {
                // Operation Option
                if (action == DpCfgActionType.Program)
                {
                    // An image type without a case here leaves nDpEraseCnt and the erase entries
                    // unchanged.
                    switch (imageType)
                    {
                        case DpCfgImageType.APP1:
                            // Erase
                            nDpEraseCnt = 2;
                            // One 4 KB sector at address 0 covers the 16-byte header.
                            dpEraseInfo[0].bIs4K = true;
                            dpEraseInfo[0].nCount = 1;
                            dpEraseInfo[0].u32Addr = Addr_Header;
                            dpEraseInfo[1].bIs4K = false;
                            // 262144 / 1024 / 64 gives 4 blocks of 64 KB, starting at 0xC0000.
                            dpEraseInfo[1].nCount = Size_App / 1024 / 64;
                            dpEraseInfo[1].u32Addr = Addr_App;
                            // Check File Size
                            if (u64FileSize < Addr_App + Size_App)
                            {
                                DpRsEngine.strErr = "File Size Error.";
                                return false;
                            }
                            break;
                        case DpCfgImageType.APP1_OSD:
                            // Erase
                            nDpEraseCnt = 2;
                            dpEraseInfo[0].bIs4K = true;
                            dpEraseInfo[0].nCount = 1;
                            dpEraseInfo[0].u32Addr = Addr_Header;
                            dpEraseInfo[1].bIs4K = false;
                            // (262144 + 524288) / 65536 gives 12 blocks, covering 0xC0000 up to
                            // 0x180000.
                            dpEraseInfo[1].nCount = (Size_App + Size_Osd) / 1024 / 64;
                            dpEraseInfo[1].u32Addr = Addr_App;
                            // Check File Size
                            if (u64FileSize < Addr_App + Size_App + Size_Osd)
                            {
                                DpRsEngine.strErr = "File Size Error.";
                                return false;
                            }
                            break;
                        case DpCfgImageType.ALL:
                            // Erase
                            nDpEraseCnt = 1;
                            dpEraseInfo[0].bIs4K = false;
                            // 1572864 / 65536 gives 24 blocks, erasing the whole image from
                            // address 0.
                            dpEraseInfo[0].nCount = Size_All / 1024 / 64;
                            dpEraseInfo[0].u32Addr = 0;
                            // Check File Size
                            if (u64FileSize < Size_All)
                            {
                                DpRsEngine.strErr = "File Size Error.";
                                return false;
                            }
                            break;
                        case DpCfgImageType.USER_DEFINE:
                            // For example, a size of 5000 gives 5000 / 4096 ≈ 1.22, which rounds
                            // up to 2 sectors, so the adjusted size is 8192 and nCount is 2.
                            uUserDefine_SizeAdjust = (UInt32)Math.Ceiling((double)uUserDefine_Size / 1024 / 4) * 1024 * 4;
                            // Erase
                            nDpEraseCnt = 1;
                            dpEraseInfo[0].bIs4K = true;
                            dpEraseInfo[0].nCount = uUserDefine_SizeAdjust / 1024 / 4;
                            dpEraseInfo[0].u32Addr = uUserDefine_Offset;
                            // Check File Size
                            if (u64FileSize > uUserDefine_Size)
                            {
                                DpRsEngine.strErr = string.Format("File Size > {0} KB.", uUserDefine_Size / 1024);
                                return false;
                            }
                            break;
                    }
                }

                // Read, Write
                switch (imageType)
                {
                    // These read/write regions are set for every action, so a dump uses the same
                    // header and app ranges that Program writes.
                    case DpCfgImageType.APP1:
                        nDpReadWriteCnt = 2;
                        dpReadWriteInfo[0].uiAddr = Addr_Header;
                        dpReadWriteInfo[0].uiLen = Size_Header;
                        dpReadWriteInfo[1].uiAddr = Addr_App;
                        dpReadWriteInfo[1].uiLen = Size_App;
                        break;
                    case DpCfgImageType.APP1_OSD:
                        nDpReadWriteCnt = 2;
                        dpReadWriteInfo[0].uiAddr = Addr_Header;
                        dpReadWriteInfo[0].uiLen = Size_Header;
                        dpReadWriteInfo[1].uiAddr = Addr_App;
                        dpReadWriteInfo[1].uiLen = Size_App + Size_Osd;
                        break;
                    case DpCfgImageType.ALL:
                        nDpReadWriteCnt = 1;
                        dpReadWriteInfo[0].uiAddr = Addr_Header;
                        dpReadWriteInfo[0].uiLen = Size_All;
                        break;
                    case DpCfgImageType.USER_DEFINE:
                        nDpReadWriteCnt = 1;
                        dpReadWriteInfo[0].uiAddr = uUserDefine_Offset;
                        // Program transfers only the bytes the file holds, while other actions use
                        // the configured size without the 4 KB rounding.
                        if (action == DpCfgActionType.Program) dpReadWriteInfo[0].uiLen = (UInt32)u64FileSize;
                        else dpReadWriteInfo[0].uiLen = uUserDefine_Size;
                        break;
                }
            }
            return true;
        }
    }
}
