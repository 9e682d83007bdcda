/*
 * Adds time-setting fields to directive data: the current and new time-zone offset and label, the
 * new times, and the current and new cumulative leap-second counts.
 */
using System;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class DirectivesSetTimeDTO : DirectivesDTO
    {
        public string TimeZoneOffset { get; set; }
        public string TimeZoneLabel { get; set; }
        public DateTimeOffset TimeZoneNewTime { get; set; }
        public string TimeZoneNewOffset { get; set; }
        public string TimeZoneNewLabel { get; set; }
        public int LeapSecondCumulative { get; set; }
        public DateTimeOffset LeapSecondNewTime { get; set; }
        public int LeapSecondNewCumulative { get; set; }
    }
}
