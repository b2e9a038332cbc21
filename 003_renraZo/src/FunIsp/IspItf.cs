using renraZo.Util;

namespace renraZo.FunIsp
{
    /// <summary>
    /// One ISP transport (LPC, MMIO or the debug port). Each call is one step of the ISP
    /// sequence; Program_Tx/Read_Rx move data through IspAction.sDataWrite and
    /// IspAction.sDataReadAsFlashSize.
    /// </summary>
    public interface IspItf
    {
        bool Initial();
        bool Initial(ConsoleISPConfig ispConfig);
        bool PortToggle();
        bool EnterIsp();
        bool EndIsp(IspEndTypeEnum ispEndType);
        bool GetFlashInfo();
        bool GetFwInfo(ref string str, int type);
        bool WriteEnable(bool bEnable);
        bool ChipErase();
        bool ReadStatusRegister();
        bool WriteStatusRegister(byte bStatus);
        bool Erase(int eraseUnit, int offset);
        bool Program_Tx(int dataBlockOffset, int offset, int dataLen);
        bool Program_Rx(int offset, int dataLen);
        bool Read_Tx(int offset, int dataLen);
        bool Read_Rx(int offset, int dataLen);
        bool Finialize();
    }
}
