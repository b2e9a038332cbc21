// Stand-in for the USB "SMBus Exerciser" (hardware, not to be had here): an SMBus master on the
// simulated board's I2C bus (SimBoard.I2cTransfer). Master_Read holds the last answer: byte 4
// the status (0 = OK, 1 = no acknowledge), byte 6 the byte read.
namespace renraZo.Hardware
{
    public class DeviceSMBus
    {
        public enum SMBUS_CLOCK { SMBUS_CLOCK_25, SMBUS_CLOCK_50, SMBUS_CLOCK_100, SMBUS_CLOCK_200 }
        public enum SMBUS_PROTOCOL { SMBUS_PRO_READ_BYTE, SMBUS_PRO_WRITE_BYTE }

        public byte[] Master_Read = new byte[8];

        public bool FindDevice(bool bOpen)
        {
            return true;
        }

        /// <summary>
        /// Read byte: [addr][cmd], then one byte. Write byte: [addr][cmd][data[0]].
        /// </summary>
        public bool SendMstCmd(SMBUS_CLOCK clock, byte bAddr7, SMBUS_PROTOCOL protocol, byte bCmd, byte[] bData, int nLen, bool bPec)
        {
            byte[] bRead = new byte[1];
            bool bAck = (protocol == SMBUS_PROTOCOL.SMBUS_PRO_WRITE_BYTE)
                ? SimBoard.I2cTransfer(bAddr7, new byte[] { bCmd, bData[0] }, null)
                : SimBoard.I2cTransfer(bAddr7, new byte[] { bCmd }, bRead);
            Master_Read[4] = (byte)(bAck ? 0 : 1);
            Master_Read[6] = bRead[0];
            return true;
        }
    }
}
