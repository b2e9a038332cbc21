/*
 * Holds GPIO output and input configuration and data as four bytes, all zero when constructed;
 * Initiate puts every one back to zero so an instance can be reused.
 */
using renraZo.Util;

using log4net;
using log4net.Config;

namespace renraZo.Hardware
{
    #region GPIO

    /// <summary>
    /// Container for GPIO operation
    /// </summary>
    public class GpioOp
    {
        public byte bGpoCfg = 0;
        public byte bGpoData = 0;
        public byte bGpiCfg = 0;
        public byte bGpiData = 0;

        public void Initiate()
        {
            bGpoCfg = 0x00;
            bGpoData = 0x00;
            bGpiCfg = 0x00;
            bGpiData = 0x00;
        }
    }

    #endregion
}//namespace renraZo.Hardware
