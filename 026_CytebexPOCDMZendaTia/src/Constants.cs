namespace Cytebex.POC.DM.ZendaTia
{
    /// <summary>
    /// The string keys for data operations; DataServiceMgr matches them against each operation's
    /// Info value.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Each value must match the Info of exactly one IDataServiceOperation, or FetchHandler
        /// returns null for that key.
        /// </summary>
        public class DataOperations
        {
            /// <summary>
            /// Gets Patient Details.
            /// </summary>
            public const string GetPatientList = "GetPatientList";

            /// <summary>
            /// Gets Instrument Details.
            /// </summary>
            public const string GetInstrumentList = "GetInstrumentList";

            /// <summary>
            /// Gets Operator Details.
            /// </summary>
            public const string GetOperatorList = "GetOperatorList";

            /// <summary>
            /// Gets Reagent Details.
            /// </summary>
            public const string GetReagentList = "GetReagentList";

            /// <summary>
            /// Gets Profile Details.
            /// </summary>
            public const string GetProfileList = "GetProfileList";

            /// <summary>
            /// Uploads Result to Database.
            /// </summary>
            public const string TestResultsUpload = "TestResultsUpload";

            /// <summary>
            /// Uploads System Alerts To DM
            /// </summary>
            public const string SystemAlertsUpload = "SystemAlertsUpload";

            /// <summary>
            /// Registers Meter Com
            /// </summary>
            public const string RegisterMeterComm = "RegisterMeterComm";     
        }
    }
}
