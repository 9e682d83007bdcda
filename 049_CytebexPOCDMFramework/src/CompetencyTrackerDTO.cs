/*
 * Flat view model of one operator's competency tracker on one device model, shaped for display.
 * Each date comes twice, as a nullable DateTimeOffset and as a display string, and nothing here
 * keeps the pair in step, so whoever fills one must fill the other. Completion is also stated
 * twice, as the IsComplete bool and the "Yes"/"No" CompetencyComplete string, and the two are not
 * linked. NumOfCredits and NumOfCriteria are plain counts, with no check that one stays within the
 * other. Phase and certified status are free strings.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Competency Tracker Data Transfer Object
    /// This DTO is specially designed for the UI Layer for showing Competency Tracker information.
    /// @date 4/25/2013
    /// </summary>
    public class CompetencyTrackerDTO
    {
        /// <summary>
        /// Tracker identifier kept as a string. Nothing here parses it or ties it to OperatorID.
        /// </summary>
        public String ID { get; set; }

        /// <summary>
        /// Operator ID.
        /// </summary>
        public String OperatorID { get; set; }

        /// <summary>
        /// Operator Name
        /// </summary>
        public String OperatorName { get; set; }

        /// <summary>
        /// The operator as reference data, alongside the plain OperatorID and OperatorName strings.
        /// All three are set independently and can disagree if only some are filled.
        /// </summary>
        public ReferenceDataDTO OperatorRef { get; set; }
        
        /// <summary>
        /// Home department as reference data. It is set on its own and is not derived from
        /// OperatorRef.
        /// </summary>
        public ReferenceDataDTO HomeDepartment { get; set; }

        /// <summary>
        /// "Yes" or "No"
        /// </summary>
        public String CompetencyComplete { get; set; }
        
        /// <summary>
        /// Device Model on this comptency Tracker.
        /// </summary>
        public ReferenceDataDTO DeviceModel { get; set; }

        /// <summary>
        /// Indicate if the criteria is completed or not
        /// </summary>
        public bool IsComplete { get; set; }

        /// <summary>
        /// The number of criteria test results to fulfill the compentecy assessment.
        /// </summary>
        public int NumOfCredits { get; set; }
        /// <summary>
        /// The number of the criteria test results for assessment.
        /// </summary>
        public int NumOfCriteria { get; set; }

        /// <summary>
        /// Competency Profile.
        /// </summary>
        public ReferenceDataDTO CompetencyProfile { get; set; }

        /// <summary>
        /// Indicate the source of the profile, either from outer or from internal.
        /// </summary>
        public string ProfileSource { get; set; }
        /// <summary>
        /// The starting time carried by the data object.
        /// </summary>
        public Nullable<DateTimeOffset> WindowStartDate { get; set; }


        /// <summary>
        /// The string representation  of starting time 
        /// </summary>
        public String WindowStartDateStr { get; set; }

        /// <summary>
        /// The end date of the criteria window.
        /// </summary>
        public Nullable<DateTimeOffset> WindowEndDate { get; set; }

        /// <summary>
        /// The string representation of the end date of the criteria window
        /// </summary>
        public String WindowEndDateStr { get; set; }

        /// <summary>
        /// The expiration date of the Competency Tracker
        /// </summary>
        public Nullable<DateTimeOffset> ExpirationDate { get; set; }

        /// <summary>
        /// The expiration date that can be used for display
        /// </summary>
        public String ExpirationDateStr { get; set; }
        
        /// <summary>
        /// Original certified date.
        /// </summary>
        public Nullable<DateTimeOffset> OriginalCertifiedDate { get; set; }
        /// <summary>
        /// Original certified date.
        /// </summary>
        public String OriginalCertifiedDateStr { get; set; }



        /// <summary>
        /// Last Certified Date.
        /// </summary>
        public Nullable<DateTimeOffset> LastCertifiedDate { get; set; }
        
        /// <summary>
        /// Last Certified date.
        /// </summary>
        public String LastCertifiedDateStr { get; set; }

        /// <summary>
        /// Last certified by (Operator)
        /// </summary>
        public String LastCertifiedBy { get; set; }

        /// <summary>
        /// This attribute indicates the current phase of the competency tracker.
        /// Pass -- The Competency Tracker is passed.
        /// Disabled -- This operator has no access on device
        /// Unassessed -- The operator hasn't take any assessments
        /// Overdue -- the operator needs to retake the assessment in order to access to the device
        /// Failed -- The operator failed in the assessment.
        /// </summary>
        public String CertficationPhase { get; set; }
        /// <summary>
        /// Certified status of the competency tracker.
        /// </summary>
        public String CertifiedStatus { get; set; }
        /// <summary>
        /// Indicate if the current CT is inside the window period.
        /// </summary>
        public bool IsInWindow { get; set; }

        /// <summary>
        /// Time when this record made a change in the back-end.
        /// </summary>
        public Nullable<DateTimeOffset> UpdateTime { get; set; }
        /// <summary>
        /// Update time string.
        /// </summary>
        public String UpdateTimeStr { get; set; }
    }
}
