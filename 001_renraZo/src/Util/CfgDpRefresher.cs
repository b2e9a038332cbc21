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
    public class CfgDpRefresher : ConfigBase {
        public static string strConfigFileName = "CfgDpRefresher.xml";
        public static CfgDpRefresher Load()
        {
            return (CfgDpRefresher)CfgDpRefresher.Load(strConfigFileName, typeof(CfgDpRefresher));
        }
        public void Save()
        {
            base.Save(strConfigFileName);
        }

        private DpCfg dpCfgField;
        private FileList fT_ScalerField;
        private FileList fT_EDIDField;

        /// <remarks/>
        public DpCfg DpCfg {
            get {
                return this.dpCfgField;
            }
            set {
                this.dpCfgField = value;
            }
        }

        /// <remarks/>
        public FileList FT_Scaler {
            get {
                return this.fT_ScalerField;
            }
            set {
                this.fT_ScalerField = value;
            }
        }

        /// <remarks/>
        public FileList FT_EDID {
            get {
                return this.fT_EDIDField;
            }
            set {
                this.fT_EDIDField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class DpCfg {
        private DpCfgIoChip ioChipField;
        private int pageField;
        private DpCfgChipSel chipSelField;
        private DpCfgSmbPath smbPathField;
        private DpCfgSmbClock smbClockField;
        private DpCfgAddrSelect addrSelectField;
        private DpCfgActionType actionTypeField;
        private DpCfgImageType imageTypeField;
        private int userDefine_OffsetField;
        private int userDefine_SizeField;
        private DpCfgEdidSel edidSelField;
        private int edidLenField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DpCfgIoChip IoChip {
            get {
                return this.ioChipField;
            }
            set {
                this.ioChipField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Page {
            get {
                return this.pageField;
            }
            set {
                this.pageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DpCfgChipSel ChipSel {
            get {
                return this.chipSelField;
            }
            set {
                this.chipSelField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DpCfgSmbPath SmbPath {
            get {
                return this.smbPathField;
            }
            set {
                this.smbPathField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DpCfgSmbClock SmbClock {
            get {
                return this.smbClockField;
            }
            set {
                this.smbClockField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DpCfgAddrSelect AddrSelect {
            get {
                return this.addrSelectField;
            }
            set {
                this.addrSelectField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DpCfgActionType ActionType {
            get {
                return this.actionTypeField;
            }
            set {
                this.actionTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DpCfgImageType ImageType {
            get {
                return this.imageTypeField;
            }
            set {
                this.imageTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int UserDefine_Offset {
            get {
                return this.userDefine_OffsetField;
            }
            set {
                this.userDefine_OffsetField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int UserDefine_Size {
            get {
                return this.userDefine_SizeField;
            }
            set {
                this.userDefine_SizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DpCfgEdidSel EdidSel {
            get {
                return this.edidSelField;
            }
            set {
                this.edidSelField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int EdidLen {
            get {
                return this.edidLenField;
            }
            set {
                this.edidLenField = value;
            }
        }
    }
}
