/*
 * Value structs holding an erase request (address, count, 4K flag) and a read/write address and
 * length.
 */
using System.Xml.Serialization;
using renraZo.FunDpRefresher;

namespace renraZo.FunDpRefresher
{
    public struct DpErase
    {
        public uint u32Addr;
        public uint nCount;
        public bool bIs4K;
    }

    public struct DpReadWrite
    {
        public uint uiAddr;
        public uint uiLen;
    }
}
