using System;

namespace renraZo.Util
{
    /// <summary>
    /// Chip selection of CfgIsp.xml (ChipSel); the XML holds the member name.
    /// </summary>
    public enum CfgIspChipSel
    {
        NCT6681,
        NCT6683,
        NCT6687,
        NCT6692
    }

    /// <summary>
    /// Where the EC ports come from: the chip's own CR60-CR63 (Sys), written to CR60-CR63 first
    /// (UserUpdate), or taken straight from the config (Config).
    /// </summary>
    public enum CfgIspBaseAddressConfig
    {
        BaseAddrConfig_Sys,
        BaseAddrConfig_UserUpdate,
        BaseAddrConfig_Config
    }

    /// <summary>
    /// Written to the ISP config register when ISP ends; values start at 1.
    /// </summary>
    public enum IspEndTypeEnum
    {
        [EnumDescription("Run User Mode")]
        RunUserMode = 1,
        [EnumDescription("Reset MCU")]
        ResetMcu = 2
    }

    /// <summary>
    /// Total code size: 64K plus 32K a step.
    /// </summary>
    public enum CodeSizeEnum
    {
        [EnumDescription("64K")]
        Size_64K,
        [EnumDescription("96K")]
        Size_96K,
        [EnumDescription("128K")]
        Size_128K,
        [EnumDescription("160K")]
        Size_160K,
        [EnumDescription("192K")]
        Size_192K,
        [EnumDescription("224K")]
        Size_224K,
        [EnumDescription("256K")]
        Size_256K
    }

    public enum IspCodeSizeEnum
    {
        [EnumDescription("4K")]
        IspSize_4K,
        [EnumDescription("8K")]
        IspSize_8K
    }

    /// <summary>
    /// OpConfig.EraseUnitSize: 0 = 64K block, 1 = 4K sector.
    /// </summary>
    public enum EraseUnit
    {
        Erase_64K,
        Erase_4K
    }

    /// <summary>
    /// OpConfig.IdxAction: 0 program, 1 dump, 2 dump ROM code, 5 write the status register.
    /// </summary>
    public enum IspActionEnum
    {
        Program,
        Dump,
        DumpRomCode,
        GetFlashInfo,
        ChipErase,
        WriteFlashStatus,
        ReadFlashStatus
    }

    public enum IspInterfaceEnum
    {
        Lpc,
        DebugPort
    }

    /// <summary>
    /// OpConfig.IdxType: 0 full image, 1 ISP, 2 user mode, 3 partial data.
    /// </summary>
    public enum IspTypeEnum
    {
        Full,
        Isp,
        UserMode,
        PartialData
    }

    public enum OS_Version
    {
        None,
        XP,
        Vista
    }
}
