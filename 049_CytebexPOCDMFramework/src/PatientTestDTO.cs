/*
 * One row of a patient test list. Its display values are strings, and TestRecordID is kept so the
 * full record can be looked up.
 */
using Cytebex.POC.Framework;


namespace Cytebex.POC.DM.Framework
{
    public class PatientTestDTO
    {
        public string Label { get; set; }
        public string LabelText { get; set; }
        public string Patient { get; set; }
        public string PatientID { get; set; }
        public string OrderNumber { get; set; }
        public string Panel { get; set; }
        public string Location { get; set; }
        public string TestTime { get; set; }
        public string Operator { get; set; }
        public string OperatorName { get; set; }
        public string OperatorID { get; set; }
        public string Cartridge { get; set; }
        public string DeviceModel { get; set; }
        public string Alert { get; set; }
        public string LISStatus { get; set; }
        public string Excluded { get; set; }
        public bool IsPartitioned { get; set; }
        public int TestRecordID { get; set; }

        /// <summary>
        /// Label and LabelText default to "-", and LISStatus defaults to the name of
        /// TransferStatusFlag.NotSent. A row built without those values therefore still shows a
        /// placeholder and reads as not sent. The other strings start as null.
        /// </summary>
        public PatientTestDTO()
        {
            this.Label = "-";
            this.LabelText = "-";
            this.LISStatus = TransferStatusFlag.NotSent.ToString();
        }
    }
}
