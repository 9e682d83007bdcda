using System.Collections.Generic;
using System;
using System.Runtime.Serialization;
namespace Cytebex.POC.Framework
{
    /// <summary>
    /// DataObject for the TestType data object.
    /// </summary>
    [DataContract]
    public partial class TestTypeDO
        : BaseDO
    {
        /// <summary>
        /// Displays whether or not the test type should be displayed
        /// in the Chart.
        /// </summary>
        public virtual string Chartable { get; set; }
        /// <summary>
        /// Time of creation/last modification.
        /// </summary>
        public virtual System.Nullable<System.DateTimeOffset> CreateTime { get; set; }
        /// <summary>
        /// Defaults to true, so a new test type counts as active unless explicitly retired.
        /// </summary>
        private bool _Active = true;
        /// <summary>
        /// Whether or not the item is "active".  A false
        /// indicates that it has been retired.
        /// </summary>
        public virtual System.Nullable<bool> Active
        {
            // Never returns null: a fresh object reports true until set otherwise.
            get { return new System.Nullable<bool>(_Active); }
            set
            {
                // A null assignment is ignored, so Active cannot be cleared and keeps its last
                // value, true by default.
                if (value != null)
                {
                    _Active = value.Value;
                }
            }
        }
        /// <summary>
        /// The related collections start as null; callers must assign one before adding items or
        /// check for null when reading.
        /// </summary>
        private System.Collections.Generic.ICollection<TestRecordDO> _testRecords;
        /// <summary>
        /// Public property for the TestTypeDO ==> TestRecordDO relationship.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<TestRecordDO> TestRecords
        {
            get
            {
                return this._testRecords;
            }
            set
            {
                // Only a different collection instance replaces the field; reassigning the same
                // instance changes nothing.
                if ((object.ReferenceEquals(this._testRecords, value) != true))
                {
                    this._testRecords = value;
                }
            }
        }
        private System.Collections.Generic.ICollection<QCFileDefDO> _qCFileDefs;
        /// <summary>
        /// Public property for the TestTypeDO ==> QCFileDefDO relationship.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<QCFileDefDO> QCFileDefs
        {
            get
            {
                return this._qCFileDefs;
            }
            set
            {
                if ((object.ReferenceEquals(this._qCFileDefs, value) != true))
                {
                    this._qCFileDefs = value;
                }
            }
        }
        private System.Collections.Generic.ICollection<ConsumptionDO> _consumptions;
        /// <summary>
        /// Public property for the TestTypeDO ==> ConsumptionDO relationship.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<ConsumptionDO> Consumptions
        {
            get
            {
                return this._consumptions;
            }
            set
            {
                if ((object.ReferenceEquals(this._consumptions, value) != true))
                {
                    this._consumptions = value;
                }
            }
        }
        private System.Collections.Generic.ICollection<AutoPanelConfigDO> _autoPanelConfigs;
        /// <summary>
        /// Public property for the TestTypeDO ==> AutoPanelConfigDO relationship.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<AutoPanelConfigDO> AutoPanelConfigs
        {
            get
            {
                return this._autoPanelConfigs;
            }
            set
            {
                if ((object.ReferenceEquals(this._autoPanelConfigs, value) != true))
                {
                    this._autoPanelConfigs = value;
                }
            }
        }
        /// <summary>
        /// QCLevels follows the same null-until-assigned rule as the other collections of this
        /// type.
        /// </summary>
        private System.Collections.Generic.ICollection<QCLevelDO> _qCLevels;
        /// <summary>
        /// Public property for the TestTypeDO ==> QCLevelDO relationship.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<QCLevelDO> QCLevels
        {
            get
            {
                return this._qCLevels;
            }
            set
            {
                if ((object.ReferenceEquals(this._qCLevels, value) != true))
                {
                    this._qCLevels = value;
                }
            }
        }
    }
}
