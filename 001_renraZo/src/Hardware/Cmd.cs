/*
 * Command codes stored as single bytes, one for GPIO and one for I2C.
 */
namespace renraZo.Hardware
{
    public enum Cmd : byte
    {
        Gpio = 0x10,
        I2C = 0x20
    }
}
