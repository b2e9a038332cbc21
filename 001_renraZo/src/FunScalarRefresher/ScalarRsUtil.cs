using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace renraZo.FunScalarRefresher
{
    /// <summary>
    /// One 64K bank of the scalar's flash and its CRC.
    /// </summary>
    public class ProgData
    {
        public byte[] Data;
        public byte bCrcValue;
    }

    /// <summary>
    /// Version block of a scalar image.
    /// </summary>
    public class ScalarVer
    {
        public string strDate = "";
    }

    /// <summary>
    /// Bank data of the scalar image being programmed or read. A .bin is split into 64K banks,
    /// the last one padded with 0xFF; each bank carries its CRC-8 (polynomial 0x07, initial 0x00),
    /// the one the scalar computes in register 0x75. The image's date sits in bank 0 at 0xFFF0 as
    /// eight ASCII digits yyyyMMdd.
    /// </summary>
    public static class ScalarRsUtil
    {
        public const int BankSize = 0x10000;
        public const int VersionDateOffset = 0xFFF0;

        public static string strErr = "";
        public static byte bManufacturerID;
        public static byte bDeviceID1;
        public static byte bDeviceID2;
        public static List<ProgData> progDataList = new List<ProgData>();
        public static ScalarVer fileVer = new ScalarVer();

        public static bool LoadFile(string strFileName)
        {
            try
            {
                byte[] data = File.ReadAllBytes(strFileName);
                if (data.Length == 0 || data.Length > 255 * BankSize)
                {
                    strErr = string.Format("File size is invalid. ({0} bytes)", data.Length);
                    return false;
                }
                PrepareData((data.Length - 1) / BankSize);
                foreach (ProgData p in progDataList)
                {
                    for (int i = 0; i < BankSize; i++)
                        p.Data[i] = 0xFF;
                }
                for (int n = 0; n < progDataList.Count; n++)
                {
                    ProgData p = progDataList[n];
                    Array.Copy(data, n * BankSize, p.Data, 0, Math.Min(BankSize, data.Length - n * BankSize));
                }
                UpdateVersion();
                return true;
            }
            catch (Exception ex)
            {
                strErr = string.Format("Load file failed. {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Empty banks 0..nBankEnd for data read from the scalar.
        /// </summary>
        public static void PrepareData(int nBankEnd)
        {
            progDataList = new List<ProgData>();
            for (int n = 0; n <= nBankEnd; n++)
            {
                ProgData p = new ProgData();
                p.Data = new byte[BankSize];
                progDataList.Add(p);
            }
        }

        /// <summary>
        /// Takes the version from bank 0 and shows it with the bank table, each bank with its CRC.
        /// </summary>
        public static void UpdateVersion()
        {
            fileVer = new ScalarVer();
            foreach (ProgData p in progDataList)
                p.bCrcValue = GetCrc(p.Data);
            if (progDataList.Count > 0)
                fileVer.strDate = Encoding.ASCII.GetString(progDataList[0].Data, VersionDateOffset, 8);
            ProgramFileUC.InvokeReload();
            ScalarVerInfoUC.InvokeUpdate();
        }

        public static byte GetCrc(byte[] data)
        {
            byte crc = 0;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x07 : crc << 1);
            }
            return crc;
        }
    }
}
