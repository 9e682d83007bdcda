/*
 * Holds the fields of one P-record as plain settable properties on top of the shared base record
 * type, with no validation or conversion.
 */
using System;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class ASTMPRecordDTO : ASTMBaseRecordDTO
    {
        public string AssignedPatientID { get; set; }
        public string LabAssignedPatientID { get; set; }
        public string AltPatientID { get; set; }
        /// <summary>
        /// A DateTime rather than text, so an unset birthdate reads as DateTime.MinValue, as
        /// DateOfVaccination does.
        /// </summary>
        public DateTime Birthdate { get; set; }
        public string Sex { get; set; }
        public string PatientRace { get; set; }
        public string PatientTelphone { get; set; }
        public string SpecialField1 { get; set; }
        public string SpecialField2 { get; set; }
        public string Location { get; set; }
        public string AdminID { get; set; }
        public string PatientAge { get; set; }
        public DateTime DateOfVaccination { get; set; }
    }
}
