using System;
using System.CodeDom.Compiler;

namespace renraZo.Util
{
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum DpCfgActionType
    {
        Program,

        Dump,
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum DpCfgChipSel
    {
        DP701,
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum DpCfgAddrSelect
    {
        Addr_1X,

        Addr_9X,
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum DpCfgEdidSel
    {
        DP_EDID,

        HDMI_DVI_EDID,

        VGA_EDID,
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum DpCfgImageType
    {
        APP1,

        APP1_OSD,

        ALL,

        USER_DEFINE,
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum DpCfgIoChip
    {
        renraZo_6681,

        renraZo_6683,
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum DpCfgSmbClock
    {
        CLK_FAST,

        CLK_100K,

        CLK_50K,

        CLK_25K,

        CLK_12_5K,
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum DpCfgSmbPath
    {
        P7273,

        P7475,
    }
}
