using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Diagnostics;
using System.Xml;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Threading;

namespace renraZo.Util
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
	/*! \class Type_SIO6681Memory ConfigBase.cs
	*  \brief XML DOM Type_SIO6681Memory
	*/
    public class Type_SIO6681Memory
    {
        private string idField;
        private byte[] addressHPortField;
        private byte[] addressMPortField;
        private byte[] addressLPortField;
        private byte[] spacePortField;
        private byte[] dataPortField;
        private byte[] spaceField;
        private byte[] addressField;

        public Type_SIO6681Memory()
        {
            this.addressHPortField = new byte[2];
        }

        [XmlAttribute]
        public string Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [XmlAttribute(DataType = "hexBinary")]
        public byte[] AddressHPort
        {
            get
            {
                return this.addressHPortField;
            }
            set
            {
                this.addressHPortField = value;
            }
        }

        [XmlAttribute(DataType = "hexBinary")]
        public byte[] AddressMPort
        {
            get
            {
                return this.addressMPortField;
            }
            set
            {
                this.addressMPortField = value;
            }
        }

        [XmlAttribute(DataType = "hexBinary")]
        public byte[] AddressLPort
        {
            get
            {
                return this.addressLPortField;
            }
            set
            {
                this.addressLPortField = value;
            }
        }

        [XmlAttribute(DataType = "hexBinary")]
        public byte[] SpacePort
        {
            get
            {
                return this.spacePortField;
            }
            set
            {
                this.spacePortField = value;
            }
        }

        [XmlAttribute(DataType = "hexBinary")]
        public byte[] DataPort
        {
            get
            {
                return this.dataPortField;
            }
            set
            {
                this.dataPortField = value;
            }
        }

        [XmlAttribute(DataType = "hexBinary")]
        public byte[] Space
        {
            get
            {
                return this.spaceField;
            }
            set
            {
                this.spaceField = value;
            }
        }

        [XmlAttribute(DataType = "hexBinary")]
        public byte[] Address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }
    }


    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
	/*! \class Type_PageIndexData ConfigBase.cs
	*  \brief XML DOM Type_PageIndexData: EC page/index/data ports
	*/
    public class Type_PageIndexData
    {
        private string idField;
        private byte[] pagePortField;
        private byte[] indexPortField;
        private byte[] dataPortField;
        private bool lockField;
        private byte[] pageOffsetField;

        public Type_PageIndexData()
        {
            this.pagePortField = new byte[2];
            this.pageOffsetField = new byte[2];
        }

        [XmlAttribute]
        public string Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [XmlAttribute(DataType = "hexBinary")]
        public byte[] PagePort
        {
            get
            {
                return this.pagePortField;
            }
            set
            {
                this.pagePortField = value;
            }
        }

        [XmlAttribute(DataType = "hexBinary")]
        public byte[] IndexPort
        {
            get
            {
                return this.indexPortField;
            }
            set
            {
                this.indexPortField = value;
            }
        }

        [XmlAttribute(DataType = "hexBinary")]
        public byte[] DataPort
        {
            get
            {
                return this.dataPortField;
            }
            set
            {
                this.dataPortField = value;
            }
        }

        [XmlAttribute]
        public bool Lock
        {
            get
            {
                return this.lockField;
            }
            set
            {
                this.lockField = value;
            }
        }

        [XmlAttribute(DataType = "hexBinary")]
        public byte[] PageOffset
        {
            get
            {
                return this.pageOffsetField;
            }
            set
            {
                this.pageOffsetField = value;
            }
        }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
	/*! \class FlashInfo ConfigBase.cs
	*  \brief XML DOM FlashInfo: a known SPI flash part
	*/
    public class FlashInfo
    {
        private string descriptionField;
        private byte[] manufacturerIDField;
        private byte[] deviceIDField;
        private int sizeField;

        [XmlAttribute]
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        [XmlAttribute(DataType = "hexBinary")]
        public byte[] ManufacturerID
        {
            get
            {
                return this.manufacturerIDField;
            }
            set
            {
                this.manufacturerIDField = value;
            }
        }

        [XmlAttribute(DataType = "hexBinary")]
        public byte[] DeviceID
        {
            get
            {
                return this.deviceIDField;
            }
            set
            {
                this.deviceIDField = value;
            }
        }

        [XmlAttribute]
        public int Size
        {
            get
            {
                return this.sizeField;
            }
            set
            {
                this.sizeField = value;
            }
        }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
	/*! \class ChipType ConfigBase.cs
	*  \brief XML DOM ChipType: first three hex digits of the chip ID and its interface type
	*/
    public class ChipType
    {
        private string chipIDField;
        private string typeField;

        [XmlAttribute]
        public string ChipID
        {
            get
            {
                return this.chipIDField;
            }
            set
            {
                this.chipIDField = value;
            }
        }

        [XmlAttribute]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
	/*! \class FilePath ConfigBase.cs
	*  \brief XML DOM FilePath
	*/
    public class FilePath
    {
        private string pathField;

        [XmlAttribute]
        public string Path
        {
            get
            {
                return this.pathField;
            }
            set
            {
                this.pathField = value;
            }
        }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
	/*! \class CfgIsp ConfigBase.cs
	*  \brief XML DOM CfgIsp
	*/
    public class CfgIsp : ConfigBase
    {
        private Type_PageIndexData type_PageIndexDataField;

        private Type_SIO6681Memory type_SIO6681MemoryField;

        private OpConfig opConfigField;

        private List<FlashInfo> flashInfosField;

        private List<ChipType> chipTypesField;

        private ImageMerge imageMergeField;

        private bool engineerUseField;

        private CfgIspChipSel chipSelField;

        private int flashSelField;

        private bool clearPageField;

        private CfgIspBaseAddressConfig baseAddressConfigField;

        private bool usePort0Field;
      
        private string showVer_CfgField;

        private bool DetectAppField;

        private bool PortToggleField;

        public static string strConfigFileName = "CfgIsp.xml";

        public static string strCfgNotifyList = "CfgNotifyApp.txt";

        public static CfgIsp Load()
        {
            return (CfgIsp)ConfigBase.Load(strConfigFileName, typeof(CfgIsp));
        }

        public static string[] LoadNotifyApp()
        {
            return ConfigBase.LoadString(strCfgNotifyList);
        }

        public static void SaveNotifyApp(string item, bool action)
        {
            ConfigBase.SaveString(strCfgNotifyList, item, action);
        }

        public void Save()
        {
            this.Save(strConfigFileName);
        }

        public CfgIsp()
        {
            this.type_PageIndexDataField = new Type_PageIndexData();
            this.type_SIO6681MemoryField = new Type_SIO6681Memory();
        }

        public Type_PageIndexData Type_PageIndexData
        {
            get
            {
                return this.type_PageIndexDataField;
            }
            set
            {
                this.type_PageIndexDataField = value;
            }
        }
        public Type_SIO6681Memory Type_SIO6681Memory
        {
            get
            {
                return this.type_SIO6681MemoryField;
            }
            set
            {
                this.type_SIO6681MemoryField = value;
            }
        }

        public OpConfig OpConfig
        {
            get
            {
                return this.opConfigField;
            }
            set
            {
                this.opConfigField = value;
            }
        }

        [XmlArrayItem("FlashInfo", IsNullable = false)]
        public List<FlashInfo> FlashInfos
        {
            get
            {
                return this.flashInfosField;
            }
            set
            {
                this.flashInfosField = value;
            }
        }

        [XmlArrayItem("ChipType", IsNullable = false)]
        public List<ChipType> ChipTypes
        {
            get
            {
                return this.chipTypesField;
            }
            set
            {
                this.chipTypesField = value;
            }
        }

        public ImageMerge ImageMerge
        {
            get
            {
                return this.imageMergeField;
            }
            set
            {
                this.imageMergeField = value;
            }
        }

        [XmlAttribute]
        public bool EngineerUse
        {
            get
            {
                return this.engineerUseField;
            }
            set
            {
                this.engineerUseField = value;
            }
        }

        [XmlAttribute]
        public CfgIspChipSel ChipSel
        {
            get
            {
                return this.chipSelField;
            }
            set
            {
                this.chipSelField = value;
            }
        }

        [XmlAttribute]
        public int FlashSel
        {
            get
            {
                return this.flashSelField;
            }
            set
            {
                this.flashSelField = value;
            }
        }

        [XmlAttribute]
        public bool ClearPage
        {
            get
            {
                return this.clearPageField;
            }
            set
            {
                this.clearPageField = value;
            }
        }

        [XmlAttribute]
        public CfgIspBaseAddressConfig BaseAddressConfig
        {
            get
            {
                return this.baseAddressConfigField;
            }
            set
            {
                this.baseAddressConfigField = value;
            }
        }

        [XmlAttribute]
        public bool UsePort0
        {
            get
            {
                return this.usePort0Field;
            }
            set
            {
                this.usePort0Field = value;
            }
        }

        [XmlAttribute]
        public bool DetectApp
        {
            get
            {
                return this.DetectAppField;
            }
            set
            {
                this.DetectAppField = value;
            }
        }

        [XmlAttribute]
        public bool PortToggle
        {
            get
            {
                return this.PortToggleField;
            }
            set
            {
                this.PortToggleField = value;
            }
        }

        [XmlAttribute]
        public string ShowVer_Cfg
        {
            get
            {
                return this.showVer_CfgField;
            }
            set
            {
                this.showVer_CfgField = value;
            }
        }
    }

   
    public class ConsoleISPConfig : CfgIsp
    {
        public OpConfig opConfig;
        public bool status;

        public ConsoleISPConfig()
        {
            opConfig = new OpConfig();
            opConfig.PartialDatas = new PartialDatas();
            opConfig.IdxAction = -1;
            opConfig.IdxCodeOffset = 0;
            opConfig.IdxCodeSize = 6;
            opConfig.IdxIspCodeSize = 0;
            opConfig.EraseUnitSize = 0;
            opConfig.IspEndType = (int)IspEndTypeEnum.ResetMcu;
            status = true;
        }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
	/*! \class OpConfig ConfigBase.cs
	*  \brief XML DOM OPConfig: config write flash
	*/
    public class OpConfig
    {
        private List<FilePath> filePathsField;

        private PartialDatas partialDatasField;

        private int idxCodeOffsetField;

        private int idxCodeSizeField;

        private int idxIspCodeSizeField;

        private int idxInterfaceField;

        private int idxActionField;

        private int idxTypeField;

        private int ispEndTypeField;

        private bool duplicateUserModeField;

        private bool ispSignatureProcessField;

        private bool updateFlashStatusRegisterInitialField;

        private bool updateFlashStatusRegisterFinalField;

        private byte flashStatusField;

        private int eraseUnitSize;

        public int EraseUnitSize
        {
            get { return this.eraseUnitSize; }
            set { this.eraseUnitSize = value; }
        }

        [XmlArrayItem("FilePath", IsNullable = false)]
        public List<FilePath> FilePaths
        {
            get
            {
                return this.filePathsField;
            }
            set
            {
                this.filePathsField = value;
            }
        }

        public PartialDatas PartialDatas
        {
            get
            {
                return this.partialDatasField;
            }
            set
            {
                this.partialDatasField = value;
            }
        }

        [XmlAttribute]
        public int IdxCodeOffset
        {
            get
            {
                return this.idxCodeOffsetField;
            }
            set
            {
                this.idxCodeOffsetField = value;
            }
        }

        [XmlAttribute]
        public int IdxCodeSize
        {
            get
            {
                return this.idxCodeSizeField;
            }
            set
            {
                this.idxCodeSizeField = value;
            }
        }

        [XmlAttribute]
        public int IdxIspCodeSize
        {
            get
            {
                return this.idxIspCodeSizeField;
            }
            set
            {
                this.idxIspCodeSizeField = value;
            }
        }

        [XmlAttribute]
        public int IdxInterface
        {
            get
            {
                return this.idxInterfaceField;
            }
            set
            {
                this.idxInterfaceField = value;
            }
        }

        [XmlAttribute]
        public int IdxAction
        {
            get
            {
                return this.idxActionField;
            }
            set
            {
                this.idxActionField = value;
            }
        }

        [XmlAttribute]
        public int IdxType
        {
            get
            {
                return this.idxTypeField;
            }
            set
            {
                this.idxTypeField = value;
            }
        }

        [XmlAttribute]
        public int IspEndType
        {
            get
            {
                return this.ispEndTypeField;
            }
            set
            {
                this.ispEndTypeField = value;
            }
        }

        [XmlAttribute]
        public bool DuplicateUserMode
        {
            get
            {
                return this.duplicateUserModeField;
            }
            set
            {
                this.duplicateUserModeField = value;
            }
        }

        [XmlAttribute]
        public bool IspSignatureProcess
        {
            get
            {
                return this.ispSignatureProcessField;
            }
            set
            {
                this.ispSignatureProcessField = value;
            }
        }

        [XmlAttribute]
        public bool UpdateFlashStatusRegisterInitial
        {
            get
            {
                return this.updateFlashStatusRegisterInitialField;
            }
            set
            {
                this.updateFlashStatusRegisterInitialField = value;
            }
        }

        [XmlAttribute]
        public bool UpdateFlashStatusRegisterFinal
        {
            get
            {
                return this.updateFlashStatusRegisterFinalField;
            }
            set
            {
                this.updateFlashStatusRegisterFinalField = value;
            }
        }

        [XmlAttribute]
        public byte FlashStatus
        {
            get
            {
                return this.flashStatusField;
            }
            set
            {
                this.flashStatusField = value;
            }
        }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
	/*! \class PartialDatas ConfigBase.cs
	*  \brief XML DOM PartialDatas
	*/
    public class PartialDatas
    {
        private int defaultField;

        private int userDefineOffsetField;

        private int userDefineSizeField;

        [XmlAttribute]
        public int Default
        {
            get
            {
                return this.defaultField;
            }
            set
            {
                this.defaultField = value;
            }
        }

        [XmlAttribute]
        public int UserDefineOffset
        {
            get
            {
                return this.userDefineOffsetField;
            }
            set
            {
                this.userDefineOffsetField = value;
            }
        }

        [XmlAttribute]
        public int UserDefineSize
        {
            get
            {
                return this.userDefineSizeField;
            }
            set
            {
                this.userDefineSizeField = value;
            }
        }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
	/*! \class ImageMerge ConfigBase.cs
	*  \brief XML DOM ImageMerge
	*/
    public class ImageMerge
    {
        private string iSPImageField;

        private string userModeImageField;

        private string outputImageField;

        private bool duplicateUserModeField;

        [XmlAttribute]
        public string ISPImage
        {
            get
            {
                return this.iSPImageField;
            }
            set
            {
                this.iSPImageField = value;
            }
        }

        [XmlAttribute]
        public string UserModeImage
        {
            get
            {
                return this.userModeImageField;
            }
            set
            {
                this.userModeImageField = value;
            }
        }

        [XmlAttribute]
        public string OutputImage
        {
            get
            {
                return this.outputImageField;
            }
            set
            {
                this.outputImageField = value;
            }
        }

        [XmlAttribute]
        public bool DuplicateUserMode
        {
            get
            {
                return this.duplicateUserModeField;
            }
            set
            {
                this.duplicateUserModeField = value;
            }
        }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
	/*! \class PartialData ConfigBase.cs
	*  \brief XML DOM PartialData
	*/
    public class PartialData
    {
        private string descriptionField;

        private int offsetField;

        private int sizeField;

        [XmlAttribute]
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        [XmlAttribute]
        public int Offset
        {
            get
            {
                return this.offsetField;
            }
            set
            {
                this.offsetField = value;
            }
        }

        [XmlAttribute]
        public int Size
        {
            get
            {
                return this.sizeField;
            }
            set
            {
                this.sizeField = value;
            }
        }
    }

    /// <summary>
    /// CfgBase
    /// </summary>
    public class ConfigBase
    {
        public static bool backup = false;
        static int tryCount = 6;
        protected static object LoadFileWithPath(string strFileName, Type type)
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(strFileName))
                {
                    var xmlserializer = new XmlSerializer(type);
                    object obj = xmlserializer.Deserialize(reader);
                    reader.Close();
                    return obj;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        protected bool SaveFileWithPath(string strFileName)
        {
            return SaveFile(strFileName, this);
        }

        protected static object Load(string strFileName, Type type)
        {
            object retobj = null;
            for (int i = 0; i < tryCount; i++)
            {
                if ((retobj = LoadFile(WelveVan_Common.InstallPath + strFileName, type)) != null)
                    return retobj;
                Thread.Sleep(200);
            }
            return null;
        }

        protected static string[] LoadString(string strFileName)
        {
            string[] retobj;
            retobj = File.ReadAllLines(WelveVan_Common.InstallPath + strFileName);
            return retobj;
        }

        public static object LoadFile(string strFileName, Type type)
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(strFileName))
                {
                    var xmlserializer = new XmlSerializer(type);
                    object obj = xmlserializer.Deserialize(reader);
                    reader.Close();

                    if (obj != null)
                    {
                        if (backup) // backup data when loaded if success
                        {
                            try
                            {
                                File.Copy(strFileName, strFileName + ".bk", true);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    return obj;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public  void Save(string strFileName)
        {
            for (int i = 0; i < tryCount; i++)
            {
                if (SaveFile(WelveVan_Common.InstallPath + strFileName, this))
                {
                    return;
                }
                Thread.Sleep(200);

            }
        }

        public static bool SaveFile(string strFileName, object obj)
        {
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.Unicode;
                settings.Indent = true;
                settings.IndentChars = "  ";
                using (XmlWriter writer = XmlWriter.Create(strFileName, settings))
                {
                    XmlSerializer ser = new XmlSerializer(obj.GetType());
                    ser.Serialize(writer, obj);
                    writer.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void SaveString(string strFileName, string item, bool action)
        {
            string[] linesArray;

            linesArray = File.ReadAllLines(WelveVan_Common.InstallPath + strFileName);
            if (action)
            {
                string[] retArray = new string[linesArray.Length + 1];
                Array.Copy(linesArray, retArray, linesArray.Length);
                retArray[retArray.Length - 1] = item;
                File.WriteAllLines(WelveVan_Common.InstallPath + strFileName, retArray);
            }
            else
            {
                int index = 0;
                int writeIndex = 0;
                for (index = 0; index < linesArray.Length; index++)
                {
                    if (linesArray[index] != item)
                    {
                        writeIndex++;
                    }
                }
                string[] retArray = new string[writeIndex];
                index = 0;
                writeIndex = 0;
                for (index = 0; index < linesArray.Length; index++)
                {
                    if (linesArray[index] != item)
                    {
                        retArray[writeIndex] = linesArray[index];
                        writeIndex++;
                    }
                }
                File.WriteAllLines(WelveVan_Common.InstallPath + strFileName, retArray);
            }
        }
    }
}
