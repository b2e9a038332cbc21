using System;
using System.Xml.Serialization;

namespace renraZo.Util
{
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum LPD_SeriesPin
    {
        Pin103,
        Pin104,
        Pin108,
        Pin110,
        Pin111,
        Pin112,
        Pin113,
        Pin114,
        Pin122,
    }
}
