/*
 * Byte-valued JTAG task kinds, numbered consecutively from Jtag_HwReset at 0.
 */
namespace renraZo.Hardware
{
    public enum JtagTask_Type : byte
    {
        Jtag_HwReset = 0,
        Jtag_EnterDebugMode,
        Jtag_ExitDebugMode,
        Jtag_ProcessContinue,
        Jtag_SingleStep,
        Jtag_WritePC,
        Jtag_ReadPC,
        Jtag_InsertInsrt,
        Jtag_IntMemRd,
        Jtag_IntMemWr,
        Jtag_ExtMemRd,
        Jtag_ExtMemWr,
        Jtag_CodeMemRd,
        Jtag_CodeMemWr,
        Jtag_AddHwBp,
        Jtag_CancelHwBp,
        Jtag_HwBpAck,
        /// <summary>
        /// Placed after Jtag_HwBpAck (16), its value 17 equals the count of members before it.
        /// </summary>
        None // To mark the last one
    }
}
