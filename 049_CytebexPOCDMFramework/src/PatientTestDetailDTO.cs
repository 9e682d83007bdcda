/*
 * Extends the common test detail with patient identity, sample, order and callback data. The base
 * constructor runs first; then this one sets the patient text to "-" and starts StatNotes empty,
 * so anything never loaded still has a placeholder.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public class PatientTestDetailDTO : CommonTestDetailDTO
    {
        public PatientTestDetailDTO()
        {
            PatientFullName = "-";
            PatientID = "-";
            OriginalPatientID = "-";
            // The patient counts as invalid and unverified until a caller sets these flags.
            InvalidPatientID = true;
            PatientVerified = false;
            PatientLastName = "-";
            // PatientFirstName starts empty while PatientLastName starts as "-".
            PatientFirstName=string.Empty;
            PatientGender = "-";
            PatientDOB = "-";
            MRN = "-";
            SampleSource = "-";
            PanelName = "-";
            OrderNo = "-";
            Physician = "-";
            StatNotes = new List<TestRecordExtraItemDTO>();
        }

      
        public bool InvalidPatientID { get; set; }
        /// <summary>
        /// The constructor leaves HasCorrected null.
        /// </summary>
        public bool? HasCorrected { get; set; }

        public bool PatientVerified { get; set; }
        public string PatientID { get; set; }

        public string OriginalPatientID { get; set; }
        
 
        #region Patient Information
        /// <summary>
        /// Patient full name
        /// </summary>
        public string PatientFullName { get; set; }
        public string PatientLastName { get; set; }
        public string PatientFirstName { get; set; }

        /// <summary>
        /// Patient Gender
        /// </summary>
        public string PatientGender { get; set; }
        /// <summary>
        /// Patient DOB 
        /// </summary>
        public string PatientDOB { get; set; }
        /// <summary>
        /// Hospital Patient ID, MRN
        /// </summary>
        public string MRN { get; set; }
        #endregion

        #region Test   Information

        /// <summary>
        /// Source of current test
        /// </summary>
         public string SampleSource { get; set; }
        /// <summary>
        /// Sample id
        /// </summary>
         public string SampleID { get; set; }

        /// <summary>
        /// SampleID, declared just above, is not set here and starts null, unlike PanelName and
        /// OrderNo.
        /// </summary>
        public string PanelName { get; set; }
        public string OrderNo{ get; set; }

        /// <summary>
        /// Sample Doctor
        /// </summary>
        public string Physician { get; set; }
        #endregion

        public List<TestRecordExtraItemDTO> StatNotes
        {
            get; set;
        }

        /// <summary>
        /// CritialNote and PiccoloInstumentQC start null; callers must check them before reading
        /// their members.
        /// </summary>
        public CriticalCallbackNote CritialNote { get; set; }

        public PiccoloInstrumentQCDTO PiccoloInstumentQC { get; set; }


        
    }
}
