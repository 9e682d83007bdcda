/*
 * Holds the platform declarations used to read disk space.
 */
using System.Runtime.InteropServices;

namespace Cytebex.POC.Common.FileSystemManager
{
    /// <summary>
    /// Win32 calls used by FileExplorer.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// SetLastError keeps the Win32 error code of a false return so callers can read it.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetDiskFreeSpaceEx(string directoryName, out long freeBytesAvailable,
            out long totalNumberOfBytes, out long totalNumberOfFreeBytes);
    }
}
