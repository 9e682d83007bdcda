/*
 * Associates an analyte with a code of a given type and property measured, for one specimen type,
 * along with enable, default and creation-time values. Unlike the nullable keys elsewhere,
 * SpecimenTypeID and AnalytePKID are plain longs that start at 0; SpecimenTypeID is public while
 * AnalytePKID is protected. Each key setter clears its navigation object when the new key differs
 * from that object's ID. The navigation setters store references only and leave the keys alone.
 */
namespace Cytebex.POC.Framework
{
    using System;
    
    
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public partial class AnalyteUniversalCodeDO : BaseDO
    {
        /// <summary>
        /// Because these keys are non-nullable, 0 rather than null is the unset value, and setting
        /// a key to 0 on a new object is a no-op.
        /// </summary>
        private long _specimenTypeID;
        private long _analytePKID;
        private bool _IsDefault;
        private AnalyteDO _analyte;
        private SpecimenTypeDO _specimenType;
        #region Primitive Properties
        public virtual string Type
        {
            get;
            set;
        }
        public virtual string Code
        {
            get;
            set;
        }
        public virtual long SpecimenTypeID
        {
            get
            {
                return _specimenTypeID;
            }
            set
            {
                // Example: with a SpecimenType whose ID is 5 attached and the key still 0, setting
                // 5 keeps the object, while setting 7 clears it and stores 7.
                if (_specimenTypeID != value)
                {
                    if (SpecimenType != null && SpecimenType.ID != value)
                    {
                        SpecimenType = null;
                    }
                    _specimenTypeID = value;
                }
            }
        }
        protected virtual long AnalytePKID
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
        /// <summary>
        /// 数据类型
        /// </summary>
        public virtual string PropertyMeasured
        {
            get;
            set;
        }
        public virtual bool Enable
        {
            get;
            set;
        }
        public virtual System.Nullable<System.DateTimeOffset> CreateTime
        {
            get;
            set;
        }
        /// <summary>
        /// ISDefault stores any value directly, with no change check and no link to another member.
        /// </summary>
        public virtual bool ISDefault
        {
            get
            {
                return _IsDefault;
            }
            set
            {
                _IsDefault = value;
            }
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
                if (!object.ReferenceEquals(_analyte, value))
                {
                    _analyte = value;
                }
            }
        }
        public virtual SpecimenTypeDO SpecimenType
        {
            get
            {
                return _specimenType;
            }
            set
            {
                if (!object.ReferenceEquals(_specimenType, value))
                {
                    _specimenType = value;
                }
            }
        }

        #endregion
    }
}
