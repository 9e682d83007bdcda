/*
 * Holds directive messages. The base type has a message ID, a list of command codes and a
 * timestamp with offset. The set-time variant adds the current and new time-zone offsets and
 * labels, and the current and new cumulative leap-second counts with the time each new value takes
 * effect.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    public class DirectivesDTO
    {
        public string MessageID { get; set; }
        public List<string> CommandCodes { get; set; }
        public System.DateTimeOffset Time { get; set; }
    }

    public class DirectivesSetTimeDTO : DirectivesDTO
    {
        public string TimeZoneOffset { get; set; }
        public string TimeZoneLabel { get; set; }
        public System.DateTimeOffset TimeZoneNewTime { get; set; }
        public string TimeZoneNewOffset { get; set; }
        public string TimeZoneNewLabel { get; set; }
        public int LeapSecondCumulative { get; set; }
        public System.DateTimeOffset LeapSecondNewTime { get; set; }
        public int LeapSecondNewCumulative { get; set; }
    }
}
