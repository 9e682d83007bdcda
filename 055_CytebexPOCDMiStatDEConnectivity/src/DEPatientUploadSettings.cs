namespace Cytebex.POC.DM.iStatDEConnectivity
{
    /// <summary>
    /// Patient upload settings read from the DE configuration settings on connect.
    /// </summary>
    public class DEPatientUploadSettings
    {
        public int MaxPatientListSize { get; set; }

        public int PatientListInterval { get; set; }

        public string PatientIdentifier { get; set; }

        public string LTrimPatientIdentifier { get; set; }

        public string RTrimPatientIdentifier { get; set; }
    }
}
