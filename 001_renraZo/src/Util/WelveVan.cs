using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using XPTable.Renderers;

namespace renraZo.Util
{
    /// <summary>
    /// Shared helpers of the GUI on top of WelveVan_Common.
    /// </summary>
    public class WelveVan : WelveVan_Common
    {
        /// <summary>
        /// Port-I/O debugging switch of CfgRENRAZO.xml.
        /// </summary>
        public static bool bDbgEn_PortIO = false;

        /// <summary>
        /// Most recent file paths kept in a combo and its config list.
        /// </summary>
        const int nMaxFilePaths = 10;

        public static string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                return (attributes.Length == 0) ? "" : ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public static HeaderRenderer HeaderRenderer
        {
            get { return new HeaderRenderer(); }
        }

        /// <summary>
        /// Fills the combo with the saved paths and selects the newest.
        /// </summary>
        public static void FilesLocation_AdjustUI(List<FilePath> filePaths, ComboBox cbo)
        {
            cbo.Items.Clear();
            if (filePaths == null)
                return;
            foreach (FilePath path in filePaths)
                cbo.Items.Add(path.Path);
            if (cbo.Items.Count > 0)
                cbo.SelectedIndex = 0;
        }

        /// <summary>
        /// Stores the combo's text first, then its other items, each once.
        /// </summary>
        public static void FilesLocation_SaveConfig(List<FilePath> filePaths, ComboBox cbo)
        {
            List<string> paths = new List<string>();
            paths.Add(cbo.Text);
            foreach (object item in cbo.Items)
                paths.Add(item.ToString());

            filePaths.Clear();
            foreach (string path in paths)
            {
                if (path.Length == 0 || filePaths.Exists(p => p.Path == path) || filePaths.Count == nMaxFilePaths)
                    continue;
                FilePath filePath = new FilePath();
                filePath.Path = path;
                filePaths.Add(filePath);
            }
        }

        /// <summary>
        /// Describes the flash part whose JEDEC IDs match an entry of the list.
        /// </summary>
        public static void Get_FlashInfo(ref string strInfo, List<FlashInfo> flashInfos, byte bManufacturerID, byte bDeviceID1, byte bDeviceID2)
        {
            string strDesc = "UNKNOW";
            string strSize = "UNKNOW";
            FlashInfo info = (flashInfos == null) ? null : flashInfos.Find(f => f.ManufacturerID[0] == bManufacturerID && f.DeviceID[0] == bDeviceID2);
            if (info != null)
            {
                strDesc = info.Description;
                strSize = (info.Size % 1048576 == 0) ? string.Format("{0}M bytes", info.Size / 1048576) : string.Format("{0}K bytes", info.Size / 1024);
            }
            strInfo = string.Format("{0}   Size: {1}   ManufacturerID: {2:X2}   DeviceID: {3:X2}{4:X2}", strDesc, strSize, bManufacturerID, bDeviceID1, bDeviceID2);
        }
    }
}
