// Stand-in for an SPI NOR flash chip on the simulated board (hardware, not to be had here).
// Erased bytes read 0xFF, programming ANDs bytes into one 256-byte page, erase works on aligned
// 4K/64K units, and any block-protect bit (status bits 2-4) locks the whole array. Content and
// status register are kept in <name>.bin / <name>.sts in the simulation folder, so that a later
// run sees what an earlier one wrote.
using System;
using System.IO;

namespace renraZo.Hardware
{
    public class SimSpiFlash
    {
        readonly string path;
        public readonly byte[] Data;
        public readonly byte[] JedecId;
        public byte Status;

        public SimSpiFlash(string name, int size, byte[] jedecId)
        {
            path = Path.Combine(SimBoard.SimDir, name);
            Data = new byte[size];
            JedecId = jedecId;
            for (int i = 0; i < size; i++)
                Data[i] = 0xFF;
            if (File.Exists(path + ".bin"))
            {
                byte[] saved = File.ReadAllBytes(path + ".bin");
                Array.Copy(saved, Data, Math.Min(saved.Length, size));
            }
            if (File.Exists(path + ".sts"))
                Status = File.ReadAllBytes(path + ".sts")[0];
        }

        bool Protected
        {
            get { return (Status & 0x1C) != 0; }
        }

        public void Read(int addr, byte[] dest, int destOffset, int count)
        {
            for (int i = 0; i < count; i++)
                dest[destOffset + i] = Data[(addr + i) % Data.Length];
        }

        public void Program(int addr, byte[] src, int srcOffset, int count)
        {
            if (Protected)
                return;
            int page = (addr % Data.Length) & ~0xFF;
            for (int i = 0; i < count; i++)
                Data[page + ((addr + i) & 0xFF)] &= src[srcOffset + i];
            Save(page, 0x100);
        }

        public void Erase(int addr, int unit)
        {
            if (Protected)
                return;
            int start = (addr % Data.Length) / unit * unit;
            for (int i = 0; i < unit; i++)
                Data[start + i] = 0xFF;
            Save(start, unit);
        }

        /// <summary>
        /// WIP and WEL (bits 0-1) are never left set: every command completes at once.
        /// </summary>
        public void WriteStatus(byte value)
        {
            Status = (byte)(value & 0xFC);
            Directory.CreateDirectory(SimBoard.SimDir);
            File.WriteAllBytes(path + ".sts", new byte[] { Status });
        }

        void Save(int start, int count)
        {
            Directory.CreateDirectory(SimBoard.SimDir);
            using (FileStream fs = new FileStream(path + ".bin", FileMode.OpenOrCreate, FileAccess.Write))
            {
                if (fs.Length != Data.Length)
                {
                    start = 0;
                    count = Data.Length;
                }
                fs.Seek(start, SeekOrigin.Begin);
                fs.Write(Data, start, count);
            }
        }
    }
}
