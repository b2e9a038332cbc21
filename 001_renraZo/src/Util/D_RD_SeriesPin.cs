using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace renraZo.Util
{
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum D_RD_SeriesPin
    {
        Pin103,
        Pin104,
        Pin105,
        Pin108,
    }
}
