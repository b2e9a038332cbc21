using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;


namespace renraZo.Util
{
    [System.Serializable]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum BasicConfigWindowState
    {
        Normal,

        Minimized,

        Maximized,
    }
}
