using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;


namespace renraZo.Util
{
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum RefresherConfigActionType
    {
        Program,

        Dump,

        GetInfo,
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum RefresherConfigProgrammingDevice
    {
        Daltaza_SMBus_Exerciser,

        Daltaza_renraZo,
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum RefresherConfigSMBusClock
    {
        Clock_25KHz,

        Clock_50KHz,

        Clock_100KHz,

        Clock_200KHz,

        Clock_250KHz,
    }
}
