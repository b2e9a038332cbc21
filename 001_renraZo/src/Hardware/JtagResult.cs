/*
 * Byte-valued JTAG task result codes, with success at 0x00.
 */
namespace renraZo.Hardware
{
    public enum JtagResult : byte
    {
        JtagTask_Success = 0x00,
        JtagTask_TaskFull = 0x01,
        JtagTask_HwBpAck = 0x02
    }
}
