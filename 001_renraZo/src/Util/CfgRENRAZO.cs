using System;
using System.Collections.Generic;

namespace renraZo.Util
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class CfgRENRAZO : ConfigBase {
        public static string strConfigFileName = "CfgRENRAZO.xml";
        public static CfgRENRAZO Load()
        {
            return (CfgRENRAZO)CfgRENRAZO.Load(strConfigFileName, typeof(CfgRENRAZO));
        }
        public void Save()
        {
            base.Save(strConfigFileName);
        }

        private string argsField;
        private BasicConfig basicConfigField;
        private DisableFun disableFunField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Args {
            get {
                return this.argsField;
            }
            set {
                this.argsField = value;
            }
        }

        /// <remarks/>
        public BasicConfig BasicConfig {
            get {
                return this.basicConfigField;
            }
            set {
                this.basicConfigField = value;
            }
        }

        /// <remarks/>
        public DisableFun DisableFun {
            get {
                return this.disableFunField;
            }
            set {
                this.disableFunField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class BasicConfig {
        private LogView logViewField;
        private bool dbgEn_PortIOField;
        private BasicConfigWindowState windowStateField;
        private int formWidthField;
        private int formHeightField;
        private string defaultFunctionField;

        /// <remarks/>
        public LogView LogView {
            get {
                return this.logViewField;
            }
            set {
                this.logViewField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool DbgEn_PortIO {
            get {
                return this.dbgEn_PortIOField;
            }
            set {
                this.dbgEn_PortIOField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public BasicConfigWindowState WindowState {
            get {
                return this.windowStateField;
            }
            set {
                this.windowStateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int FormWidth {
            get {
                return this.formWidthField;
            }
            set {
                this.formWidthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int FormHeight {
            get {
                return this.formHeightField;
            }
            set {
                this.formHeightField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DefaultFunction {
            get {
                return this.defaultFunctionField;
            }
            set {
                this.defaultFunctionField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class LogView {
        private bool expandField;
        private int heightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Expand {
            get {
                return this.expandField;
            }
            set {
                this.expandField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class DisableFun {
        private string funNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FunName {
            get {
                return this.funNameField;
            }
            set {
                this.funNameField = value;
            }
        }
    }
}
