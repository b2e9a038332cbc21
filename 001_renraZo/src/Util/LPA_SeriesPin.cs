using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace renraZo.Util
{
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum LPA_SeriesPin
    {
        Pin26,
        Pin27,
        Pin28,
        Pin29,
        Pin56,
    }
}
