/*
 * Holds a single DateTime value, HeatBeatTime, and nothing else.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class EVVETIAServiceHeartBeatEvent
    {
        public DateTime HeatBeatTime { get; set; }
    }
}
