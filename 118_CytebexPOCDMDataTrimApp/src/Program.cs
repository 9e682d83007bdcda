/*
 * Runs a data-trim pass in one of two modes, chosen by the argument count. With exactly three
 * arguments, it compares the span of measurement end times with a retention size in months, then
 * parses the first two arguments as a date range. It validates and trims that range, rebuilds
 * indexes and shrinks the database, logging progress at 80, 90 and 100 percent. Otherwise it
 * checks disk space and a role, runs a daily trim and writes an audit-trail entry on success or
 * failure.
 */
using Cytebex.POC.DM.DataTrimming;
using Cytebex.POC.DM.BackupAndRestore;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.DataTrimApp
{
    class Program
    {
        static void Main(string[] args)
        {
            DateTimeOffset startDate = DateTimeOffset.MinValue;
            DateTimeOffset endDate = DateTimeOffset.MaxValue;
            string storedProcName = string.Empty;
            string startdate = string.Empty;
            string enddate = string.Empty;
            // The third argument is not read by this code.
            if (3 == args.Count())
            {
                // The trim job passes the start date, the end date and the user.
                startdate = args[0];
                enddate = args[1];
                try
                {
                    int numberOfMonthsForDataRetention = TrimUtility.GetTrimmingRetentionSize();
                    // Widening to whole days makes the month span cover both edge days, for
                    // example an earliest end time of 10:00 on the 15th counts from midnight.
                    DateTime firstBarcodeTimeStamp = TrimUtility.GetMinMeasureEndTime().AtStartOfDay();
                    DateTime lastBarcodeTimeStamp = TrimUtility.GetMaxMeasureEndTime().AtEndOfDay();
                    double numberOfMonths = TrimUtility.GetMonthsBetween2Dates(firstBarcodeTimeStamp, lastBarcodeTimeStamp);

                    // Nothing is trimmed while the records span less than the retention months.
                    if (numberOfMonths < numberOfMonthsForDataRetention)
                        return;
                    // The cutoff is the last timestamp minus the retention months, for example 12
                    // months back from the end of 30 June 2024 gives 30 June 2023.
                    List<long> measurementTestIdsToBeDiscarded = TrimUtility.GetTestRecordsThatNeedtoBeTrimmed(firstBarcodeTimeStamp, lastBarcodeTimeStamp.AddMonths(-numberOfMonthsForDataRetention));
                    int totalTestRecordCount = TrimUtility.GetTotalTestRecordCount();

                    // On a failed parse TryParse sets the value to DateTimeOffset.MinValue,
                    // replacing the initial defaults before the range check.
                    DateTimeOffset.TryParse(startdate, out startDate);
                    DateTimeOffset.TryParse(enddate, out endDate);

                    if (!TrimCommands.IsValidDateRangeForTrimming(startDate, endDate))
                    {
                        DMExceptionMgr.DispatchError("ErrRangeNotValidForTrimming", false);
                        return;
                    }

                    // Passing DateTime drops the offset, so the trim sees the clock time as given.
                    TrimEngine.TrimByDateRange(startDate.DateTime, endDate.DateTime);
                    TrimEngine.LogPercentageCompleted(80);
                    TrimUtility.Execute(() => DBMaintenance.Instance.RebuildIndexes());
                    TrimEngine.LogPercentageCompleted(90);
                    TrimUtility.Execute(() => DBMaintenance.Instance.Shrink());
                    TrimEngine.LogPercentageCompleted(100);
                    string auditLogText = string.Format("Trim succeeded for startDate: {0} and endDate: {1}.", startDate.Date.ToString(), endDate.Date.ToString());
                }
                catch (Exception ex)
                {
                    // A failure before parsing reports the initial MinValue and MaxValue dates.
                    string auditLogText = string.Format("Trim failed for startDate: {0} and endDate: {1} Error Desc: {2}", startDate.Date.ToString(), endDate.Date.ToString(), ex.StackTrace.ToString());
                    ExtraExceptionErrorInfo extraExceptionErrorInfo = new ExtraExceptionErrorInfo() { DiagnosticInfo = ex.StackTrace.ToString() };
                    CustomException unableToTrimException = new CustomException(auditLogText, "ErrUnableToPerformTrim", extraExceptionErrorInfo);
                    DMExceptionMgr.DispatchError(unableToTrimException, null, false);
                }
            }
            else
            {
                try
                {
                    // A failed precondition returns without writing an audit entry.
                    if (!TrimCommands.HasEnoughDiskSpace())
                        return;
                    if (!TrimCommands.HasValidRoles("IVISDM"))
                        return;
                    TrimEngine.TrimDaily(90, 30);
                    string auditLogText = string.Format("Trim succeeded.");
                    Cytebex.POC.DM.DataTrimming.AuditUtil.UpdateAuditTrailwithDataTrimInfo(false, enddate, enddate, "DataTrim", auditLogText);
                }
                catch (Exception)
                {
                    string auditLogText = string.Format("Trim failed.");
                    // The first argument is true here and false on success, marking the entry as a
                    // failure.
                    Cytebex.POC.DM.DataTrimming.AuditUtil.UpdateAuditTrailwithDataTrimInfo(true, enddate, enddate, "DataTrim", auditLogText);
                }
            }
        }
    }
}
