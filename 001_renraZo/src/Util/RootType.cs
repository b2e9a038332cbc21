using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using log4net;

namespace renraZo.Util
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SeriesContent
    {
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class CfgScalarRefresher : ConfigBase
    {
        public static string strConfigFileName = "CfgScalarRefresher.xml";
        public static CfgScalarRefresher Load()
        {
            return (CfgScalarRefresher)CfgScalarRefresher.Load(strConfigFileName, typeof(CfgScalarRefresher));
        }
        public void Save()
        {
            base.Save(strConfigFileName);
        }

        private RefresherConfig refresherConfigField;
        private System.Collections.Generic.List<FlashInfo> flashInfosField;
        
        /// <remarks/>
        public RefresherConfig RefresherConfig {
            get {
                return this.refresherConfigField;
            }
            set {
                this.refresherConfigField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("FlashInfo", IsNullable=false)]
        public System.Collections.Generic.List<FlashInfo> FlashInfos {
            get {
                return this.flashInfosField;
            }
            set {
                this.flashInfosField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class RefresherConfig
    {
        
        private System.Collections.Generic.List<FilePath> filePathsField;
        
        private FlashProtectConfigs flashProtectConfigsField;
        
        private RefresherConfigProgrammingDevice programmingDeviceField;
        
        private RefresherConfigActionType actionTypeField;
        
        private byte sMBusSlaveAddrField;
        
        private RefresherConfigSMBusClock sMBusClockField;
        
        private int dumpBankStartField;
        
        private int dumpBankEndField;
        
        private bool checkVersionExistField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("FilePath", IsNullable=false)]
        public System.Collections.Generic.List<FilePath> FilePaths {
            get {
                return this.filePathsField;
            }
            set {
                this.filePathsField = value;
            }
        }
        
        /// <remarks/>
        public FlashProtectConfigs FlashProtectConfigs {
            get {
                return this.flashProtectConfigsField;
            }
            set {
                this.flashProtectConfigsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RefresherConfigProgrammingDevice ProgrammingDevice {
            get {
                return this.programmingDeviceField;
            }
            set {
                this.programmingDeviceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RefresherConfigActionType ActionType {
            get {
                return this.actionTypeField;
            }
            set {
                this.actionTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte SMBusSlaveAddr {
            get {
                return this.sMBusSlaveAddrField;
            }
            set {
                this.sMBusSlaveAddrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RefresherConfigSMBusClock SMBusClock {
            get {
                return this.sMBusClockField;
            }
            set {
                this.sMBusClockField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DumpBankStart {
            get {
                return this.dumpBankStartField;
            }
            set {
                this.dumpBankStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DumpBankEnd {
            get {
                return this.dumpBankEndField;
            }
            set {
                this.dumpBankEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool CheckVersionExist {
            get {
                return this.checkVersionExistField;
            }
            set {
                this.checkVersionExistField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class FlashProtectConfigs {
        
        private System.Collections.Generic.List<FlashProtectConfig> flashProtectConfigField;
        
        private string selectedConfigField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FlashProtectConfig")]
        public System.Collections.Generic.List<FlashProtectConfig> FlashProtectConfig {
            get {
                return this.flashProtectConfigField;
            }
            set {
                this.flashProtectConfigField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SelectedConfig {
            get {
                return this.selectedConfigField;
            }
            set {
                this.selectedConfigField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class FlashProtectConfig {
        
        private SeriesContent itemField;
        
        private string nameField;
        
        private FlashProtectConfigOutputValue outputValueField;
        
        private FlashProtectConfigSeries seriesField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("D_RD_Series", typeof(D_RD_Series))]
        [System.Xml.Serialization.XmlElementAttribute("LPA_Series", typeof(LPA_Series))]
        [System.Xml.Serialization.XmlElementAttribute("LPD_Series", typeof(LPD_Series))]
        public SeriesContent Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FlashProtectConfigOutputValue OutputValue {
            get {
                return this.outputValueField;
            }
            set {
                this.outputValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FlashProtectConfigSeries Series {
            get {
                return this.seriesField;
            }
            set {
                this.seriesField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class D_RD_Series : SeriesContent {
        private D_RD_SeriesPin pinField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public D_RD_SeriesPin Pin {
            get {
                return this.pinField;
            }
            set {
                this.pinField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class LPA_Series : SeriesContent {
        private LPA_SeriesPin pinField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LPA_SeriesPin Pin {
            get {
                return this.pinField;
            }
            set {
                this.pinField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class LPD_Series : SeriesContent {
        private LPD_SeriesPin pinField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LPD_SeriesPin Pin {
            get {
                return this.pinField;
            }
            set {
                this.pinField = value;
            }
        }
    }
}
