/*
 * UnitDO holds a unit's conversion factor, status and creation time, plus its links to an analyte,
 * a unit type and collections of analyte unit configs and range limits, on top of BaseDO. Each
 * link is a pair: a protected key and a public navigation reference. The key setters keep the pair
 * consistent by clearing a loaded reference whose ID no longer matches the new key. The navigation
 * and collection setters store only the given reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Cytebex.POC.Framework
{
    /// <summary>
    /// DataObject for the Unit data object.
    /// </summary>
    public partial class UnitDO
        : BaseDO
    {
        /// <summary>
        /// Unlike the unit type key, this key is a plain long, so it reads 0 until set and can
        /// never be null.
        /// </summary>
        private long _analytePKID;
        private System.Nullable<System.Int64> _unitTypePKID;
        public virtual System.Nullable<decimal> ConvertFactor { get; set; }
        /// <summary>
        /// Protected Foreign key for the 
        /// Unit ==> Analyte relationship.
        /// </summary>
        protected virtual long AnalytePKID
        {
            get { return _analytePKID; }
            set
            {
                // Assigning the same key again does nothing, so a loaded Analyte is left alone.
                if (_analytePKID != value)
                {
                    // For example, with Analyte.ID 5 and a new key of 7, the Analyte is dropped so
                    // it isn't paired with the wrong key; a new key of 5 keeps it.
                    if (this.Analyte != null && this.Analyte.ID != value)
                    {
                        this.Analyte = null;
                    }
                    // The key is stored whether or not the reference was cleared.
                    _analytePKID = value;
                }
            }
        }
        /// <summary>
        /// Protected Foreign key for the 
        /// Unit ==> UnitType relationship.
        /// </summary>
        protected virtual System.Nullable<System.Int64> UnitTypePKID
        {
            get { return _unitTypePKID; }
            set
            {
                if (_unitTypePKID != value)
                {
                    // The same rule as for the analyte key: a loaded UnitType stays only when its
                    // ID equals the new key.
                    if (this.UnitType != null && this.UnitType.ID != value)
                    {
                        this.UnitType = null;
                    }
                    _unitTypePKID = value;
                }
            }
        }
        /// <summary>
        /// Time of creation/last modification.
        /// </summary>
        public virtual System.Nullable<System.DateTimeOffset> CreateTime { get; set; }
        public virtual System.Nullable<bool> Status { get; set; }
        private AnalyteDO _analyte;
        /// <summary>
        /// Public property for the UnitDO ==> AnalyteDO relationship.
        /// </summary>
        public virtual AnalyteDO Analyte
        {
            get { return _analyte; }
            set
            {
                // The test is reference equality, so a different instance with the same ID still
                // replaces the stored one.
                if (!(object.ReferenceEquals(_analyte, value)))
                {
                    _analyte = value;
                }
            }
        }
        private System.Collections.Generic.ICollection<AnalyteUnitConfigDO> _analyteUnitConfigs;
        /// <summary>
        /// Public property for the UnitDO ==> AnalyteUnitConfigDO relationship.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<AnalyteUnitConfigDO> AnalyteUnitConfigs
        {
            get
            {
                return this._analyteUnitConfigs;
            }
            set
            {
                // The given collection instance itself is stored, so later changes to it show
                // through this property.
                if ((object.ReferenceEquals(this._analyteUnitConfigs, value) != true))
                {
                    this._analyteUnitConfigs = value;
                }
            }
        }
        private UnitTypeDO _unitType;
        /// <summary>
        /// Public property for the UnitDO ==> UnitTypeDO relationship.
        /// </summary>
        public virtual UnitTypeDO UnitType
        {
            get { return _unitType; }
            set
            {
                if (!(object.ReferenceEquals(_unitType, value)))
                {
                    _unitType = value;
                }
            }
        }
        private System.Collections.Generic.ICollection<AnalyteRangeLimitDO> _torreLixAnalyteRangeLimits;
        /// <summary>
        /// Public property for the UnitDO ==> AnalyteRangeLimitDO relationship.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<AnalyteRangeLimitDO> TORRELIXAnalyteRangeLimits
        {
            get
            {
                return this._torreLixAnalyteRangeLimits;
            }
            set
            {
                if ((object.ReferenceEquals(this._torreLixAnalyteRangeLimits, value) != true))
                {
                    this._torreLixAnalyteRangeLimits = value;
                }
            }
        }
    }
}
