/*
 * Holds one competency record as flat values: an active flag, status, note, operator ID text,
 * observer fields, and completion and transfer dates. It has no keys or navigation objects, so
 * nothing in this class joins it to other records.
 */
using System;
using System.ServiceModel;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;

namespace Cytebex.POC.Framework
{
    public class OperatorCompetencyDO: BaseDO
    {
        #region Primitive Properties
    
        /// <summary>
        /// Nullable, so an unset value stays distinct from false, unlike the plain bool Active on
        /// the criteria classes.
        /// </summary>
        public virtual Nullable<bool> Active
        {
            get;
            set;
        }
    
        public virtual string Status
        {
            get;
            set;
        }
    
        public virtual string Note
        {
            get;
            set;
        }
    
        public virtual string OperatorID
        {
            get;
            set;
        }
    
        public virtual Nullable<System.DateTimeOffset> CreateTime
        {
            get;
            set;
        }
    
        /// <summary>
        /// CompleteDate and StatusTransferDate are DateTime, which carries no UTC offset, while
        /// CreateTime is a DateTimeOffset.
        /// </summary>
        public virtual Nullable<System.DateTime> CompleteDate
        {
            get;
            set;
        }
    
        public virtual Nullable<bool> StatusTransferred
        {
            get;
            set;
        }
    
        public virtual Nullable<System.DateTime> StatusTransferDate
        {
            get;
            set;
        }
    
        public virtual string OberverName
        {
            get;
            set;
        }
    
        /// <summary>
        /// The public property is nullable and so is its backing field.
        /// </summary>
        public virtual Nullable<bool> ObserverRequired
        {
            // Reads and writes the field directly, with no change check, unlike the key setters in
            // the other classes.
            get { return _ObserverRequired; }
            set { _ObserverRequired = value; }
        }
        private Nullable<bool> _ObserverRequired;

        #endregion
    }
}
