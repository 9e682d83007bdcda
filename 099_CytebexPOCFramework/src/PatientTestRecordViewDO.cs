/*
 * Flattened data object that combines a test record key with patient demographics, panel,
 * operator, doctor, measurement start and end times, input type, sample, specimen and a success
 * status. It adds no logic to BaseDO. Every property is a virtual auto-property, and the patient
 * key, birth date and measurement times are nullable.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class PatientTestRecordViewDO : BaseDO
    {
        #region fields
        #endregion
        #region properties
        /// <summary>
        /// Not nullable, so an unset record key reads as 0.
        /// </summary>
        public virtual long TestRecordPKID
        { get; set; }
        public virtual Nullable<long> PatientPKID
        { get; set; }
        public virtual string LastName
        { get; set; }
        public virtual string FirstName
        { get; set; }
        public virtual string MiddleName
        { get; set; }
        public virtual Nullable<DateTime> BirthDate
        { get; set; }
        public virtual string Gender
        { get; set; }
        public virtual string PatientID
        { get; set; }
        public virtual string PanelName
        { get; set; }
        public virtual string OriginalOperatorID
        { get; set; }
        public virtual string Doctor
        { get; set; }
        public virtual Nullable<DateTimeOffset> MeasureStartTime
        { get; set; }
        public virtual Nullable<DateTimeOffset> MeasureEndTime
        { get; set; }
        public virtual string OperatorDataInputType
        { get; set; }
        public virtual string SampleID
        { get; set; }
        public virtual string SpecimenType
        { get; set; }
        /// <summary>
        /// An int rather than a bool; the code here gives its values no meaning and applies no
        /// range.
        /// </summary>
        public virtual int TestSuccessStatus
        { get; set; }
        #endregion
        #region constructors
        public PatientTestRecordViewDO() :base()
        {
        }
        #endregion
    }
}
