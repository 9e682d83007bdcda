/*
 * Carries the LIS state of one test record for the client: the send and alert text, patient ID and
 * name, and a message.
 */
namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    public class LISStatusData
    {
        public int TestRecordID { get; set; }
        public string SentToLIS { get; set; }
        public string Alert { get; set; }
        public string PatientID { get; set; }
        public string PatientName { get; set; }
        public string Msg { get; set; }
    }
}
