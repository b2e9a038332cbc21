/*
 * Static conversion helpers between bytes, hex text, bit fields and colors, most of them
 * independent one-liners. Hex output comes from BitConverter or a nibble table. The
 * byte-to-integer parsers first render the bytes as hex text with ToHexString and then parse that
 * text, so the bytes are read big-endian. FormatHexString turns free-form hex into uppercase pairs
 * separated by spaces, and AsciiToHex reuses it.
 */
using System;
using System.Text;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Drawing;

namespace renraZo.Util
{
    public static class MideroConverter
    {
        /// <summary>
        /// Characters kept by FormatHexString; any character not listed here is dropped.
        /// </summary>
        private static string HexChar = "0123456789ABCDEFabcdef";
        /// <summary>
        /// Nibble lookup for ToHexString(byte), indexed 0 to 15.
        /// </summary>
        private static string[] HexTable = {"0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "A", "B", "C", "D", "E", "F"};

        public static byte HexToByte(string hex)
        {
            // Any number of hex digits is accepted and the int is truncated to its low byte, so
            // "1FF" gives 0xFF; a "0x" prefix throws FormatException.
            return (byte)int.Parse(hex, System.Globalization.NumberStyles.HexNumber);
        }

        public static string ByteToBinary(byte data)
        {
            // Example: 5 gives "00000101", then a space after the fourth digit, "0000 0101".
            return Convert.ToString(data, 2).PadLeft(8, '0').Insert(4, " ");
        }

        public static int HexToInt(string hex)
        {
            return int.Parse(hex, System.Globalization.NumberStyles.HexNumber);
        }

        public static UInt32 ToUint(byte[] data)
        {
            // Example: {0x01, 0x02} becomes "0102", which is 258; an empty or null array gives ""
            // and throws FormatException, and more than four bytes overflow.
            return UInt32.Parse(ToHexString(data), System.Globalization.NumberStyles.HexNumber);
        }

        public static int ToInt(this byte[] data)
        {
            // Same as ToUint but signed, so "FFFFFFFF" parses to -1 under HexNumber.
            return int.Parse(ToHexString(data), System.Globalization.NumberStyles.HexNumber);
        }

        public static String ToHexString(byte data)
        {
            // High nibble from data/16 and low nibble from data%16, so 0xAB gives "A" then "B".
            return HexTable[data/0x10] + HexTable[data%0x10];
        }


        public static String ToAsciiString(this byte[] data)
        {
            if (data == null) return "";
            // Decodes with Encoding.Default rather than ASCIIEncoding, so bytes above 0x7F decode
            // according to that default.
            return System.Text.Encoding.Default.GetString(data);
        }

        public static String ToHexString(this byte[] data)
        {
            if (data == null) return "";
            // BitConverter separates bytes with '-'; removing it gives e.g. "0A1B".
            return BitConverter.ToString(data).Replace("-", "");
        }

        public static String ToHexString(byte[] data, int offset, int size)
        {
            if (data == null) return "";

            return BitConverter.ToString(data, offset, size).Replace("-", "");
        }

        public static String ToHexString(byte[] data, int offset)
        {
            if (data == null) return "";

            // Converts from offset through the end of the array.
            return BitConverter.ToString(data, offset).Replace("-", "");
        }

        public static String ToHexStringWithSpace(this byte[] data, int offset, int size)
        {
            // There is no null check here, so BitConverter throws on null; {0x0A, 0x1B} gives "0A
            // 1B".
            return BitConverter.ToString(data, offset, size).Replace("-", " ");
        }

        public static String ToHexStringWithSpace(byte[] data, int offset)
        {
            return BitConverter.ToString(data, offset).Replace("-", " ");
        }

        // 16진수 Verify String
	    public static string FormatHexString(string strData)
	    {
            int len		    = strData.Length;
		    string retVal   = "";
		    
		    for (int i = 0; i < len; ++i)
		    {
                if (HexChar.IndexOf(strData.Substring(i, 1)) != -1)
                {
                    // A space goes in whenever the length modulo 3 is 2, keeping pairs apart:
                    // "1a2-b3" keeps 1, a, 2, b, 3 and builds "1a 2b 3".
                    if (retVal.Length % 3 == 2)
                        retVal += " ";

			        retVal += strData.Substring(i, 1);
                }
		    }
		
		    // A lone trailing digit gets '0' after it, so "1a 2b 3" becomes "1A 2B 30" once
		    // uppercased; empty input stays empty.
		    if (retVal.Length % 3 == 1) retVal += "0";

		    return retVal.ToUpper();
	    }

	    public static string FormatHexString(string strData, int nMaxLen)
	    {		
		    string retVal	= FormatHexString(strData);
            // Each byte takes three characters except the last: nMaxLen 2 allows 5, e.g. "1A 2B".
            int nChars = (nMaxLen * 3) - 1;
            if (retVal.Length <= nChars)
            {
                return retVal;
            }
            else
            {
                return retVal.Substring(0, nChars);
            }
	    }
	
	    public static string AsciiToHex(string strData)
	    {	
            // SoapHexBinary gives hex without separators, and FormatHexString splits it into
            // pairs: "AB" gives "41 42".
            return FormatHexString(new SoapHexBinary(System.Text.Encoding.Default.GetBytes(strData)).ToString());
	    }
	
	    public static string HexToAscii(string strData)
	    {
		    // Spaces are stripped first, so the output of AsciiToHex can be parsed back.
		    return System.Text.Encoding.Default.GetString(SoapHexBinary.Parse(strData.Replace(" ", "")).Value);
	    }

        public static byte[] HexToByteArray(this string strData)
        {
            return SoapHexBinary.Parse(strData.Replace(" ", "")).Value;
        }

        public static byte[] StringToByteArray(string strData)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            // Characters outside ASCII encode as '?' (0x3F).
            return encoding.GetBytes(strData);
        }
	
	    public static Color GetColor(this string strData)
	    {
            string[] temp = strData.Split(',');

            // A single token is a color name; otherwise the first three comma-separated integers
            // are red, green and blue, e.g. "255,128,0", and extra tokens are ignored.
            if (temp.Length == 1)
			    return Color.FromName(strData);
		    else
                return Color.FromArgb(Convert.ToInt32(temp[0]), Convert.ToInt32(temp[1]), Convert.ToInt32(temp[2]));
	    }

	    public static byte MaskBit_Byte(int nBit)
	    {
		    // Example: nBit 3 gives 0x08, while nBit 8 or more truncates to 0.
		    return (byte)(0x01 << nBit);
	    }
	
	    public static byte InvMaskBit_Byte(int nBit)
	    {
		    // Example: nBit 3 gives 0xF7.
		    return (byte)~(0x01 << nBit);
	    }

        public static UInt32 MaskBit(int nBit)
        {
            // C# masks int shift counts to five bits, so nBit 32 gives 1, and nBit 31 gives
            // 0x80000000.
            return (UInt32)(0x00000001 << nBit);
        }

        public static UInt16 GetMskValue_Word_Word(UInt16 usData, int nStart, int nEnd)
        {
            // Extracts bits nEnd through nStart inclusive, with nStart the higher bit. The left
            // shift and UInt16 cast drop the bits above nStart, and the right shift moves bit nEnd
            // to bit 0. Example: 0xABCD with 11 and 8 becomes 0xBCD0, then shifts right by 12 to
            // give 0xB.
            return (UInt16)((UInt16)(usData << (15 - nStart)) >> (15 - nStart + nEnd));
        }

        public static byte GetMskValue_Word_Byte(UInt16 usData, int nStart, int nEnd)
        {
            // Same extraction, but a field wider than eight bits loses its high bits in the byte
            // cast.
            return (byte)((UInt16)(usData << (15 - nStart)) >> (15 - nStart + nEnd));
        }

        public static double ParseData(UInt16 usData, int nSign, int nInteger, int nFractional) // SENSOR EEPROM 2 Bytes Signed Parameter
        {
            bool bNegative = false;
            double dData = 0;

            if (usData >> (16 - nSign) != 0) bNegative = true;

            // The left shift drops the sign bits and the right shift drops the fraction, leaving
            // the integer field between them.
            dData = (UInt16)(usData << nSign) >> (nSign + nFractional);

            // When a sign bit is set, the magnitude starts as 2^(nInteger-1) minus the integer
            // field, and the total is negated at the end.
            if (bNegative) dData = (0x01 << (nInteger - 1)) - dData;

            for (int i = 1; i <= nFractional; i++)
            {
                // Fraction bit nFractional-i weighs 0.5^i. Example: nSign 1, nInteger 7,
                // nFractional 8 and usData 0x0180 give integer 1, bit 7 adds 0.5, and the result
                // is 1.5.
                if ((usData & (0x01 << (nFractional - i))) != 0)
                {
                    dData = dData + Math.Pow(0.5, i);
                }
            }

            if (bNegative) dData = 0 - dData;

            return dData;
        }

        public static void SetByte_HML(UInt32 value, ref byte H, ref byte M, ref byte L)
        {
            // Example: 0x123456 gives H 0x12, M 0x34 and L 0x56; bits above 23 are dropped.
            H = (byte)(value >> 16);
            M = (byte)((value & 0x00ffff) >> 8);
            L = (byte)(value & 0xff);
        }

        public static void SetByte_HML(int value, ref byte H, ref byte M, ref byte L)
        {
            H = (byte)(value >> 16);
            M = (byte)((value & 0x00ffff) >> 8);
            L = (byte)(value & 0xff);
        }

        public static void SetByte_HL(int value, ref byte H, ref byte L)
        {
            // Example: 0x1234 gives H 0x12 and L 0x34; bits above 15 are dropped.
            H = (byte)(value >> 8);
            L = (byte)(value & 0xff);
        }
    }
}
