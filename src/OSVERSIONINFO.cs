/*
 * Holds Windows version data in the Win32 OSVERSIONINFO layout for interop calls.
 */
namespace errmsg
{
    using System.Runtime.InteropServices;

    public struct OSVERSIONINFO
    {
        public int dwOSVersionInfoSize;
        public int dwMajorVersion;
        public int dwMinorVersion;
        public int dwBuildNumber;
        public int dwPlatformId;
        /// <summary>
        /// Marshalled inline as a fixed 128-character buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=128)]
        public string szCSDVersion;
    }
}
