/*
 * One device event: type, description, severity code, time with offset and operator ID, all
 * settable.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class DeviceEventDTO
    {
        public String EventType { get; set; }
        public String Description { get; set; }
        public String SeverityCode { get; set; }
        public DateTimeOffset EventTime { get; set; }
        public String OperatorID { get; set; }
    }
}
