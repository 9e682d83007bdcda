/*
 * A plain data object holding one test record as settable properties: a string ID and integer
 * KeyValue, paired numeric IDs and names for method, test type and panel, plus patient, operator,
 * location and device details, with no checks or conversion.
 */
using System;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    public class DETestRecordDO
    {
        #region Fields
        public string ID { get; set; }
        public int KeyValue { get; set; }
        public int MethodID { get; set; }
        public string MethodName { get; set; }
        public int TestTypeID { get; set; }
        public string TestType { get; set; }
        public int PanelID { get; set; }
        public string PanelName { get; set; }
        public string PatientID { get; set; }
        public string PatientName { get; set; }
        public string OperatorID { get; set; }
        public int OperatorCertified { get; set; }
        /// <summary>
        /// Because DateTime is a value type, a record whose time was never set holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime TestDateTime { get; set; }
        public int ReceiveDelta { get; set; }
        public string Institution { get; set; }
        public string LocationCode { get; set; }
        public string LocationName { get; set; }
        public string SerialNumber { get; set; }
        public string Department { get; set; }
        public string CommentText { get; set; }
        public int sentStatus { get; set; }

        #endregion
    }
}
