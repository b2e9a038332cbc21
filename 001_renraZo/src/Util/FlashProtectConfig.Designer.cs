using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;


namespace renraZo.Util
{
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum FlashProtectConfigOutputValue
    {
        Low,

        High,
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum FlashProtectConfigSeries
    {
        D_Series,

        RD_Series,

        LPA_Series,

        LPD_Series,
    }
}
