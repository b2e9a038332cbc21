// Stand-in for the DP701 display-port scaler on the board's I2C bus (hardware, not to be had
// here), at the 8-bit addresses 0x14 (control registers), 0x1A (firmware version) and 0x1E (flash
// window). The control registers hold the SPI engine (0x90 opcode and arguments, 0x92 count,
// 0x93 run, 0x91 result), the flash window's bank/page (0x8F/0x8E), the mapping key (0xDA) and
// the EDID engine (0xF3 port, 0xC0-0xC6, 0x9D done). Its SPI flash (2 MiB) and its three EDID
// memories (DP, HDMI/DVI, VGA) are kept in the simulation folder. The version it reports is the
// first four bytes of the firmware header at flash 0.
using System;
using System.Collections.Generic;
using System.IO;

namespace renraZo.Hardware
{
    public static class SimDp701
    {
        public const byte Control7 = 0x0A;
        public const byte Version7 = 0x0D;
        public const byte Window7 = 0x0F;

        static readonly byte[] MappingKey = { 0xAA, 0x55, 0x50, 0x41, 0x52, 0x44 };
        static readonly SimSpiFlash flash = new SimSpiFlash("dp701_flash", 0x200000, new byte[] { 0xEF, 0x40, 0x15 });
        static readonly byte[][] edid = { LoadEdid(0), LoadEdid(1), LoadEdid(2) };
        static readonly byte[] regs = new byte[0x100];
        static readonly List<byte> spiBytes = new List<byte>();
        static readonly List<byte> keyBytes = new List<byte>();
        static bool bMapped = false;

        static string EdidPath(int nPort)
        {
            return Path.Combine(SimBoard.SimDir, string.Format("dp701_edid{0}.bin", nPort));
        }

        static byte[] LoadEdid(int nPort)
        {
            return File.Exists(EdidPath(nPort)) ? File.ReadAllBytes(EdidPath(nPort)) : new byte[0x100];
        }

        /// <summary>
        /// The firmware version the scaler reports.
        /// </summary>
        public static byte[] Version
        {
            get { return new byte[] { flash.Data[0], flash.Data[1], flash.Data[2], flash.Data[3] }; }
        }

        public static bool Transfer(byte bAddr7, byte[] write, byte[] read)
        {
            byte cmd = write[0];
            switch (bAddr7)
            {
                case Control7:
                    for (int i = 1; i < write.Length; i++)
                        Write((byte)(cmd + i - 1), write[i]);
                    if (read != null)
                    {
                        for (int i = 0; i < read.Length; i++)
                            read[i] = regs[cmd];
                    }
                    return true;
                case Version7:
                    if (read != null)
                        Array.Copy(Version, 0, read, 0, Math.Min(4, read.Length));
                    return true;
                case Window7:
                    int nBase = regs[0x8F] << 16 | regs[0x8E] << 8 | cmd;
                    if (bMapped && write.Length > 1)
                        flash.Program(nBase, write, 1, write.Length - 1);
                    if (read != null)
                    {
                        for (int i = 0; i < read.Length; i++)
                            read[i] = bMapped ? flash.Data[(nBase + i) % flash.Data.Length] : (byte)0xFF;
                    }
                    return true;
            }
            return false;
        }

        static void Write(byte reg, byte value)
        {
            switch (reg)
            {
                case 0x90:
                    spiBytes.Add(value);
                    return;
                case 0x93:
                    RunSpi();
                    return;
                case 0x9D:
                    regs[reg] &= (byte)~value;      // write 1 to clear
                    return;
                case 0xDA:
                    keyBytes.Add(value);
                    if (keyBytes.Count > MappingKey.Length)
                        keyBytes.RemoveAt(0);
                    bMapped = value != 0 && keyBytes.Count == MappingKey.Length;
                    for (int i = 0; bMapped && i < MappingKey.Length; i++)
                        bMapped = keyBytes[i] == MappingKey[i];
                    return;
                case 0xC5:
                    if ((value & 0x01) != 0)
                        RunEdid();
                    return;
            }
            regs[reg] = value;
        }

        /// <summary>
        /// Runs the opcode and arguments written to 0x90 since the last run; every command
        /// completes at once, so 0x93 bit 0 and the status WIP bit read 0.
        /// </summary>
        static void RunSpi()
        {
            if (spiBytes.Count == 0)
                return;
            byte[] a = spiBytes.ToArray();
            spiBytes.Clear();
            int nAddr = (a.Length >= 4) ? a[1] << 16 | a[2] << 8 | a[3] : 0;
            switch (a[0])
            {
                case 0x05: regs[0x91] = flash.Status; break;
                case 0x01: if (a.Length > 1) flash.WriteStatus(a[1]); break;
                case 0x20: flash.Erase(nAddr, 0x1000); break;
                case 0xD8: flash.Erase(nAddr, 0x10000); break;
                case 0x60: flash.Erase(0, flash.Data.Length); break;
            }
        }

        /// <summary>
        /// One EDID byte of the port selected by 0xF3 bits 1..0: C0=A0 writes C2 at C1, C0=A1
        /// reads C1 into C3.
        /// </summary>
        static void RunEdid()
        {
            int nPort = Math.Min(regs[0xF3] & 0x03, 2);
            if (regs[0xC0] == 0xA0)
            {
                edid[nPort][regs[0xC1]] = regs[0xC2];
                Directory.CreateDirectory(SimBoard.SimDir);
                File.WriteAllBytes(EdidPath(nPort), edid[nPort]);
            }
            else if (regs[0xC0] == 0xA1)
            {
                regs[0xC3] = edid[nPort][regs[0xC1]];
            }
            regs[0x9D] |= 0x02;
            regs[0xC6] = 0x00;
        }
    }
}
