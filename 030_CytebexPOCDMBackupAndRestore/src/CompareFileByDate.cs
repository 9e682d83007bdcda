/*
 * Orders file paths by their last write time, so an ascending sort with this comparer puts the
 * earliest-written file first.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace Cytebex.POC.DM.BackupAndRestore
{
    /// <summary>
    /// A container for comparing date
    /// </summary>
    public class CompareFileByDate : IComparer<Object>
    {
        int IComparer<Object>.Compare(object a, object b)
        {
            // Both arguments must be path strings, or the cast throws.
            FileInfo fi1 = new FileInfo((string)a);
            FileInfo fi2 = new FileInfo((string)b);

            DateTime time1 = fi1.LastWriteTime;
            DateTime time2 = fi2.LastWriteTime;

            return DateTime.Compare(time1, time2);
        }
    }
}
