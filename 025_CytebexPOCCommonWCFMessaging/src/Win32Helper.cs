/*
 * Declares the native SYSTEMTIME layout and a P/Invoke binding to kernel32's SetSystemTime, which
 * sets the system clock in UTC from the struct passed by reference.
 */
using System.Runtime.InteropServices;
namespace Cytebex.POC.Common.WCFMessaging
{
    public static class Win32Helper
    {
        /// <summary>
        /// Sequential layout keeps these eight 16-bit fields in the native order the call expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        /// <summary>
        /// SetLastError lets callers read the failure code through Marshal.GetLastWin32Error when
        /// the call returns false.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetSystemTime", SetLastError = true)]
        public static extern bool Win32SetSystemTime(ref SYSTEMTIME lpSystemTime);
    }
}
