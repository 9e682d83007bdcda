/*
 * Computes the date range the next trim would remove, plus record counts before and after it, for
 * display. The retention and trim-size settings are checked first, outside the exception guard,
 * and a value below 1 returns an error message at once. The range starts at
 * TrimUtility.GetStartTrimDate and spans amtToBeTrimmedOffMonths months. The counts come from
 * TrimUtility.GetTotalTestRecordCount over the trimmed span, from the day after it onward, and
 * with no range.
 */
using System;
using Cytebex.POC.DM.DataTrimming;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DataTrimUIService
{
    class GetTrimRangeUICmdHandler : BaseHandler, IDataTrimUICmd
    {
        public string CmdName
        {
            get
            {
                return "GetTrimRange";
            }
        }

        #region Process
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO state = new ExceptionStatusDO();

            int retentionSizeMonths = TrimUtility.GetTrimmingRetentionSize();
            int amtToBeTrimmedOffMonths = TrimUtility.GetTrimmingSize();

            if (retentionSizeMonths < 1
                || amtToBeTrimmedOffMonths < 1)
            {
                response.Error = true;
                response.Data = "DB Data Retention and DB Trimming Interval cannot be less than 1.";
                return response;
            }

            DMExceptionMgr.Process(
                () =>
                {
                    DateTime dtStartTrimMonth = TrimUtility.GetStartTrimDate().AtStartOfDay();
                    DateTime dtMaxMeasureEndMonth = TrimUtility.GetMaxMeasureEndTime().AtEndOfDay();
                    // TotalRetentionMonths spans from the trim start to the day of
                    // GetMaxMeasureEndTime, counted before anything is trimmed.
                    int totalRetentionMonths = TrimUtility.GetMonthsBetween2Dates(dtStartTrimMonth, dtMaxMeasureEndMonth);

                    // The end is inclusive. Take a trim start on the 1st of a month and a trim
                    // size of 3: AddMonths gives the 1st three months later, and AddDays(-1) steps
                    // back to the last day of the third month, which is then moved to its end of
                    // day.
                    DateTime dtEndTrimMonth = dtStartTrimMonth.AddMonths(amtToBeTrimmedOffMonths).AddDays(-1).AtEndOfDay();

                    // The retained span begins the day after the trim end, so the trimmed and
                    // retained counts meet at that day boundary.
                    DateTime dtStartAfterTrimmingMonth = dtEndTrimMonth.AddDays(1).AtStartOfDay();

                    var totalRetentionCtMonth = TrimUtility.GetTotalTestRecordCount(dtStartTrimMonth, dtEndTrimMonth);
                    var totalRetentionCtAfterTrimmingMonth = TrimUtility.GetTotalTestRecordCount(dtStartAfterTrimmingMonth);

                    response.Data = new
                    {
                        RetentionSizeMonths = retentionSizeMonths,
                        AmtToBeTrimmedOffMonths = amtToBeTrimmedOffMonths,
                        TotalRetentionMonths = totalRetentionMonths,
                        StartTrimDtShort = dtStartTrimMonth.ToString("d"),
                        StartTrimDt = dtStartTrimMonth.ToString(),
                        InclusiveTrimEndDtShort = dtEndTrimMonth.ToString("d"),
                        InclusiveTrimEndDt = dtEndTrimMonth.ToString(),
                        StartRetentionDtShort = dtStartAfterTrimmingMonth.ToString("d"),
                        EndRetentionDtShort = dtMaxMeasureEndMonth.ToString("d"),
                        TotalRetentionCt = totalRetentionCtMonth,
                        TotalRetentionCtAfterTrimming = totalRetentionCtAfterTrimmingMonth,
                        TotalRetentionCtAtStart = TrimUtility.GetTotalTestRecordCount()
                    };
                }
                , "ErrUnableToGetTrimmingRange"
                , state);

            if (!state.Success)
            {
                response.Error = true;
                response.Data = state.Message;
            }

            return response;
        }
        #endregion
    }

}
