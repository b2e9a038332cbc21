// Stand-in for the USB debug-port adapter and the board behind it (hardware, not to be had
// here). It programs its own two SPI flashes (0 and 1, kept in the simulation folder like the
// board's), switches the target's debug port, and drives two GPIO lines: a low pulse on pin 0
// toggles AC power, a low pulse on pin 1 (PSIN) powers on a board that has AC. GPI bit 0 reads
// the power state.
using System.Threading;
using renraZo.FunIsp;
using renraZo.Util;

namespace renraZo.Hardware
{
    public class DeviceDbg : IspItf
    {
        public static System.Guid usbGuid = new System.Guid("5E1F8A0C-3B2D-4C6E-9A7B-1D2C3E4F5A6B");
        public static byte DbgPortCmd_6683_Spi = (byte)DebugPortAction.Spi;
        public static byte DbgPortCmd_6683_UartReset = (byte)DebugPortAction.UartReset;

        static readonly SimSpiFlash[] flashes =
        {
            new SimSpiFlash("dbg_flash0", 0x40000, new byte[] { 0xEF, 0x40, 0x12 }),
            new SimSpiFlash("dbg_flash1", 0x40000, new byte[] { 0xEF, 0x40, 0x12 })
        };
        static int nFlashSel = 0;
        static bool bAcPower = false;
        static bool bPowerOn = false;
        static DebugPortAction portMode = DebugPortAction.None;

        public DebugPortAction action = DebugPortAction.None;
        public DbgPort_ChipSelect chipSelect = DbgPort_ChipSelect.NCT6681;
        public GpioOp gpioOp = new GpioOp();

        static SimSpiFlash Flash
        {
            get { return flashes[nFlashSel]; }
        }

        public static void FlashSelect(int nFlash)
        {
            nFlashSel = nFlash & 1;
        }

        public bool FindDevice(bool bOpen)
        {
            return true;
        }

        public bool DoAction()
        {
            portMode = action;
            return true;
        }

        public bool ExecuteDebugPortCmd(byte bCmd)
        {
            if (!bPowerOn)
                return false;
            portMode = (DebugPortAction)bCmd;
            return true;
        }

        public bool Gpio_LowPulse(int nPin, int nMs)
        {
            Thread.Sleep(nMs);
            if (nPin == 0)
            {
                bAcPower = !bAcPower;
                bPowerOn = bAcPower;
            }
            else if (nPin == 1)
            {
                bPowerOn = bAcPower;
            }
            else
            {
                return false;
            }
            return true;
        }

        public bool Gpio_GetData(int nPort)
        {
            gpioOp.bGpiData = (byte)(bPowerOn ? 0x01 : 0x00);
            return true;
        }

        #region IspItf over the selected flash
        public bool Initial() { return true; }
        public bool Initial(ConsoleISPConfig ispConfig) { return true; }
        public bool PortToggle() { return true; }
        public bool EnterIsp() { return true; }
        public bool EndIsp(IspEndTypeEnum ispEndType) { return true; }
        public bool Finialize() { return true; }
        public bool WriteEnable(bool bEnable) { return true; }
        public bool Program_Rx(int offset, int dataLen) { return true; }
        public bool Read_Tx(int offset, int dataLen) { return true; }

        public bool GetFwInfo(ref string str, int type)
        {
            return false;
        }

        public bool GetFlashInfo()
        {
            IspAction.UiObj.InvokeUpdateFlashInfo(Flash.JedecId[0], Flash.JedecId[1], Flash.JedecId[2]);
            return true;
        }

        public bool ChipErase()
        {
            Flash.Erase(0, Flash.Data.Length);
            return true;
        }

        public bool ReadStatusRegister()
        {
            IspAction.UiObj.InvokeUpdateStatusRegister(Flash.Status);
            return true;
        }

        public bool WriteStatusRegister(byte bStatus)
        {
            Flash.WriteStatus(bStatus);
            return true;
        }

        public bool Erase(int eraseUnit, int offset)
        {
            Flash.Erase(offset, eraseUnit);
            return true;
        }

        public bool Program_Tx(int dataBlockOffset, int offset, int dataLen)
        {
            Flash.Program(offset, IspAction.sDataWrite, dataBlockOffset, dataLen);
            return true;
        }

        public bool Read_Rx(int offset, int dataLen)
        {
            Flash.Read(offset, IspAction.sDataReadAsFlashSize, offset, dataLen);
            return true;
        }
        #endregion
    }
}
