/*
 * Combines one operator, their home location, a competency profile for a device model and a
 * certification into a single row. The full constructor copies the IDs and names and derives
 * IsComplete and the CompetencyComplete text from the credit and criteria counts. It also passes
 * the certification status and phase through LabelMgr.GetRuntimeLabel before storing them. The
 * parameterless constructor leaves every field at its default.
 */
using System;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.WebReports
{
    public class CompetencyTrackerDDO
    {
        public string ID { get; set; }
        public long OperatorPKID { get; set; }
        public string OperatorID { get; set; }
        public string OperatorName { get; set; }
        public long LocationId { get; set; }
        public string LocationName { get; set; }

        // Competency
        public string CompetencyComplete { get; set; }
        public long? DeviceModelId { get; set; }
        public string DMDescription { get; set; }
        public bool IsComplete { get; set; }
        public int NumOfCredits { get; set; }
        public int NumOfCriteria { get; set; }
        public long? CompetencyProfileId { get; set; }
        public string CompetencyProfileName { get; set; }

        // certification
        public long? CertificationPKID { get; set; }
        public string CertPhase { get; set; }
        public string CertStatus { get; set; }
        public DateTimeOffset? CertExpirationDate { get; set; }
        public DateTimeOffset? TrackingStartDate { get; set; }
        public DateTimeOffset? TrackingEndDate { get; set; }

        /// <summary>
        /// Leaves nullable IDs and dates null, counts at zero, IsComplete false and strings null.
        /// </summary>
        public CompetencyTrackerDDO() { }
        /// <summary>
        /// Several parameters share a property's name, so each assignment needs this. to target the
        /// property rather than assign the parameter to itself.
        /// </summary>
        public CompetencyTrackerDDO(string TrackerId, 
            long operatorPKID, 
            string operatorID, 
            string operatorName, 
            long homeDepartmentID, 
            string homeDepName,

            long profilePkId, 
            string profileName, 
            long devicePKID, 
            string deviceName, 
            string dmDescription, 
            int numOfCredits, 
            int numOfCriteria,
            long CertificationPKID, 
            string CertPhase, 
            string CertStatus, 
            DateTimeOffset? CertExpirationDate,
            DateTimeOffset? TrackingStartDate,
            DateTimeOffset? TrackingEndDate)
        {
            this.ID = TrackerId;
            this.OperatorPKID = operatorPKID;
            this.OperatorID = operatorID;
            this.OperatorName = operatorName;
            // The home department ID and name are stored as LocationId and LocationName.
            this.LocationId = homeDepartmentID;
            this.LocationName = homeDepName;

            // Non-nullable long arguments fill nullable properties, so after this constructor
            // CompetencyProfileId, DeviceModelId and CertificationPKID are never null.
            this.CompetencyProfileId = profilePkId;
            this.CompetencyProfileName = profileName;
            this.DeviceModelId = devicePKID;
            this.DMDescription = dmDescription;
            this.NumOfCredits = numOfCredits;
            this.NumOfCriteria = numOfCriteria;
            // Complete only when there is at least one criterion and credits equal criteria. For
            // example, 3 of 3 gives true, while 2 of 3, 0 of 0 and 4 of 3 all give false.
            this.IsComplete = (numOfCriteria > 0 && numOfCredits == numOfCriteria) ? true : false;
            // A complete tracker shows CommonBusinessLabel.Status_Complete; otherwise the counts
            // are shown, so 2 credits of 3 criteria reads 2 / 3.
            this.CompetencyComplete = this.IsComplete ? CommonBusinessLabel.Status_Complete : string.Format("{0} / {1}", numOfCredits, numOfCriteria);

            this.CertificationPKID = CertificationPKID;
            // Status and phase are stored as returned by LabelMgr.GetRuntimeLabel, not as passed
            // in.
            this.CertStatus = LabelMgr.GetRuntimeLabel(CertStatus);
            this.CertPhase = LabelMgr.GetRuntimeLabel(CertPhase);
            this.CertExpirationDate = CertExpirationDate;
            this.TrackingStartDate = TrackingStartDate;
            this.TrackingEndDate = TrackingEndDate;
        }
    }
}
