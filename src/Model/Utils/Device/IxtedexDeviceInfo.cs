using System;
using System.Text;
using System.Runtime.InteropServices;
using Ixtedex.Mobile.App.Model.Utils.UI;
using System.Reflection;
using System.IO;

namespace Ixtedex.Mobile.App.Model.Utils.Device
{
    /// <summary>
    /// Device queries through coredll and creation of launcher shortcuts.
    /// </summary>
    public static class IxtedexDeviceInfo
    {
           [DllImport("coredll.dll")]
        extern static int SHGetSpecialFolderPath(
            IntPtr hwndOwner,
            StringBuilder lpszPath,
            int nFolder,
            int fCreate);

        [DllImport("coredll.dll")]
        extern static int SHCreateShortcut(
            StringBuilder szShortcut,
            StringBuilder szTarget);

        /// System Parameters

        public enum SystemParametersInfoActions : uint
        {
            /// <summary>
            /// Gets the current desktop wallpaper name.
            /// Windows CE 5.0: Gets the device platform type. pvParam points to an LPTSTR buffer that
            /// receives the device platform type. To determine if a device is a handheld device or a
            /// desktop, then specify uiParam (buffer size) = 0 and pvParam = NULL. Windows CE will return
            /// the size of the required platform type string. For handheld devices, the platform type
            /// string corresponds to the platform value under [Ident] category in OEMSYSGEN.reg]
            /// </summary>
            SPI_GETPLATFORMTYPE = 0x101,
            /// <summary>
            /// Gets the Name and Company fields from the device. The pvParam parameter must point to an
            /// UNICODE string buffer.
            /// </summary>
            SPI_GETOEMINFO = 0x0102,
        }

        /// <summary>
        /// Get OEM info.
        /// </summary>
        /// <returns></returns>
        public static string GetOemInfo()
        {
            // The buffer holds 50 characters; its capacity is passed as the size, so longer OEM
            // strings are cut off by the system.
            var data = new StringBuilder(50);
            int rc = SystemParametersInfo4Strings((uint)SystemParametersInfoActions.SPI_GETOEMINFO,
                (uint)data.Capacity, data, 0);

            // A zero return means the call failed; this throws, so IsEmulator and IsDataLogic
            // throw too.
            if (rc == 0)
            {
                throw new Exception("Error getting OEM info.");
            }

            return data.ToString();
        }
        
        /// <summary>
        /// Creates shortcuts only when no program exists one directory up from the running
        /// assembly. All errors are swallowed and only written to debug output.
        /// </summary>
        public static void CreateShortcuts()
        {
            try
            {
                int CSIDL_STARTUP = 0x07;
                int CSIDL_DESKTOP = 0x00;
                int CSIDL_PROGRAMS = 0x02;
                String currentDirectory = Assembly.GetExecutingAssembly().GetName().CodeBase;

                // Create shortcut file in program files
                String programPath = Path.GetDirectoryName(currentDirectory)+ "\\..\\" + "Ixtedex.Mobile.App.exe";

                // Shortcuts go to the Programs folder, next to the executable and to the fixed
                // desktop path; the start-up and desktop folder lookups are not used for link
                // paths.
                if (!File.Exists(programPath))
                {

                
                StringBuilder pathPrograms = new StringBuilder(255);
                StringBuilder pathStartMenu = new StringBuilder(255);
                StringBuilder pathDesktop = new StringBuilder(255);
                SHGetSpecialFolderPath(IntPtr.Zero, pathPrograms, CSIDL_PROGRAMS, 0);
                SHGetSpecialFolderPath(IntPtr.Zero, pathStartMenu, CSIDL_STARTUP, 0);
                SHGetSpecialFolderPath(IntPtr.Zero, pathDesktop, CSIDL_DESKTOP, 0);

                StringBuilder fileLinkDesktop = new StringBuilder(Path.Combine("\\Windows\\Desktop", "Ixtedex.lnk"));
                StringBuilder fileLinkStartMenu = new StringBuilder(Path.Combine(pathPrograms.ToString(), "Ixtedex.lnk"));
                StringBuilder filesPath = new StringBuilder(Path.Combine(Path.GetDirectoryName(currentDirectory), "Ixtedex.lnk"));

                // The target is quoted so paths with spaces launch correctly.
                StringBuilder programLink = new StringBuilder("\"" + Path.Combine(Path.GetDirectoryName(currentDirectory), "Ixtedex.Mobile.App.exe") + "\"");

                SHCreateShortcut(fileLinkStartMenu, programLink);
                SHCreateShortcut(filesPath, programLink);
                SHCreateShortcut(fileLinkDesktop, programLink);
                }
            }
            catch (Exception e)
            {
                
                System.Diagnostics.Debug.WriteLine("Problem when creating shortcut :" + e.Message);
            }

        }

        [DllImport("coredll")]
        extern static int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("coredll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        private const int GWL_STYLE = -16;
        private const int BS_MULTILINE = 0x00002000;

        [DllImport("Coredll.dll", EntryPoint = "SystemParametersInfoW", CharSet = CharSet.Unicode)]
        private static extern int SystemParametersInfo4Strings(
            uint uiAction,
            uint uiParam,
            StringBuilder pvParam,
            uint fWinIni);


        /// <summary>
        /// Exact match on the emulator OEM string.
        /// </summary>
        public static bool IsEmulator()
        {
            return GetOemInfo() == MicrosoftEmulatorOemValue;
        }

        public static bool IsDataLogic()
        {
            // Case-insensitive substring match on the OEM string.
            return GetOemInfo().ToLower().IndexOf("datalogic") >= 0;
        }
        const string MicrosoftEmulatorOemValue = "Microsoft DeviceEmulator";
      

    }
}
