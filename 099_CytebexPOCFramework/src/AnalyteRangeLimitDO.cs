/*
 * Holds one range limit: a range type with optional Low and High decimal bounds, plus a status and
 * a creation time, linked to an analyte, an analyte range and a unit. Each link is kept twice, as
 * a protected nullable key and as a navigation object. Each key setter clears its navigation
 * object when the new key no longer matches that object's ID. The navigation setters store only
 * the reference and never touch the key. Because the class carries DataContract, RangeType, Low
 * and High are the only members declared here that carry DataMember.
 */
namespace Cytebex.POC.Framework
{
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    [DataContractAttribute()]
    public partial class AnalyteRangeLimitDO : BaseDO
    {
        private System.Nullable<long> _unitPKID;
        private System.Nullable<long> _analyteRangePKID;
        private System.Nullable<long> _analytePKID;
        private AnalyteDO _analyte;
        private AnalyteRangeDO _analyteRange;
        private UnitDO _unit;
        #region Primitive Properties
        protected virtual System.Nullable<long> UnitPKID
        {
            get
            {
                return _unitPKID;
            }
            set
            {
                // An unchanged value returns at once, so assigning the same key again never clears
                // Unit. Example: with Unit.ID 4, setting UnitPKID from null to 4 keeps Unit;
                // setting it afterwards to 9 sets Unit to null and stores 9.
                if (_unitPKID != value)
                {
                    if (Unit != null && Unit.ID != value)
                    {
                        Unit = null;
                    }
                    _unitPKID = value;
                }
            }
        }
        protected virtual System.Nullable<long> AnalyteRangePKID
        {
            get
            {
                return _analyteRangePKID;
            }
            set
            {
                if (_analyteRangePKID != value)
                {
                    // The range link follows the same rule. A new key that differs from
                    // AnalyteRange.ID clears AnalyteRange before the key is stored, so a key
                    // change never leaves an older, mismatched range object attached.
                    if (AnalyteRange != null && AnalyteRange.ID != value)
                    {
                        AnalyteRange = null;
                    }
                    _analyteRangePKID = value;
                }
            }
        }

        protected virtual System.Nullable<long> AnalytePKID
        {
            get
            {
                return _analytePKID;
            }
            set
            {
                if (_analytePKID != value)
                {
                    if (this.Analyte != null && this.Analyte.ID != value)
                    {
                        this.Analyte = null;
                    }
                    _analytePKID = value;
                }
            }
        }
        [DataMemberAttribute()]
        public virtual string RangeType
        {
            get;
            set;
        }
        /// <summary>
        /// Either bound may be null, and the class stores both as given without comparing them to
        /// each other.
        /// </summary>
        [DataMemberAttribute()]
        public virtual System.Nullable<decimal> Low
        {
            get;
            set;
        }
        [DataMemberAttribute()]
        public virtual System.Nullable<decimal> High
        {
            get;
            set;
        }
        /// <summary>
        /// Status and CreateTime have no DataMember, so data-contract serialization of this class
        /// leaves them out.
        /// </summary>
        public virtual System.Nullable<bool> Status
        {
            get;
            set;
        }
        public virtual System.Nullable<System.DateTimeOffset> CreateTime
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
        public virtual AnalyteDO Analyte
        {
            get
            {
                return _analyte;
            }
            set
            {
                // Assigning a navigation object does not update the matching key; that key has to
                // be set separately if the two must agree.
                if (!object.ReferenceEquals(_analyte, value))
                {
                    _analyte = value;
                }
            }
        }
        public virtual AnalyteRangeDO AnalyteRange
        {
            get
            {
                return _analyteRange;
            }
            set
            {
                if (!object.ReferenceEquals(_analyteRange, value))
                {
                    _analyteRange = value;
                }
            }
        }
        public virtual UnitDO Unit
        {
            get
            {
                return _unit;
            }
            set
            {
                if (!object.ReferenceEquals(_unit, value))
                {
                    _unit = value;
                }
            }
        }

        #endregion
    }
}
