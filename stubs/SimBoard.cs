// Stand-in for the board behind the port-I/O driver (hardware, not to be had here): the Super-I/O
// configuration registers at 0x2E/0x2F, the EC register pages behind the page/index/data ports,
// the EC's ISP firmware (LPC mailbox and MMIO message channel), the SPI flash it programs, and
// the EC's SMBus bridge to the I2C bus with the monitor scalar and the DP701.
// Settings (environment variables):
//   RENRAZO_SIM_CHIP    NCT6683 (default), NCT6681, NCT6687 or NCT6692 (the MMIO chip)
//   RENRAZO_SIM_FROZEN  1 sets the EC's frozen flag (page 8, 0x30 bit 0)
//   RENRAZO_SIM_DIR     folder of the flash files (default: sim/ beside the exe)
// The version registers are read from the firmware image in the flash, at the offsets the
// program's own file readers use: user-mode header 0x7300, ISP header 0xFF4, OEM text 0x7118
// (LPC); OEM text 0x4A0 followed by release date yy mm dd, major and minor (MMIO).
using System;
using System.IO;

namespace renraZo.Hardware
{
    public static class SimBoard
    {
        public static readonly string SimDir = Environment.GetEnvironmentVariable("RENRAZO_SIM_DIR")
            ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sim");
        public static readonly string Chip = Environment.GetEnvironmentVariable("RENRAZO_SIM_CHIP") ?? "NCT6683";
        static readonly bool bMmio = Chip == "NCT6692";
        static readonly bool b6681 = Chip == "NCT6681";
        static readonly bool b6683 = Chip == "NCT6683";

        public static readonly SimSpiFlash Flash = bMmio
            ? new SimSpiFlash(Chip + "_flash", 0x80000, new byte[] { 0xEF, 0x40, 0x13 })
            : new SimSpiFlash(Chip + "_flash", 0x40000, new byte[] { 0xEF, 0x40, 0x12 });

        static readonly byte[] RomVersion = { 0x01, 0x00, 0x00, 0x03 };
        const uint MsgChannelAdr = 0xFED00000;
        const uint RptChannelAdr = 0xFED00100;

        #region Super-I/O configuration
        const uint SioPort = 0x2E;
        static int nKeyCount = 0;
        static byte bSioIndex = 0;
        static readonly byte[] sioGlobal = new byte[0x30];
        static readonly byte[][] sioLdn = new byte[0x10][];

        static SimBoard()
        {
            ushort id = b6681 ? (ushort)0xC681 : b6683 ? (ushort)0xC683 : bMmio ? (ushort)0xD692 : (ushort)0xD592;
            sioGlobal[0x20] = (byte)(id >> 8);
            sioGlobal[0x21] = (byte)id;
            // CR2F bit 1 clear marks a MAF part (NCT6687).
            sioGlobal[0x2F] = (byte)(Chip == "NCT6687" ? 0x00 : 0x02);
            for (int i = 0; i < sioLdn.Length; i++)
                sioLdn[i] = new byte[0x100];
            byte[] ldnB = sioLdn[0x0B];
            ldnB[0x30] = 0x01;
            ldnB[0x60] = 0x0A;
            ldnB[0x61] = 0x20;
            ldnB[0x62] = 0x0A;
            ldnB[0x63] = 0x10;
            byte[] ldnF = sioLdn[0x0F];
            for (int i = 0; i < 4; i++)
            {
                ldnF[0xF4 + i] = (byte)(MsgChannelAdr >> (8 * i));
                ldnF[0xE4 + i] = (byte)(RptChannelAdr >> (8 * i));
            }
            for (int i = 0; i < ec.Length; i++)
                ec[i] = new byte[0x100];
            ec[8][0x30] = (byte)(Environment.GetEnvironmentVariable("RENRAZO_SIM_FROZEN") == "1" ? 0x01 : 0x00);
        }

        public static void PortWrite(uint port, byte value)
        {
            if (port != SioPort)
                return;
            if (value == 0x87)
                nKeyCount++;
            else if (value == 0xAA)
                nKeyCount = 0;
        }

        static byte[] SioReg(byte index)
        {
            return index < 0x30 ? sioGlobal : sioLdn[sioGlobal[0x07] & 0x0F];
        }

        public static byte SioRead(uint indexPort, byte index)
        {
            if (indexPort != SioPort || nKeyCount < 2)
                return 0xFF;
            return SioReg(index)[index];
        }

        public static void SioWrite(uint indexPort, byte index, byte value)
        {
            if (indexPort != SioPort || nKeyCount < 2 || index == 0x20 || index == 0x21)
                return;
            SioReg(index)[index] = value;
        }
        #endregion

        #region EC register pages and the LPC ISP mailbox
        static readonly byte[][] ec = new byte[0x100][];
        const byte BridgePage = 0x09;
        static bool bIspActive = false;
        static int nMagicCount = 0;

        /// <summary>
        /// The EC answers on its page/index/data ports at the CR60/CR61 base and at base + 4.
        /// </summary>
        public static bool EcPorts(uint pagePort, uint indexPort, uint dataPort)
        {
            uint nBase = (uint)(sioLdn[0x0B][0x60] << 8 | sioLdn[0x0B][0x61]);
            if (pagePort == nBase + 4)
                nBase += 4;
            return pagePort == nBase && indexPort == nBase + 1 && dataPort == nBase + 2;
        }

        public static byte EcRead(byte page, byte addr)
        {
            if (!b6681 && !bMmio && page == 6 && addr < 0x20)
                return VersionByte(addr);
            if (b6681 && page == 3 && addr < 0x10)
                return VersionByte6681(addr);
            if (b6681 && page == 0x0A && addr < 8)
                return Flash.Data[0x7118 + addr];
            if (page == 3 && addr == 0xFD)
                return (byte)(bIspActive ? 0x03 : 0x01);
            if (page == 3 && addr == 0xFE)
                return 0;
            return ec[page][addr];
        }

        public static void EcWrite(byte page, byte addr, byte value)
        {
            if (page == 3 && addr == 0xFE)
            {
                if (++nMagicCount >= 8)
                {
                    bIspActive = true;
                    ec[3][0xEC] = ec[3][0xF4] = 0x08;
                }
            }
            else if (page == 3 && addr == 0xFC)
            {
                // ISP config: end of ISP or MCU reset, the firmware runs again.
                bIspActive = false;
                nMagicCount = 0;
                ec[3][0xEC] = ec[3][0xF4] = 0x00;
            }
            else if (page == 0 && addr == 0x2C && (value & 0x01) != 0)
            {
                // Scaler firmware version request: the EC fetches it and clears the request bit.
                Array.Copy(SimDp701.Version, 0, ec[8], 0x40, 4);
                ec[0][0x2C] = (byte)(value & 0xFE);
            }
            else if (page == BridgePage && addr == 0x10)
            {
                ec[page][addr] = value;
                if ((value & 0x80) != 0)
                    BridgeTransfer(value);
            }
            else if (page == 3 && (addr == 0xEC || addr == 0xF4))
            {
                ec[3][addr] = value;
                if ((value & 0x01) != 0 && bIspActive)
                {
                    RunTask(addr, addr == 0xEC ? 0 : 1);
                    ec[3][addr] = 0x0A;
                }
            }
            else
            {
                ec[page][addr] = value;
            }
        }

        /// <summary>
        /// Runs the SPI instruction of one mailbox; its data window is page 0x13/0x14 (0x0B/0x0C on
        /// the NCT6681).
        /// </summary>
        static void RunTask(byte nBase, int nTask)
        {
            byte[] mb = ec[3];
            byte[] window = ec[(b6681 ? 0x0B : 0x13) + nTask];
            int nCount = mb[nBase + 2] << 8 | mb[nBase + 3];
            int nAddr = mb[nBase + 5] << 16 | mb[nBase + 6] << 8 | mb[nBase + 7];
            // The NCT6683 firmware sends write enable only while the write-instruction register
            // holds 0x06; without it the flash ignores write-type instructions.
            bool bWrite = !b6683 || ec[6][0x47] == 0x06;
            SpiCommand(mb[nBase + 4], nAddr, window, 0, Math.Min(nCount, 0x100), bWrite);
        }

        static void SpiCommand(byte instr, int nAddr, byte[] buf, int nOffset, int nCount, bool bWrite)
        {
            switch (instr)
            {
                case 0x9F: Array.Copy(Flash.JedecId, 0, buf, nOffset, 3); break;
                case 0x05: buf[nOffset] = Flash.Status; break;
                case 0x03: Flash.Read(nAddr, buf, nOffset, nCount); break;
                case 0x01: if (bWrite) Flash.WriteStatus(buf[nOffset]); break;
                case 0x02: if (bWrite) Flash.Program(nAddr, buf, nOffset, nCount); break;
                case 0x20: if (bWrite) Flash.Erase(nAddr, 0x1000); break;
                case 0xD8: if (bWrite) Flash.Erase(nAddr, 0x10000); break;
            }
        }

        /// <summary>
        /// Page 6 version block of the NCT6683/6687: user-mode header, ROM version, ISP header and
        /// the OEM text of the firmware in flash.
        /// </summary>
        static byte VersionByte(byte addr)
        {
            byte[] f = Flash.Data;
            if (addr < 10) return f[0x7300 + addr];
            if (addr == 10) return f[0x730C];
            if (addr >= 12 && addr < 16) return RomVersion[addr - 12];
            if (addr >= 18 && addr < 24) return f[0xFF4 + addr - 18];
            if (addr >= 24) return f[0x7118 + addr - 24];
            return 0;
        }

        static byte VersionByte6681(byte addr)
        {
            byte[] f = Flash.Data;
            if (addr < 10) return f[0x7300 + addr];
            if (addr < 12) return f[0xFF8 + addr - 10];
            if (addr == 12) return f[0x730C];
            return 0;
        }
        #endregion

        #region MMIO message channel (NCT6692)
        static readonly byte[] msg = new byte[0x100];

        public static byte MmioRead(uint address)
        {
            if (address - MsgChannelAdr < 0x100)
                return msg[address - MsgChannelAdr];
            if (address - RptChannelAdr < 0x100)
                return ReportByte(address - RptChannelAdr);
            return 0xFF;
        }

        /// <summary>
        /// The host writes 4 bytes at a time, rewriting its neighbours; STS (0x04) is the
        /// firmware's own and a request runs once AP_STS (0x05) or the SHM control (0xEF) is set.
        /// </summary>
        public static void MmioWrite(uint address, byte[] data)
        {
            for (uint i = 0; i < data.Length; i++)
            {
                uint off = address + i - MsgChannelAdr;
                if (off < 0x100 && off != 0x04)
                    msg[off] = data[i];
            }
            if (msg[0xEF] == 0x40)
            {
                if (msg[0xEC] == 0x02 && msg[0x00] == 0x04)
                    msg[0x04] = 0x20;
                msg[0xEF] = 0;
            }
            byte ap = msg[0x05];
            if (ap == 0)
                return;
            msg[0x05] = 0;
            if (ap == 0x02 && BitConverter.ToUInt32(msg, 0x08) == 0x370B4F34)
                msg[0x04] = 0x20;
            else if (ap == 0x01 && msg[0x04] != 0)
            {
                if (msg[0x06] == 0xFA)
                {
                    msg[0x04] = 0;
                    return;
                }
                int nLen = Math.Min(msg[0x02] | msg[0x03] << 8, 0x100 - 0x0C);
                SpiCommand(msg[0x06], (int)BitConverter.ToUInt32(msg, 0x08), msg, 0x0C, nLen, true);
                msg[0x04] = 0x22;
            }
        }

        /// <summary>
        /// Report channel: firmware-exists flag at 0xC8 and, from 0xE8, OEM text, release date
        /// and version of the firmware in flash.
        /// </summary>
        static byte ReportByte(uint off)
        {
            byte[] f = Flash.Data;
            if (off == 0xC8)
                return (byte)(f[0x4A0] == 0xFF ? 0x00 : 0x03);
            if (off >= 0xE8 && off < 0xF6)
                return f[0x4A0 + off - 0xE8];
            return 0;
        }
        #endregion

        #region I2C bus
        /// <summary>
        /// One transfer on the board's I2C bus: the write bytes, then (repeated start) as many
        /// bytes as read holds. False when no device acknowledges the address.
        /// </summary>
        public static bool I2cTransfer(byte bAddr7, byte[] write, byte[] read)
        {
            if (bAddr7 == SimScalar.Address7)
                return SimScalar.Transfer(write, read);
            return SimDp701.Transfer(bAddr7, write, read);
        }

        /// <summary>
        /// The EC's SMBus master bridge on page 0x09: a write to CFG (0x10) with bit 7 runs one
        /// transfer from TRAN_BUF (0x14: address, command, data or the read address) and sets
        /// LST_ERR (0x11) to 1 (OK) or 4 (no acknowledge); read data lands at 0x17. CFG bit 4 sends
        /// two commands, bit 5 reads four bytes per count.
        /// </summary>
        static void BridgeTransfer(byte cfg)
        {
            byte[] r = ec[BridgePage];
            bool bAck;
            if ((cfg & 0x01) != 0)
            {
                int nLen = 2 + r[0x12];
                bAck = true;
                for (int n = 0; n < ((cfg & 0x10) != 0 ? 2 : 1); n++)
                {
                    byte[] write = new byte[nLen - 1];
                    Array.Copy(r, 0x14 + n * nLen + 1, write, 0, write.Length);
                    bAck &= I2cTransfer((byte)(r[0x14 + n * nLen] >> 1), write, null);
                }
            }
            else
            {
                byte[] read = new byte[r[0x13] * ((cfg & 0x20) != 0 ? 4 : 1)];
                bAck = I2cTransfer((byte)(r[0x14] >> 1), new byte[] { r[0x15] }, read);
                Array.Copy(read, 0, r, 0x17, read.Length);
            }
            r[0x11] = (byte)(bAck ? 0x01 : 0x04);
        }
        #endregion

        /// <summary>
        /// The debug port reads the EC's code space, which the EC runs from the flash.
        /// </summary>
        public static byte DebugRead(uint address)
        {
            return Flash.Data[address % Flash.Data.Length];
        }
    }
}
