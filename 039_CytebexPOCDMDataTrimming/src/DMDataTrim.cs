/*
 * Exposes a settable process-wide instance that builds the text of a call to dbo.ExecuteDataTrim
 * for a date range. It also reads the earliest and latest measure end times through TrimCommands.
 */
using System;
using System.Data.SqlClient;
using Cytebex.POC.Common.DBConnectionProfileMgr;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.DM.DataTrimming;
namespace Cytebex.POC.DM.DataTrimming
{
    public class DMDataTrim
    {
        private static DMDataTrim _instance = new DMDataTrim();

        public static DMDataTrim Instance { get => _instance; set => _instance = value; }

        private DMDataTrim()
        {
            
        }

        public static void CreateDMDataTrimJob()
        {

        }

        private void GetTestRecordDateRanges()
        {
        }

        /// <summary>
        /// Dates are formatted as invariant ISO 8601 text, so the text the server receives does not
        /// depend on the culture the process runs under.
        /// </summary>
        public string CreateTrimCmd(DateTime startDateTime, DateTime endDateTime)
        {
            // The format keeps whole seconds on a 24-hour clock and ignores DateTime.Kind, so
            // fractional seconds are cut off and no offset is sent. For example, 2:07:09.8 PM
            // becomes 14:07:09.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "exec dbo.ExecuteDataTrim '{0}', '{1}'",
                startDateTime.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture),
                endDateTime.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
        }

        public DateTimeOffset GetMinMeasureEndTime()
        {
            var min = DateTimeOffset.MinValue;
            // Because min is an out argument, GetMinMeasureEndTime must assign it, so the MinValue
            // initializer is always replaced.
            TrimCommands.GetMinMeasureEndTime(out min);
            return min;
        }

        public DateTimeOffset GetMaxMeasureEndTime()
        {
            var max = DateTimeOffset.MinValue;
            // The same out rule holds here, so max never keeps its MinValue initializer.
            TrimCommands.GetMaxMeasureEndTime(out max);
            return max;
        }
    }
}
