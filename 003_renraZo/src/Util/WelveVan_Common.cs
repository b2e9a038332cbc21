using System;
using System.Reflection;

namespace renraZo.Util
{
    public class WelveVan_Common
    {
        #region !Private Members

        private static string installPath = "";
        private static OS_Version osVersion = OS_Version.None;
        #endregion

        #region !Properties
        /// <summary>
        /// Get the directory path where the executable file is installed. (Including tailing seperator '\')
        /// </summary>
        public static string InstallPath
        {
            get
            {
                // The path is computed once and cached. It always ends with the directory
                // separator, so callers can append a file name directly.
                if (installPath.Length == 0)
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    installPath = assembly.Location.Substring(0,
                        assembly.Location.LastIndexOf(System.IO.Path.DirectorySeparatorChar))
                        + System.IO.Path.DirectorySeparatorChar;
                }

                return installPath;
            }
        }
        
        /// <summary>
        /// Check whether the executable file is running under 32bit Operating System.
        /// </summary>
        public static bool Is32BitOS
        {
            // The operating system's, whatever the pointer size of the running process.
            get { return !Environment.Is64BitOperatingSystem;}
        }

        /// <summary>
        /// Load operating system version.
        /// </summary>
        public static OS_Version OSVersion
        {
            get {
                // None is never cached, so an unrecognised OS is re-evaluated on every call.
                if (osVersion != OS_Version.None)
                    return osVersion;

                #region !Load operating system version
                if (Environment.OSVersion.Platform == PlatformID.Win32NT
                    && Environment.OSVersion.Version.Major == 5
                    && Environment.OSVersion.Version.Minor >= 1)
                {
                    osVersion = OS_Version.XP;
                }
                else if (Environment.OSVersion.Platform == PlatformID.Win32NT
                    && Environment.OSVersion.Version.Major >= 6)
                {
                    osVersion = OS_Version.Vista;
                }
                else
                {
                    osVersion = OS_Version.None;
                }
                #endregion

                return osVersion;
            }
        }
        #endregion
    }
}
