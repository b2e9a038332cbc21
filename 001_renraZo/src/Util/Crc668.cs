namespace renraZo.Util
{
    /// <summary>
    /// 32-bit image CRC: the standard CRC-32 (reflected polynomial 0xEDB88320, initial and final
    /// value 0xFFFFFFFF).
    /// </summary>
    public static class Crc668
    {
        public static uint getCRC(byte[] buf, int offset, int length)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = offset; i < offset + length; i++)
            {
                crc ^= buf[i];
                for (int k = 0; k < 8; k++)
                    crc = ((crc & 1) != 0) ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }
}
