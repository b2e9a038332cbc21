// Stand-in for the native port-I/O and physical-memory driver (a kernel driver, not to be had
// here). Every access goes to the simulated board of SimBoard.cs. The parameter structs keep the
// driver's layout; the data argument is the first byte of the caller's buffer, Count bytes long.
using System;

namespace renraZo.Hardware
{
    public struct Gpd_R1_Paras
    {
        public UInt32 Port;
        public UInt32 Count;
    }

    public struct Gpd_R2_Paras
    {
        public UInt32 IndexPort;
        public UInt32 DataPort;
        public UInt32 Address;
        public UInt32 Count;
    }

    public struct Gpd_R3_Paras
    {
        public UInt32 PagePort;
        public UInt32 IndexPort;
        public UInt32 DataPort;
        public Byte Page;
        public Byte Address;
        public UInt32 Count;
        public Byte Lock;
    }

    public struct Gpd_DBG_Paras
    {
        public UInt32 AddressHPort;
        public UInt32 AddressMPort;
        public UInt32 AddressLPort;
        public UInt32 SpacePort;
        public UInt32 DataPort;
        public Byte Space;
        public UInt32 Address;
        public UInt32 Count;
    }

    public struct Gpd_MMIO_Paras
    {
        public UInt32 LowPart;
        public UInt32 HighPart;
        public UInt32 Count;
    }

    public static class DrvMyPortIO
    {
        static bool bOpen = false;

        public static bool Initiate()
        {
            bOpen = true;
            return true;
        }

        public static void Release()
        {
            bOpen = false;
        }

        public static bool R1_Write(Gpd_R1_Paras para, ref byte data)
        {
            if (!bOpen) return false;
            SimBoard.PortWrite(para.Port, data);
            return true;
        }

        public static bool R2_Read(Gpd_R2_Paras para, ref byte data)
        {
            if (!bOpen) return false;
            data = SimBoard.SioRead(para.IndexPort, (byte)para.Address);
            return true;
        }

        public static bool R2_Write(Gpd_R2_Paras para, ref byte data)
        {
            if (!bOpen) return false;
            SimBoard.SioWrite(para.IndexPort, (byte)para.Address, data);
            return true;
        }

        /// <summary>
        /// Count registers from (Page, Address) on; a port the EC does not decode reads 0xFF.
        /// </summary>
        public static unsafe bool R3_Read(Gpd_R3_Paras para, ref byte data)
        {
            if (!bOpen) return false;
            bool bEc = SimBoard.EcPorts(para.PagePort, para.IndexPort, para.DataPort);
            fixed (byte* p = &data)
            {
                for (int i = 0; i < para.Count; i++)
                    p[i] = bEc ? SimBoard.EcRead(para.Page, (byte)(para.Address + i)) : (byte)0xFF;
            }
            return true;
        }

        public static unsafe bool R3_Write(Gpd_R3_Paras para, ref byte data)
        {
            if (!bOpen) return false;
            if (!SimBoard.EcPorts(para.PagePort, para.IndexPort, para.DataPort))
                return true;
            fixed (byte* p = &data)
            {
                for (int i = 0; i < para.Count; i++)
                    SimBoard.EcWrite(para.Page, (byte)(para.Address + i), p[i]);
            }
            return true;
        }

        public static unsafe bool MMIO_Read(Gpd_MMIO_Paras para, ref byte data)
        {
            if (!bOpen) return false;
            fixed (byte* p = &data)
            {
                for (uint i = 0; i < para.Count; i++)
                    p[i] = SimBoard.MmioRead(para.LowPart + i);
            }
            return true;
        }

        public static unsafe bool MMIO_Write(Gpd_MMIO_Paras para, ref byte data)
        {
            if (!bOpen) return false;
            byte[] buf = new byte[para.Count];
            fixed (byte* p = &data)
            {
                for (int i = 0; i < buf.Length; i++)
                    buf[i] = p[i];
            }
            SimBoard.MmioWrite(para.LowPart, buf);
            return true;
        }

        public static unsafe bool Dbg_Read(Gpd_DBG_Paras para, ref byte data)
        {
            if (!bOpen) return false;
            fixed (byte* p = &data)
            {
                for (uint i = 0; i < para.Count; i++)
                    p[i] = SimBoard.DebugRead(para.Address + i);
            }
            return true;
        }
    }
}
