/*
 * Registers a window to receive Windows device-interface notifications for one interface class,
 * and ends that registration. RegisterForUsbEvents describes the class in a
 * DeviceBroadcastInterface and passes it to user32's RegisterDeviceNotification. The handle it
 * returns is the one UnregisterForUsbEvents later releases. On a platform other than Windows NT no
 * call is made and IntPtr.Zero comes back.
 */
using System;
using System.Runtime.InteropServices;

namespace renraZo.Util
{
    /// <summary>
    /// user32 device notifications for USB arrival and removal (Windows only; elsewhere the
    /// calls fail and the caller logs it).
    /// </summary>
    public static class Win32
    {
        public static readonly Guid HIDGuid = new Guid("4D1E55B2-F16F-11CF-88CB-001111000030");
        const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;

        public enum DeviceType
        {
            OEM = 0,
            DeviceNode = 1,
            Volume = 2,
            Port = 3,
            Net = 4,
            Interface = 5,
            Handle = 6
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct BroadcastHeader
        {
            public int Size;
            public DeviceType Type;
            public int Reserved;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DeviceBroadcastInterface
        {
            public int Size;
            public DeviceType DeviceType;
            public int Reserved;
            public Guid ClassGuid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
            public string Name;
        }

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr RegisterDeviceNotification(IntPtr hwnd, ref DeviceBroadcastInterface oInterface, int nFlags);

        [DllImport("user32.dll", SetLastError = true)]
        static extern bool UnregisterDeviceNotification(IntPtr hHandle);

        public static IntPtr RegisterForUsbEvents(IntPtr hWnd, Guid classGuid)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return IntPtr.Zero;
            DeviceBroadcastInterface oInterface = new DeviceBroadcastInterface();
            // Size must hold the marshalled size, which counts Name as 255 Unicode characters, so
            // that the API reads the whole structure.
            oInterface.Size = Marshal.SizeOf(oInterface);
            oInterface.ClassGuid = classGuid;
            oInterface.DeviceType = DeviceType.Interface;
            oInterface.Reserved = 0;
            // The zero flag tells the API that hWnd is a window, so notifications arrive as window
            // messages. A failed call returns IntPtr.Zero, and SetLastError keeps its error code.
            return RegisterDeviceNotification(hWnd, ref oInterface, DEVICE_NOTIFY_WINDOW_HANDLE);
        }

        public static bool UnregisterForUsbEvents(IntPtr hHandle)
        {
            return UnregisterDeviceNotification(hHandle);
        }
    }
}
