/*
 * Reads and sets the machine's local clock through the kernel32 GetLocalTime and SetLocalTime
 * calls, converting between DateTime and the native SYSTEMTIME layout. Setting the clock returns
 * false when the native call refuses or an exception occurs, and logs the reason through TraceLog.
 * Reading the clock has no error handling of its own.
 */
using System;
using System.Runtime.InteropServices;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.Utilities.OS {
public class SystemTimeService {

    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    static private extern void GetLocalTime(out SYSTEMTIME lpSystemTime);

    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    static private extern uint SetLocalTime(ref SYSTEMTIME lpSystemTime);

    public static void GetSystemTime(ref DateTime currentTime)
        {
        SYSTEMTIME systemTime = new SYSTEMTIME();
        GetLocalTime(out systemTime);
        // The resulting DateTime has Unspecified kind. wDayOfWeek is not used, because DateTime
        // derives the day of week itself.
        currentTime = new DateTime(systemTime.wYear, systemTime.wMonth, systemTime.wDay, systemTime.wHour, systemTime.wMinute, systemTime.wSecond, systemTime.wMilliseconds);
        }

    public static bool SetSystemTime(DateTime newTime)
        {
        bool retVal = true;
        try
            {
            SYSTEMTIME time = new SYSTEMTIME();
            // Every component fits in a ushort, since DateTime years run from 1 to 9999.
            // wDayOfWeek is left at zero.
            time.wYear = (ushort)newTime.Year;
            time.wMonth = (ushort)newTime.Month;
            time.wDay = (ushort)newTime.Day;
            time.wHour = (ushort)newTime.Hour;
            time.wMinute = (ushort)newTime.Minute;
            time.wSecond = (ushort)newTime.Second;
            time.wMilliseconds = (ushort)newTime.Millisecond;
            // A refused native change (for example, without the
            // time-setting privilege) returns false, as do exceptions.
            if (SetLocalTime(ref time) == 0)
                {
                TraceLog.LogInfo("SystemTimeService", "SetSystemTime failed: SetLocalTime returned 0");
                retVal = false;
                }
            }
        catch (Exception e)
            {
            TraceLog.LogInfo("SystemTimeService", string.Format("SetSystemTime failed: {0}", e.Message));
            retVal = false;
            }
        return retVal;
        }
    /// <summary>
    /// The field order and the all-ushort types match the native SYSTEMTIME. The struct's default
    /// sequential layout lets it pass by reference to kernel32.
    /// </summary>
    private struct SYSTEMTIME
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
    }
}
