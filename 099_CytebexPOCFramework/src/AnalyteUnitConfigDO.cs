/*
 * Links an analyte to a unit and records a creation time. Each link is stored as a protected
 * nullable key plus a navigation object. Changing a key to a value that differs from the attached
 * object's ID clears that object first, while assigning a navigation object leaves the key as it
 * is. The class carries no data-contract attributes, and its suppression attribute silences the
 * code-analysis rule about overridable calls in constructors.
 */
namespace Cytebex.POC.Framework
{
    using System;
    
    
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public partial class AnalyteUnitConfigDO : BaseDO
    {
        private System.Nullable<long> _analytePKID;
        private System.Nullable<long> _unitPKID;
        private AnalyteDO _analyte;
        private UnitDO _unit;
        #region Primitive Properties
        protected virtual System.Nullable<long> AnalytePKID
        {
            get
            {
                return _analytePKID;
            }
            set
            {
                // Equal values, including null replaced by null, return early. Example: with
                // Analyte.ID 3, setting the key to 3 keeps Analyte; setting it to 8 clears
                // Analyte.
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
        protected virtual System.Nullable<long> UnitPKID
        {
            get
            {
                return _unitPKID;
            }
            set
            {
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
                // The reference check makes reassigning the same object a no-op; a different
                // object is stored without regard to AnalytePKID.
                if (!object.ReferenceEquals(_analyte, value))
                {
                    _analyte = value;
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
