/*
 * Describes one analyte: its names, value type, numbering and ordering fields, instrument and
 * measurable limits, precision and timestamps. It also holds two optional parents, an analyte
 * group and a device, and child collections for panels, unit configs, QC and simulator
 * definitions, units, test items, range limits, cartridge types, methods, device models and
 * universal codes. When a parent key changes, it clears a loaded parent whose ID differs, while
 * navigation setters only swap references. None of the scalar setters call SetState, so changing
 * them leaves State as it was.
 */
using System;
using System.Collections.Generic;
using System.Data.Spatial;
namespace Cytebex.POC.Framework
{
    public class AnalyteDO:BaseDO
    {
        private Nullable<long> _analyteGroupPKID;
        private Nullable<long> _devicePKID;
        private AnalyteGroupDO _analyteGroup;
        private DeviceDO _device;

        /// <summary>
        /// NickName and AlternateNickName are plain strings returned untrimmed, unlike the
        /// inherited Name, which BaseDO trims on read.
        /// </summary>
        public virtual string NickName { get; set; }
    
        public virtual Nullable<bool> Active { get; set; }
    
        public virtual string type { get; set; }
    
        public virtual string ValueType { get; set; }
    
        public virtual Nullable<int> AnalyteNumber { get; set; }
    
        public virtual Nullable<int> AnalyteOrder { get; set; }
    
        /// <summary>
        /// InstrumentHigh and InstrumentLow are independent nullable values, and no check here
        /// keeps low below high. The same holds for MeasurableHighLimit and MeasurableLowLimit.
        /// </summary>
        public virtual Nullable<decimal> InstrumentHigh { get; set; }
    
        public virtual Nullable<decimal> InstrumentLow { get; set; }
    
        public virtual Nullable<bool> Status { get; set; }
    
        /// <summary>
        /// BaseDO.Clone skips CreateTime, so a clone gets null here. LastModified is not in that
        /// skip list and is copied.
        /// </summary>
        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }
    
        public virtual Nullable<int> AnalyteGroupOrder { get; set; }
    
        /// <summary>
        /// Example: with key 2 and AnalyteGroup.ID 2, setting 3 clears AnalyteGroup and stores 3.
        /// Setting null clears it too, since a long never equals null.
        /// </summary>
        protected virtual Nullable<long> AnalyteGroupPKID
        {
            get { return _analyteGroupPKID; }
            set
            {
                if (_analyteGroupPKID != value)
                {
                    if (AnalyteGroup != null && AnalyteGroup.ID != value)
                    {
                        AnalyteGroup = null;
                    }
                    _analyteGroupPKID = value;
                }
            }
        }
    
        public virtual string ReportName { get; set; }
    
        /// <summary>
        /// BaseDO.Clone finds target properties by name with a public-only lookup. It therefore
        /// does not copy this protected key, and the clone keeps null here.
        /// </summary>
        protected virtual Nullable<long> DevicePKID
        {
            get { return _devicePKID; }
            set
            {
                if (_devicePKID != value)
                {
                    if (Device != null && Device.ID != value)
                    {
                        Device = null;
                    }
                    _devicePKID = value;
                }
            }
        }
    
        public virtual Nullable<int> Precision { get; set; }
    
        public virtual Nullable<System.DateTimeOffset> LastModified { get; set; }
    
        public virtual Nullable<int> ReportOrder { get; set; }
    
        public virtual string AlternateNickName { get; set; }
    
        public virtual Nullable<decimal> MeasurableHighLimit { get; set; }
    
        public virtual Nullable<decimal> MeasurableLowLimit { get; set; }

		#region Navigation properties
		
		/// <summary>
		/// Collection setters store the new reference only if it differs, and null is allowed.
		/// Nothing here creates an empty collection, so readers must handle null. Clone copies
		/// these references, so the clone shares the same collection instances.
		/// </summary>
		private ICollection<AnalyteByPanelDO> _analyteByPanels;
		public virtual ICollection<AnalyteByPanelDO> AnalyteByPanels
		{
			get { return _analyteByPanels; }
			set
			{
				if (!ReferenceEquals(_analyteByPanels, value))
				{
		            _analyteByPanels = value;
	            }
	        }
		}

		/// <summary>
		/// An object whose ID differs from AnalyteGroupPKID is accepted as is, which leaves the key
		/// and the parent out of step.
		/// </summary>
		public virtual AnalyteGroupDO AnalyteGroup
		{
			get { return _analyteGroup; }
			set
			{
				if (!ReferenceEquals(_analyteGroup, value))
				{
		            _analyteGroup = value;
	            }
	        }
		}
		
		private ICollection<AnalyteUnitConfigDO> _analyteUnitConfigs;
		public virtual ICollection<AnalyteUnitConfigDO> AnalyteUnitConfigs
		{
			get { return _analyteUnitConfigs; }
			set
			{
				if (!ReferenceEquals(_analyteUnitConfigs, value))
				{
		            _analyteUnitConfigs = value;
	            }
	        }
		}
		
		private ICollection<QCAnalyteDefDO> _qCAnalyteDefs;
		public virtual ICollection<QCAnalyteDefDO> QCAnalyteDefs
		{
			get { return _qCAnalyteDefs; }
			set
			{
				if (!ReferenceEquals(_qCAnalyteDefs, value))
				{
		            _qCAnalyteDefs = value;
	            }
	        }
		}
		
		private ICollection<SimulatorAnalyteDefDO> _simulatorAnalyteDefs;
		public virtual ICollection<SimulatorAnalyteDefDO> SimulatorAnalyteDefs
		{
			get { return _simulatorAnalyteDefs; }
			set
			{
				if (!ReferenceEquals(_simulatorAnalyteDefs, value))
				{
		            _simulatorAnalyteDefs = value;
	            }
	        }
		}
		
		private ICollection<SimulatorRecordItemDO> _simulatorRecordItems;
		public virtual ICollection<SimulatorRecordItemDO> SimulatorRecordItems
		{
			get { return _simulatorRecordItems; }
			set
			{
				if (!ReferenceEquals(_simulatorRecordItems, value))
				{
		            _simulatorRecordItems = value;
	            }
	        }
		}
		
		private ICollection<UnitDO> _units;
		public virtual ICollection<UnitDO> Units
		{
			get { return _units; }
			set
			{
				if (!ReferenceEquals(_units, value))
				{
		            _units = value;
	            }
	        }
		}
		
		private ICollection<TestItemDO> _testItems;
		public virtual ICollection<TestItemDO> TestItems
		{
			get { return _testItems; }
			set
			{
				if (!ReferenceEquals(_testItems, value))
				{
		            _testItems = value;
	            }
	        }
		}

		/// <summary>
		/// Assigning a device does not touch DevicePKID. A later change of that key to a different
		/// ID clears the device again.
		/// </summary>
		public virtual DeviceDO Device
		{
			get { return _device; }
			set
			{
				if (!ReferenceEquals(_device, value))
				{
		            _device = value;
	            }
	        }
		}
		
		private ICollection<AnalyteRangeLimitDO> _analyteRangeLimits;
		public virtual ICollection<AnalyteRangeLimitDO> AnalyteRangeLimits
		{
			get { return _analyteRangeLimits; }
			set
			{
				if (!ReferenceEquals(_analyteRangeLimits, value))
				{
		            _analyteRangeLimits = value;
	            }
	        }
		}
		
		private ICollection<AnalyteByCartridgeTypeDO> _analyteByCartridgeTypes;
		public virtual ICollection<AnalyteByCartridgeTypeDO> AnalyteByCartridgeTypes
		{
			get { return _analyteByCartridgeTypes; }
			set
			{
				if (!ReferenceEquals(_analyteByCartridgeTypes, value))
				{
		            _analyteByCartridgeTypes = value;
	            }
	        }
		}
		
		private ICollection<MethodAnalyteDO> _methodAnalytes;
		public virtual ICollection<MethodAnalyteDO> MethodAnalytes
		{
			get { return _methodAnalytes; }
			set
			{
				if (!ReferenceEquals(_methodAnalytes, value))
				{
		            _methodAnalytes = value;
	            }
	        }
		}
		
		private ICollection<AnalyteByDeviceModelDO> _analyteByDeviceModels;
		public virtual ICollection<AnalyteByDeviceModelDO> AnalyteByDeviceModels
		{
			get { return _analyteByDeviceModels; }
			set
			{
				if (!ReferenceEquals(_analyteByDeviceModels, value))
				{
		            _analyteByDeviceModels = value;
	            }
	        }
		}
		
		private ICollection<AnalyteUniversalCodeDO> _analyteUniversalCodes;
		public virtual ICollection<AnalyteUniversalCodeDO> AnalyteUniversalCodes
		{
			get { return _analyteUniversalCodes; }
			set
			{
				if (!ReferenceEquals(_analyteUniversalCodes, value))
				{
		            _analyteUniversalCodes = value;
	            }
	        }
		}
		#endregion
    }
}
