// Stand-in for the USB HID identity of the SMBus exerciser (hardware, not to be had here).
namespace renraZo.Hardware
{
    public static class DeviceHid
    {
        public const int DEV_VID = 0x0416;
        public const int DEV_PID = 0x5020;
    }
}
