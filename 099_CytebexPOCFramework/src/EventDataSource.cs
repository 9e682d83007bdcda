/*
 * Names the origins of event data as short strings. They are static readonly, so they cannot serve
 * as switch case labels.
 */
namespace Cytebex.POC.Framework {
    public static class EventDataSource {
        public static readonly string InstrumentEvent = "InstEvt";
        public static readonly string TestResultEvent = "TestResultEvt";
        public static readonly string ExternalDataEvent = "ExternalDataEvt";
        public static readonly string ManualEvent = "ManualEvt";
    }
}
