using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// report execution results
    /// </summary>
    public partial class ReportViewDO : BaseDO
    {
        #region properties
        /// <summary>
        /// Report type
        /// </summary>
        public virtual string ViewType
        {
            get;
            set;
        }
        /// <summary>
        /// Schedule report or not
        /// </summary>
        public virtual bool AutoGen
        {
            get;
            set;
        }
        /// <summary>
        /// filter condition for report
        /// </summary>
        public virtual string FilterData
        {
            get;
            set;
        }
        /// <summary>
        /// Report Type
        /// </summary>
        public virtual string FunctionType
        {
            get;
            set;
        }

        /// <summary>
        /// No summary; holds the user ID as a string.
        /// </summary>
        public virtual string UserID
        {
            get;
            set;
        }
        /// <summary>
        /// Filter period
        /// </summary>
        public virtual bool UseWholePeriod
        {
            get;
            set;
        }
        /// <summary>
        /// create time
        /// </summary>
        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }
        /// <summary>
        /// report name
        /// </summary>
        public virtual string ReportTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a report with no job task has null here.
        /// </summary>
        public virtual Nullable<System.Guid> JobTaskID
        {
            get;
            set;
        }
        /// <summary>
        /// view physical name
        /// </summary>
        public virtual string PhysicalName
        {
            get;
            set;
        }
        /// <summary>
        /// report counter
        /// </summary>
        public virtual int Counter
        {
            // Plain int, so it is zero until set.
            get;
            set;
        }
        /// <summary>
        /// Reporting period
        /// </summary>
        public virtual string PeriodDurationName
        {
            get;
            set;
        }
        /// <summary>
        /// report generating schedule ID
        /// </summary>
        public virtual Nullable<int> ScheduleID
        {
            // Nullable, so a report with no schedule has null here.
            get;
            set;
        }
        #endregion
        #region constructors
        public ReportViewDO() : base()
        {
        }
        #endregion


    }
}
