using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.iStatDEConnectivity
{
    /// <summary>
    /// The configuration data object of iStat DE connector.
    /// </summary>
    public class iStatDEConnectorConfigDO : ConnectorConfigDO
    {
        /// <summary>
        /// Max size requested in each query.
        /// </summary>
        public int MaximumUnsentTestRecordCountRequested { get; set; }
        /// <summary>
        /// Test data query interval in seconds.
        /// </summary>
        public int TestResultQueryIntervalInSeconds { get; set; }

        /// <summary>
        /// Operators upload interval in minutes
        /// </summary>
        public int OperatorsIntervalInMinutes { get; set; }
        /// <summary>
        /// Locations/Instruments upload interval in minutes
        /// </summary>
        public int LocationsInstrumentsIntervalInMinutes { get; set; }
        /// <summary>
        /// Patients upload interval in minutes
        /// </summary>
        public int PatientsIntervalInMinutes { get; set; }

        /// <summary>
        /// Address of the iStat/DE web service the connector talks to. Kept as a plain string with
        /// no format check here.
        /// </summary>
        public string iStatDEWebServiceURL { get; set; }
    }
}
