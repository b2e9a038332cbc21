/*
 * Debug port action codes, each paired with a display text through its EnumDescription attribute.
 */
using System.Diagnostics;
using renraZo.Util;

namespace renraZo.Hardware
{
    public enum DebugPortAction
    {
        [EnumDescription("Keyboard/Mouse")]
        KeyboardMouse = 0,

        [EnumDescription("Keyboard/Mouse, Reset")]
        KeyboardMouseReset,

        [EnumDescription("SPI")]
        Spi,

        [EnumDescription("JTAG")]
        Jtag,

        [EnumDescription("UART")]
        Uart,

        [EnumDescription("UART, Reset")]
        UartReset,

        /// <summary>
        /// The explicit 7 skips value 6, so the codes are not contiguous.
        /// </summary>
        [EnumDescription("SPI Switch")]
        SpiSwitch = 7,

        /// <summary>
        /// 0xFF lies outside the 0–7 range used by the other members.
        /// </summary>
        [EnumDescription("None")]
        None = 0xFF
    }
}
