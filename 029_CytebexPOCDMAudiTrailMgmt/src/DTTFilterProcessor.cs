/*
 * Builds a creation-time filter for audit trail queries: the constructor picks a time range by
 * name, and GetDTTFilter writes that range's start, as a date string, into the filter's values.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using System;

namespace Cytebex.POC.DM.AudiTrailMgmt
{
    public class DTTFilterProcessor
    {
        private DateGranularDef _DateDefName = DateGranularDef.Day;

        public enum DateGranularDef
        {
            All,
            Day,
            Week,
            Month
        }

        public DTTFilterProcessor(string dateDef)
        {
            // A name that doesn't parse, null included, leaves the field as All, because TryParse
            // stores the enum's default on failure.
            Enum.TryParse(dateDef, out _DateDefName);
        }

        public FilterDO GetDTTFilter()
        {
            AuditTrailFilterDef filterDef = new AuditTrailFilterDef();
            FilterDO dttFilter = filterDef.CreateTime;
            var start_time = _GetStartDate();

            var time_stamp_str = DateUtilities.ConvertToDateString(start_time);

            dttFilter.ItemValues = time_stamp_str;
            return dttFilter;
        }

        /// <summary>
        /// Subtracts the range's span from the current local time; for Day the span is the time
        /// since midnight, so at 15:30 the start is 00:00 today.
        /// </summary>
        private DateTime _GetStartDate()
        {
            var time_now = DateTime.Now;
            TimeSpan delta = new TimeSpan();
            switch (_DateDefName)
            {
                case DateGranularDef.All:
                    delta = new TimeSpan(36500, 0, 0, 0); // 1 hundered years
                    break;
                case DateGranularDef.Day: // today,
                    delta = DateTime.Now - DateTime.Today;
                    break;
                case DateGranularDef.Week:
                    delta = new TimeSpan(7, 0, 0, 0);
                    break;
                case DateGranularDef.Month:
                    delta = new TimeSpan(30, 0, 0, 0);
                    break;
                default:
                    break;
            }
            return time_now - delta;
        }
    }
}
