/*
 * Holds iStat settings and the most recent upload and test-result times as plain string
 * properties. Nothing here converts or validates values, so numbers, times and the Enabled flag
 * must already be text when set.
 */
namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    using System.Web;
    using Cytebex.POC.DM.Utilities;
 
    internal class iStatSettingsAndTransferTimesDTO
    {
        public string MaxPatientListSize { get; set; }

        public string PatientListInterval { get; set; }

        public string PatientIdentifier { get; set; }

        public string LTrimPatientIdentifier { get; set; }

        public string RTrimPatientIdentifier { get; set; }

        public string DEVersion { get; set; }

        public string LastTestResult { get; set; }

        public string LastOperatorUpload { get; set; }

        public string LastPatientUpload { get; set; }

        public string LastLocationsInstrumentsUpload { get; set; }

        public string iStatDEIPAddress { get; set; }

        public string Facility { get; set; }

        public string Enabled { get; set; }
    }
}
