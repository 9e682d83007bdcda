/*
 * Maps one row of the DM_V_Scheduled_Jobs entity set in the IVISDMModel model to an Entity
 * Framework EntityObject. Each row joins a job's name, id, category and enabled flag with one
 * schedule's name, creation time, frequency settings, active window and next run. The static
 * factory fills all fifteen non-nullable properties of a new instance; ScheduleId, the only
 * nullable property and the only one outside the entity key, stays null. Every setter runs the
 * same sequence: a partial hook, a change notice to the tracker, a validated store, a second
 * notice and a second hook, so a context tracking the object sees each write.
 */
namespace Cytebex.POC.DM.Scheduling
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// A class representing entries in the DM_V_Scheduled_Jobs EntitySet.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="IVISDMModel", Name="DM_V_Scheduled_Jobs")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class DM_V_Scheduled_Jobs : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new DM_V_Scheduled_Jobs object.
        /// </summary>
        /// <param name="jobName">Initial value of the JobName property.</param>
        /// <param name="jobID">Initial value of the JobID property.</param>
        /// <param name="categoryName">Initial value of the CategoryName property.</param>
        /// <param name="jobEnabled">Initial value of the JobEnabled property.</param>
        /// <param name="date_created">Initial value of the date_created property.</param>
        /// <param name="scheduleName">Initial value of the ScheduleName property.</param>
        /// <param name="scheduleCreated">Initial value of the ScheduleCreated property.</param>
        /// <param name="freqType">Initial value of the FreqType property.</param>
        /// <param name="activeStartDate">Initial value of the ActiveStartDate property.</param>
        /// <param name="activeStartTime">Initial value of the ActiveStartTime property.</param>
        /// <param name="activeEndDate">Initial value of the ActiveEndDate property.</param>
        /// <param name="activeEndTime">Initial value of the ActiveEndTime property.</param>
        /// <param name="nextRunDate">Initial value of the NextRunDate property.</param>
        /// <param name="nextRunTime">Initial value of the NextRunTime property.</param>
        /// <param name="freq_interval">Initial value of the freq_interval property.</param>
        public static DM_V_Scheduled_Jobs CreateDM_V_Scheduled_Jobs(global::System.String jobName, global::System.Guid jobID, global::System.String categoryName, global::System.Byte jobEnabled, global::System.DateTime date_created, global::System.String scheduleName, global::System.DateTime scheduleCreated, global::System.Int32 freqType, global::System.Int32 activeStartDate, global::System.Int32 activeStartTime, global::System.Int32 activeEndDate, global::System.Int32 activeEndTime, global::System.Int32 nextRunDate, global::System.Int32 nextRunTime, global::System.Int32 freq_interval)
        {
            // The new instance is not yet tracked by any context, which is what lets the factory
            // assign key properties here; on an entity already tracked by an ObjectContext, Entity
            // Framework rejects a change to a key property. A null jobName, categoryName or
            // scheduleName makes the matching setter throw, because those setters validate with
            // nullability off.
            DM_V_Scheduled_Jobs dM_V_Scheduled_Jobs = new DM_V_Scheduled_Jobs();
            dM_V_Scheduled_Jobs.JobName = jobName;
            // Assignment order does not matter for validation, since each setter checks only its
            // own value.
            dM_V_Scheduled_Jobs.JobID = jobID;
            dM_V_Scheduled_Jobs.CategoryName = categoryName;
            dM_V_Scheduled_Jobs.JobEnabled = jobEnabled;
            dM_V_Scheduled_Jobs.date_created = date_created;
            dM_V_Scheduled_Jobs.ScheduleName = scheduleName;
            dM_V_Scheduled_Jobs.ScheduleCreated = scheduleCreated;
            dM_V_Scheduled_Jobs.FreqType = freqType;
            dM_V_Scheduled_Jobs.ActiveStartDate = activeStartDate;
            dM_V_Scheduled_Jobs.ActiveStartTime = activeStartTime;
            dM_V_Scheduled_Jobs.ActiveEndDate = activeEndDate;
            dM_V_Scheduled_Jobs.ActiveEndTime = activeEndTime;
            dM_V_Scheduled_Jobs.NextRunDate = nextRunDate;
            dM_V_Scheduled_Jobs.NextRunTime = nextRunTime;
            // freq_interval is the last of the fifteen key values; ScheduleId is not a parameter
            // and keeps its default of null.
            dM_V_Scheduled_Jobs.freq_interval = freq_interval;
            return dM_V_Scheduled_Jobs;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> ScheduleId
        {
            get
            {
                return _ScheduleId;
            }
            set
            {
                // Unlike the key setters below, this setter has no equality check, so assigning
                // the value it already holds still raises both change notices and both hooks.
                OnScheduleIdChanging(value);
                // ReportPropertyChanging comes before the store so the change tracker can record
                // the value being replaced; ReportPropertyChanged follows it to complete the
                // change.
                ReportPropertyChanging("ScheduleId");
                // The Nullable<int> overload of SetValidValue accepts null, in line with
                // IsNullable=true on this property.
                _ScheduleId = StructuralObject.SetValidValue(value, "ScheduleId");
                ReportPropertyChanged("ScheduleId");
                OnScheduleIdChanged();
            }
        }
        /// <summary>
        /// Backing field; null until a value is assigned, since the factory does not set it.
        /// </summary>
        private global::System.Nullable<global::System.Int32> _ScheduleId;
        /// <summary>
        /// When no other part of this partial class implements these hooks, the calls to them do
        /// nothing; an implementation of the Changing hook sees the new value before it is stored.
        /// </summary>
        partial void OnScheduleIdChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnScheduleIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String JobName
        {
            get
            {
                return _JobName;
            }
            set
            {
                // The equality guard skips the whole notify-and-store sequence when the value is
                // unchanged; because JobName is a key property, this lets a caller reassign the
                // same name to a tracked entity without hitting the key-change rejection. String
                // != compares contents, ordinal and case-sensitive.
                if (_JobName != value)
                {
                    OnJobNameChanging(value);
                    ReportPropertyChanging("JobName");
                    // The false argument forbids null: assigning null throws a ConstraintException
                    // and the field keeps its old value.
                    _JobName = StructuralObject.SetValidValue(value, false, "JobName");
                    ReportPropertyChanged("JobName");
                    OnJobNameChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the first key column; the same guard, notify and store pattern repeats
        /// for every key property below.
        /// </summary>
        private global::System.String _JobName;
        partial void OnJobNameChanging(global::System.String value);
        partial void OnJobNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JobID
        {
            get
            {
                return _JobID;
            }
            set
            {
                // Guid != compares all sixteen bytes, so only an identical identifier skips the
                // update.
                if (_JobID != value)
                {
                    OnJobIDChanging(value);
                    ReportPropertyChanging("JobID");
                    _JobID = StructuralObject.SetValidValue(value, "JobID");
                    ReportPropertyChanged("JobID");
                    OnJobIDChanged();
                }
            }
        }
        private global::System.Guid _JobID;
        partial void OnJobIDChanging(global::System.Guid value);
        partial void OnJobIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String CategoryName
        {
            get
            {
                return _CategoryName;
            }
            set
            {
                // A key string like JobName: a null assignment throws and an unchanged value is
                // skipped. No check here relates the text to the EnumJobCategory names.
                if (_CategoryName != value)
                {
                    OnCategoryNameChanging(value);
                    ReportPropertyChanging("CategoryName");
                    _CategoryName = StructuralObject.SetValidValue(value, false, "CategoryName");
                    ReportPropertyChanged("CategoryName");
                    OnCategoryNameChanged();
                }
            }
        }
        private global::System.String _CategoryName;
        partial void OnCategoryNameChanging(global::System.String value);
        partial void OnCategoryNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte JobEnabled
        {
            get
            {
                return _JobEnabled;
            }
            set
            {
                // JobEnabled is held as a Byte rather than a bool; any value from 0 to 255 is
                // stored as given, with no mapping to true or false.
                if (_JobEnabled != value)
                {
                    OnJobEnabledChanging(value);
                    ReportPropertyChanging("JobEnabled");
                    _JobEnabled = StructuralObject.SetValidValue(value, "JobEnabled");
                    // ReportPropertyChanged gets the same literal name as ReportPropertyChanging;
                    // Entity Framework pairs the two calls by name and throws if they do not
                    // match.
                    ReportPropertyChanged("JobEnabled");
                    OnJobEnabledChanged();
                }
            }
        }
        private global::System.Byte _JobEnabled;
        partial void OnJobEnabledChanging(global::System.Byte value);
        partial void OnJobEnabledChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime date_created
        {
            get
            {
                return _date_created;
            }
            set
            {
                // DateTime != compares ticks only, so two values with the same clock reading but a
                // different Kind count as equal, and the second assignment is skipped.
                if (_date_created != value)
                {
                    Ondate_createdChanging(value);
                    ReportPropertyChanging("date_created");
                    // No time-zone conversion or change of Kind happens in this class; the value
                    // is kept as passed in.
                    _date_created = StructuralObject.SetValidValue(value, "date_created");
                    ReportPropertyChanged("date_created");
                    Ondate_createdChanged();
                }
            }
        }
        private global::System.DateTime _date_created;
        partial void Ondate_createdChanging(global::System.DateTime value);
        partial void Ondate_createdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ScheduleName
        {
            get
            {
                return _ScheduleName;
            }
            set
            {
                if (_ScheduleName != value)
                {
                    OnScheduleNameChanging(value);
                    ReportPropertyChanging("ScheduleName");
                    // This is the third of the three non-nullable string keys, so a row's identity
                    // depends on this name together with the job fields above.
                    _ScheduleName = StructuralObject.SetValidValue(value, false, "ScheduleName");
                    ReportPropertyChanged("ScheduleName");
                    OnScheduleNameChanged();
                }
            }
        }
        private global::System.String _ScheduleName;
        partial void OnScheduleNameChanging(global::System.String value);
        partial void OnScheduleNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime ScheduleCreated
        {
            get
            {
                return _ScheduleCreated;
            }
            set
            {
                if (_ScheduleCreated != value)
                {
                    OnScheduleCreatedChanging(value);
                    ReportPropertyChanging("ScheduleCreated");
                    // ScheduleCreated is separate from date_created; both are key columns, so two
                    // rows that differ only in these timestamps are distinct entities.
                    _ScheduleCreated = StructuralObject.SetValidValue(value, "ScheduleCreated");
                    ReportPropertyChanged("ScheduleCreated");
                    OnScheduleCreatedChanged();
                }
            }
        }
        private global::System.DateTime _ScheduleCreated;
        partial void OnScheduleCreatedChanging(global::System.DateTime value);
        partial void OnScheduleCreatedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FreqType
        {
            get
            {
                return _FreqType;
            }
            set
            {
                if (_FreqType != value)
                {
                    OnFreqTypeChanging(value);
                    ReportPropertyChanging("FreqType");
                    // FreqType and freq_interval are raw integers; this class stores them without
                    // range checks or interpretation.
                    _FreqType = StructuralObject.SetValidValue(value, "FreqType");
                    ReportPropertyChanged("FreqType");
                    OnFreqTypeChanged();
                }
            }
        }
        private global::System.Int32 _FreqType;
        partial void OnFreqTypeChanging(global::System.Int32 value);
        partial void OnFreqTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ActiveStartDate
        {
            get
            {
                return _ActiveStartDate;
            }
            set
            {
                if (_ActiveStartDate != value)
                {
                    OnActiveStartDateChanging(value);
                    ReportPropertyChanging("ActiveStartDate");
                    // ActiveStartDate and ActiveStartTime are Int32 values rather than DateTime;
                    // any conversion into dates is left to callers, and this setter accepts any
                    // Int32.
                    _ActiveStartDate = StructuralObject.SetValidValue(value, "ActiveStartDate");
                    ReportPropertyChanged("ActiveStartDate");
                    OnActiveStartDateChanged();
                }
            }
        }
        private global::System.Int32 _ActiveStartDate;
        partial void OnActiveStartDateChanging(global::System.Int32 value);
        partial void OnActiveStartDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ActiveStartTime
        {
            get
            {
                return _ActiveStartTime;
            }
            set
            {
                if (_ActiveStartTime != value)
                {
                    OnActiveStartTimeChanging(value);
                    ReportPropertyChanging("ActiveStartTime");
                    // The start time is stored on its own, independent of ActiveStartDate; nothing
                    // here combines the two.
                    _ActiveStartTime = StructuralObject.SetValidValue(value, "ActiveStartTime");
                    ReportPropertyChanged("ActiveStartTime");
                    OnActiveStartTimeChanged();
                }
            }
        }
        private global::System.Int32 _ActiveStartTime;
        partial void OnActiveStartTimeChanging(global::System.Int32 value);
        partial void OnActiveStartTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ActiveEndDate
        {
            get
            {
                return _ActiveEndDate;
            }
            set
            {
                if (_ActiveEndDate != value)
                {
                    OnActiveEndDateChanging(value);
                    ReportPropertyChanging("ActiveEndDate");
                    // The end of the active window is held the same way as its start, as two Int32
                    // values, with no check that the end comes after the start.
                    _ActiveEndDate = StructuralObject.SetValidValue(value, "ActiveEndDate");
                    ReportPropertyChanged("ActiveEndDate");
                    OnActiveEndDateChanged();
                }
            }
        }
        private global::System.Int32 _ActiveEndDate;
        partial void OnActiveEndDateChanging(global::System.Int32 value);
        partial void OnActiveEndDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ActiveEndTime
        {
            get
            {
                return _ActiveEndTime;
            }
            set
            {
                if (_ActiveEndTime != value)
                {
                    OnActiveEndTimeChanging(value);
                    ReportPropertyChanging("ActiveEndTime");
                    _ActiveEndTime = StructuralObject.SetValidValue(value, "ActiveEndTime");
                    ReportPropertyChanged("ActiveEndTime");
                    OnActiveEndTimeChanged();
                }
            }
        }
        private global::System.Int32 _ActiveEndTime;
        partial void OnActiveEndTimeChanging(global::System.Int32 value);
        partial void OnActiveEndTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 NextRunDate
        {
            get
            {
                return _NextRunDate;
            }
            set
            {
                if (_NextRunDate != value)
                {
                    OnNextRunDateChanging(value);
                    ReportPropertyChanging("NextRunDate");
                    // NextRunDate and NextRunTime are also key columns, so on a tracked entity a
                    // changed next-run value cannot be written back through these setters.
                    _NextRunDate = StructuralObject.SetValidValue(value, "NextRunDate");
                    ReportPropertyChanged("NextRunDate");
                    OnNextRunDateChanged();
                }
            }
        }
        private global::System.Int32 _NextRunDate;
        partial void OnNextRunDateChanging(global::System.Int32 value);
        partial void OnNextRunDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 NextRunTime
        {
            get
            {
                return _NextRunTime;
            }
            set
            {
                if (_NextRunTime != value)
                {
                    // As with every property, the Changing hook runs before
                    // ReportPropertyChanging, so an implementation that throws there leaves both
                    // the stored value and the tracker untouched.
                    OnNextRunTimeChanging(value);
                    ReportPropertyChanging("NextRunTime");
                    _NextRunTime = StructuralObject.SetValidValue(value, "NextRunTime");
                    ReportPropertyChanged("NextRunTime");
                    OnNextRunTimeChanged();
                }
            }
        }
        private global::System.Int32 _NextRunTime;
        partial void OnNextRunTimeChanging(global::System.Int32 value);
        partial void OnNextRunTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 freq_interval
        {
            get
            {
                return _freq_interval;
            }
            set
            {
                // This follows the same guard, notify and store sequence as the other key
                // properties. The lowercase name is the exact string passed to the change notices
                // and has to match the model's property name.
                if (_freq_interval != value)
                {
                    Onfreq_intervalChanging(value);
                    ReportPropertyChanging("freq_interval");
                    _freq_interval = StructuralObject.SetValidValue(value, "freq_interval");
                    ReportPropertyChanged("freq_interval");
                    Onfreq_intervalChanged();
                }
            }
        }
        private global::System.Int32 _freq_interval;
        partial void Onfreq_intervalChanging(global::System.Int32 value);
        partial void Onfreq_intervalChanged();

        #endregion
    }
}
