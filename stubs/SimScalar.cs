// Stand-in for the monitor scalar on the board's I2C bus (hardware, not to be had here): its
// register file at 8-bit address 0x6E with ISP mode, the SPI flash controller, the 256-byte page
// buffer, the auto-incrementing data port 0x70, the CRC register 0x75 (CRC-8, polynomial 0x07,
// initial 0x00, over start..end) and the ID table behind 0xF4/0xF5, in front of its own SPI
// flash (1 MiB, kept in the simulation folder).
using System;

namespace renraZo.Hardware
{
    public static class SimScalar
    {
        public const byte Address7 = 0x37;
        public const byte IdCode = 0x21;

        static readonly SimSpiFlash flash = new SimSpiFlash("scalar_flash", 0x100000, new byte[] { 0xEF, 0x40, 0x14 });
        static readonly byte[] regs = new byte[0x100];
        static readonly byte[] table = new byte[0x100];
        static readonly byte[] pageBuffer = new byte[0x100];
        static int nBufferCount = 0;
        static int nProgramAddr = 0;
        static int nReadAddr = 0;

        static SimScalar()
        {
            table[0x00] = IdCode;
        }

        static int Address(int reg)
        {
            return regs[reg] << 16 | regs[reg + 1] << 8 | regs[reg + 2];
        }

        /// <summary>
        /// write[0] is the register; the bytes after it go to that register and the following
        /// ones (all to the data port at 0x70). A read returns the register, or data port bytes.
        /// </summary>
        public static bool Transfer(byte[] write, byte[] read)
        {
            byte reg = write[0];
            for (int i = 1; i < write.Length; i++)
                Write(reg == 0x70 ? reg : (byte)(reg + i - 1), write[i]);
            if (read != null)
            {
                for (int i = 0; i < read.Length; i++)
                    read[i] = Read(reg);
            }
            return true;
        }

        static byte Read(byte reg)
        {
            switch (reg)
            {
                case 0x6F:
                    // Programming and CRC run at once, so their busy bits (5, 2) read 0.
                    return (byte)((regs[0x6F] & 0x80) | (nBufferCount == 0 ? 0x10 : 0x00));
                case 0x60:
                    return (byte)(regs[0x60] & 0xFE);
                case 0x70:
                    return flash.Data[nReadAddr++ % flash.Data.Length];
                case 0xF5:
                    return table[regs[0xF4]];
            }
            return regs[reg];
        }

        static void Write(byte reg, byte value)
        {
            switch (reg)
            {
                case 0x70:
                    if (nBufferCount < pageBuffer.Length)
                        pageBuffer[nBufferCount++] = value;
                    return;
                case 0xF5:
                    table[regs[0xF4]] = value;
                    return;
                case 0x66:
                    regs[reg] = value;
                    nProgramAddr = Address(0x64);
                    return;
                case 0xEE:
                    regs[reg] = value;
                    if (value == 0x06)
                        regs[0x6F] = 0;         // MCU reset leaves ISP mode
                    return;
                case 0x6F:
                    regs[0x6F] = (byte)(value & 0x80);
                    if ((value & 0x20) != 0)
                    {
                        flash.Program(nProgramAddr, pageBuffer, 0, nBufferCount);
                        nProgramAddr += 0x100;
                        nBufferCount = 0;
                    }
                    if ((value & 0x04) != 0)
                        regs[0x75] = Crc(Address(0x64), Address(0x72));
                    return;
                case 0x60:
                    regs[reg] = value;
                    if ((value & 0x01) != 0)
                        SpiGo();
                    return;
            }
            regs[reg] = value;
        }

        static void SpiGo()
        {
            switch (regs[0x61])
            {
                case 0x9F:
                    Array.Copy(flash.JedecId, 0, regs, 0x67, 3);
                    break;
                case 0x03:
                    nReadAddr = Address(0x64);
                    break;
                case 0xC7:
                    flash.Erase(0, flash.Data.Length);
                    break;
                case 0x01:
                    flash.WriteStatus(regs[0x64]);
                    break;
            }
        }

        static byte Crc(int start, int end)
        {
            byte crc = 0;
            for (int a = start; a <= end; a++)
            {
                crc ^= flash.Data[a % flash.Data.Length];
                for (int i = 0; i < 8; i++)
                    crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x07 : crc << 1);
            }
            return crc;
        }
    }
}
