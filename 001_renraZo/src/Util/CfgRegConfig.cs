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
    public class CfgRegConfig : ConfigBase {
        public static string strConfigFileName = "CfgRegConfig.xml";
        public static CfgRegConfig Load()
        {
            return (CfgRegConfig)CfgRegConfig.Load(strConfigFileName, typeof(CfgRegConfig));
        }
        public void Save()
        {
            base.Save(strConfigFileName);
        }

        private FileList profileListField;
        private FileList imageListField;
        private FileList cP1_FileListField;
        private FileList cP2_FileListField;
        private FileList report_FileListField;

        /// <remarks/>
        public FileList ProfileList {
            get {
                return this.profileListField;
            }
            set {
                this.profileListField = value;
            }
        }

        /// <remarks/>
        public FileList ImageList {
            get {
                return this.imageListField;
            }
            set {
                this.imageListField = value;
            }
        }

        /// <remarks/>
        public FileList CP1_FileList {
            get {
                return this.cP1_FileListField;
            }
            set {
                this.cP1_FileListField = value;
            }
        }

        /// <remarks/>
        public FileList CP2_FileList {
            get {
                return this.cP2_FileListField;
            }
            set {
                this.cP2_FileListField = value;
            }
        }

        /// <remarks/>
        public FileList Report_FileList {
            get {
                return this.report_FileListField;
            }
            set {
                this.report_FileListField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class FileList {
        private System.Collections.Generic.List<FilePath> filePathsField;
        private string defaultProfileField;

        public FileList() {
            this.filePathsField = new System.Collections.Generic.List<FilePath>();
        }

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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DefaultProfile {
            get {
                return this.defaultProfileField;
            }
            set {
                this.defaultProfileField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class CfgRegProfile : ConfigBase {
        private string strFileName;

        /// <summary>
        /// Loads a profile from its own path and remembers it for SaveFile.
        /// </summary>
        public static CfgRegProfile LoadFile(string strFileName)
        {
            CfgRegProfile profile = (CfgRegProfile)ConfigBase.LoadFile(strFileName, typeof(CfgRegProfile));
            if (profile != null)
                profile.strFileName = strFileName;
            return profile;
        }
        public bool SaveFile()
        {
            return ConfigBase.SaveFile(strFileName, this);
        }

        private System.Collections.Generic.List<ModuleCfg> moduleCfgsField;
        private byte[] adrVrtcOffsetField;
        private byte[] adrPageOffsetField;
        private byte[] adrBinaryOffsetVrtcField;
        private byte[] adrBinaryOffsetVsbField;
        private int pageCountField;
        private bool generateCrcField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ModuleCfg", IsNullable=false)]
        public System.Collections.Generic.List<ModuleCfg> ModuleCfgs {
            get {
                return this.moduleCfgsField;
            }
            set {
                this.moduleCfgsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="hexBinary")]
        public byte[] AdrVrtcOffset {
            get {
                return this.adrVrtcOffsetField;
            }
            set {
                this.adrVrtcOffsetField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="hexBinary")]
        public byte[] AdrPageOffset {
            get {
                return this.adrPageOffsetField;
            }
            set {
                this.adrPageOffsetField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="hexBinary")]
        public byte[] AdrBinaryOffsetVrtc {
            get {
                return this.adrBinaryOffsetVrtcField;
            }
            set {
                this.adrBinaryOffsetVrtcField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="hexBinary")]
        public byte[] AdrBinaryOffsetVsb {
            get {
                return this.adrBinaryOffsetVsbField;
            }
            set {
                this.adrBinaryOffsetVsbField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PageCount {
            get {
                return this.pageCountField;
            }
            set {
                this.pageCountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool GenerateCrc {
            get {
                return this.generateCrcField;
            }
            set {
                this.generateCrcField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class ModuleCfgs {
        private System.Collections.Generic.List<ModuleCfg> moduleCfgField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ModuleCfg")]
        public System.Collections.Generic.List<ModuleCfg> ModuleCfg {
            get {
                return this.moduleCfgField;
            }
            set {
                this.moduleCfgField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class ModuleCfg {
        private System.Collections.Generic.List<RegGroup> regGroupField;
        private string colorField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RegGroup")]
        public System.Collections.Generic.List<RegGroup> RegGroup {
            get {
                return this.regGroupField;
            }
            set {
                this.regGroupField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class RegGroup {
        private System.Collections.Generic.List<RegItem> regItemField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RegItem")]
        public System.Collections.Generic.List<RegItem> RegItem {
            get {
                return this.regItemField;
            }
            set {
                this.regItemField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class RegItem {
        private byte[] addressField;
        private byte[] valueField;
        private byte[] maskField;
        private string nameField;
        private string notesField;
        private bool updateField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="hexBinary")]
        public byte[] Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="hexBinary")]
        public byte[] Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="hexBinary")]
        public byte[] Mask {
            get {
                return this.maskField;
            }
            set {
                this.maskField = value;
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
        public string Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Update {
            get {
                return this.updateField;
            }
            set {
                this.updateField = value;
            }
        }
    }
}
