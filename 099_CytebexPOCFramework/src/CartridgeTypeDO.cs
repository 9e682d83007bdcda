/*
 * Describes a cartridge type: scheduling and QC settings, notification lists and flags. It also
 * links to a method, a device model and a reagent type, and holds many collections of lots,
 * records and link objects. The method, device model and reagent type keys are protected, and each
 * key setter clears its loaded object when the new key differs from that object's ID. Assigning an
 * object never writes its key. Every collection starts null and is stored by reference when
 * assigned. Only AfterInitialPassAction has a default value, and the other settings start null.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class CartridgeTypeDO : BaseDO
    {
        private long? _methodPKID;

        private long? _deviceModelPKID;

        private long? _reagentTypePKID;

        private ICollection<CartridgeLotDO> _cartridgeLots;

        private ICollection<CertAutoCriteriaDO> _certAutoCriterias;

        private ICollection<TestRecordDO> _testRecords;

        private ICollection<ConsumptionDO> _consumptions;

        private ICollection<InventoryAdminDO> _inventoryAdmins;

        private ICollection<LocationInventoryDO> _locationInventories;

        private ICollection<ReplenishDO> _replenishes;

        private ICollection<AnalyteByCartridgeTypeDO> _analyteByCartridgeTypes;

        private ICollection<PanelDO> _panels;

        private MethodDO _method;

        private ICollection<QCFileDefByCartridgeTypeDO> _qCFileDefByCartridgeTypes;

        private DeviceModelDO _deviceModel;

        private ICollection<MethodAnalyteByCartridgeTypeDO> _methodAnalyteByCartridgeTypes;

        private ICollection<CertificationByCartridgeTypeDO> _certificationByCartridgeTypes;

        private ICollection<RepeatEvaluatorByLocationDO> _repeatEvaluatorByLocations;

        private ICollection<CartridgeTypeByQCLevelDefDO> _cartridgeTypeByQCLevelDefs;

        private ICollection<RCMQCSetupDO> _rCMQCSetups;

        private ICollection<CartridgeTypeByOperatorDO> _cartridgeTypeByOperators;

        private ReagentTypeDO _reagentType;

        private ICollection<ControlTypeByCartridgeTypeDO> _controlTypeByCartridgeTypes;
        #region Primitive Properties

        public virtual DateTimeOffset? CreateTime { get; set; }

        /// <summary>
        /// Active here has no default and starts null, unlike CartridgeLotDO.Active, which starts
        /// true.
        /// </summary>
        public virtual bool? Active { get; set; }

        public virtual int? DisplayOrder { get; set; }

        /// <summary>
        /// Example: Method has ID 10 and MethodPKID is set to 11, so Method becomes null before the
        /// key is stored. If the key is already 11, the setter does nothing.
        /// </summary>
        protected virtual long? MethodPKID
        {
            get
            {
                return _methodPKID;
            }
            set
            {
                if (_methodPKID != value)
                {
                    if (Method != null && Method.ID != value)
                    {
                        Method = null;
                    }
                    _methodPKID = value;
                }
            }
        }

        /// <summary>
        /// Same pattern for DeviceModel. With no DeviceModel loaded, the key just changes.
        /// </summary>
        protected virtual long? DeviceModelPKID
        {
            get
            {
                return _deviceModelPKID;
            }
            set
            {
                if (_deviceModelPKID != value)
                {
                    if (DeviceModel != null && DeviceModel.ID != value)
                    {
                        DeviceModel = null;
                    }
                    _deviceModelPKID = value;
                }
            }
        }

        public virtual bool? IsOTE { get; set; }

        /// <summary>
        /// RepeatHoldMint and RepeatHoldTimeUnit are independent nullable values, and nothing here
        /// checks one against the other.
        /// </summary>
        public virtual int? RepeatHoldMint { get; set; }

        public virtual string RepeatHoldTimeUnit { get; set; }

        public virtual int? GracePeriodHours { get; set; }

        public virtual string RCMSchedule { get; set; }

        /// <summary>
        /// These warning and window counts are plain int? values with no range check, so zero,
        /// negative and null values are all stored.
        /// </summary>
        public virtual int? QCDueWarning { get; set; }

        public virtual int? InitialQCTimeWindow { get; set; }

        /// <summary>
        /// CartridgeTypeID is its own int? property. The key setters in the link classes compare
        /// against ID, not against this value.
        /// </summary>
        public virtual int? CartridgeTypeID { get; set; }

        public virtual string Code { get; set; }

        public virtual string PanelID { get; set; }

        /// <summary>
        /// Clears ReagentType when a new key differs from its ID. With ReagentType null, any value,
        /// including null, is stored directly.
        /// </summary>
        protected virtual long? ReagentTypePKID
        {
            get
            {
                return _reagentTypePKID;
            }
            set
            {
                if (_reagentTypePKID != value)
                {
                    if (ReagentType != null && ReagentType.ID != value)
                    {
                        ReagentType = null;
                    }
                    _reagentTypePKID = value;
                }
            }
        }

        /// <summary>
        /// A new type starts with AfterInitialPassAction "AutoActivate", and the setter keeps any
        /// value, null included.
        /// </summary>
        private string _AfterInitialPassActionValue = "AutoActivate"; //default value
        public virtual string AfterInitialPassAction
        {
            get
            {
                return _AfterInitialPassActionValue;
            }
            set
            {
                _AfterInitialPassActionValue = value;
            }
        }

        /// <summary>
        /// The email lists are single strings, and no splitting or format check happens here.
        /// </summary>
        public virtual string RCMNotificationEmailList { get; set; }

        public virtual string RCMWarningEmailList { get; set; }

        public virtual string TestingDueTime { get; set; }

        public virtual bool? TemperatureMonitorRequired { get; set; }

        public virtual bool? RCMInitialCriteriaSetupActive { get; set; }

        public virtual bool? RCMPeriodicCriteriaSetupActive { get; set; }

        public virtual bool? LocalizeName { get; set; }

        #endregion
        #region Navigation Properties

        /// <summary>
        /// Lists the lots whose cartridgeTypePKID and CartridgeType point at a type. Adding a lot
        /// here sets neither field, so the caller must keep both sides in step.
        /// </summary>
        public virtual ICollection<CartridgeLotDO> CartridgeLots
        {
            get
            {
                return _cartridgeLots;
            }
            set
            {
                if (!object.ReferenceEquals(_cartridgeLots, value))
                {
                    _cartridgeLots = value;
                }
            }
        }

        /// <summary>
        /// CertAutoCriteriaDO exposes its link back as the lower-case cartridgeType, and this
        /// collection doesn't set it.
        /// </summary>
        public virtual ICollection<CertAutoCriteriaDO> CertAutoCriterias
        {
            get
            {
                return _certAutoCriterias;
            }
            set
            {
                if (!object.ReferenceEquals(_certAutoCriterias, value))
                {
                    _certAutoCriterias = value;
                }
            }
        }

        /// <summary>
        /// TestRecords and Consumptions are also collections on CartridgeLotDO. Each side is its
        /// own list, with no syncing here.
        /// </summary>
        public virtual ICollection<TestRecordDO> TestRecords
        {
            get
            {
                return _testRecords;
            }
            set
            {
                if (!object.ReferenceEquals(_testRecords, value))
                {
                    _testRecords = value;
                }
            }
        }

        public virtual ICollection<ConsumptionDO> Consumptions
        {
            get
            {
                return _consumptions;
            }
            set
            {
                if (!object.ReferenceEquals(_consumptions, value))
                {
                    _consumptions = value;
                }
            }
        }

        /// <summary>
        /// Like every collection here, this starts null, so reading Count before a collection is
        /// assigned throws NullReferenceException.
        /// </summary>
        public virtual ICollection<InventoryAdminDO> InventoryAdmins
        {
            get
            {
                return _inventoryAdmins;
            }
            set
            {
                if (!object.ReferenceEquals(_inventoryAdmins, value))
                {
                    _inventoryAdmins = value;
                }
            }
        }

        public virtual ICollection<LocationInventoryDO> LocationInventories
        {
            get
            {
                return _locationInventories;
            }
            set
            {
                if (!object.ReferenceEquals(_locationInventories, value))
                {
                    _locationInventories = value;
                }
            }
        }

        public virtual ICollection<ReplenishDO> Replenishes
        {
            get
            {
                return _replenishes;
            }
            set
            {
                if (!object.ReferenceEquals(_replenishes, value))
                {
                    _replenishes = value;
                }
            }
        }

        public virtual ICollection<AnalyteByCartridgeTypeDO> AnalyteByCartridgeTypes
        {
            get
            {
                return _analyteByCartridgeTypes;
            }
            set
            {
                if (!object.ReferenceEquals(_analyteByCartridgeTypes, value))
                {
                    _analyteByCartridgeTypes = value;
                }
            }
        }

        /// <summary>
        /// Panels is a collection of PanelDO, separate from the string PanelID property, and
        /// nothing here ties the two together.
        /// </summary>
        public virtual ICollection<PanelDO> Panels
        {
            get
            {
                return _panels;
            }
            set
            {
                if (!object.ReferenceEquals(_panels, value))
                {
                    _panels = value;
                }
            }
        }

        /// <summary>
        /// Assigning a MethodDO leaves MethodPKID as it was, so a caller that changes the method
        /// object must also set the key to keep them matching.
        /// </summary>
        public virtual MethodDO Method
        {
            get
            {
                return _method;
            }
            set
            {
                if (!object.ReferenceEquals(_method, value))
                {
                    _method = value;
                }
            }
        }

        /// <summary>
        /// Replaced wholesale on assignment, with items never copied or checked.
        /// </summary>
        public virtual ICollection<QCFileDefByCartridgeTypeDO> QCFileDefByCartridgeTypes
        {
            get
            {
                return _qCFileDefByCartridgeTypes;
            }
            set
            {
                if (!object.ReferenceEquals(_qCFileDefByCartridgeTypes, value))
                {
                    _qCFileDefByCartridgeTypes = value;
                }
            }
        }

        /// <summary>
        /// Same one-way rule as Method: the object can change without the key changing.
        /// </summary>
        public virtual DeviceModelDO DeviceModel
        {
            get
            {
                return _deviceModel;
            }
            set
            {
                if (!object.ReferenceEquals(_deviceModel, value))
                {
                    _deviceModel = value;
                }
            }
        }

        public virtual ICollection<MethodAnalyteByCartridgeTypeDO> MethodAnalyteByCartridgeTypes
        {
            get
            {
                return _methodAnalyteByCartridgeTypes;
            }
            set
            {
                if (!object.ReferenceEquals(_methodAnalyteByCartridgeTypes, value))
                {
                    _methodAnalyteByCartridgeTypes = value;
                }
            }
        }

        public virtual ICollection<CertificationByCartridgeTypeDO> CertificationByCartridgeTypes
        {
            get
            {
                return _certificationByCartridgeTypes;
            }
            set
            {
                if (!object.ReferenceEquals(_certificationByCartridgeTypes, value))
                {
                    _certificationByCartridgeTypes = value;
                }
            }
        }

        public virtual ICollection<RepeatEvaluatorByLocationDO> RepeatEvaluatorByLocations
        {
            get
            {
                return _repeatEvaluatorByLocations;
            }
            set
            {
                if (!object.ReferenceEquals(_repeatEvaluatorByLocations, value))
                {
                    _repeatEvaluatorByLocations = value;
                }
            }
        }

        /// <summary>
        /// Each CartridgeTypeByQCLevelDefDO here has its own protected CartridgeTypePKID. Adding it
        /// to this collection sets neither that key nor its CartridgeType.
        /// </summary>
        public virtual ICollection<CartridgeTypeByQCLevelDefDO> CartridgeTypeByQCLevelDefs
        {
            get
            {
                return _cartridgeTypeByQCLevelDefs;
            }
            set
            {
                if (!object.ReferenceEquals(_cartridgeTypeByQCLevelDefs, value))
                {
                    _cartridgeTypeByQCLevelDefs = value;
                }
            }
        }

        /// <summary>
        /// RCMQCSetups starts null and is replaced wholesale on assignment.
        /// </summary>
        public virtual ICollection<RCMQCSetupDO> RCMQCSetups
        {
            get
            {
                return _rCMQCSetups;
            }
            set
            {
                if (!object.ReferenceEquals(_rCMQCSetups, value))
                {
                    _rCMQCSetups = value;
                }
            }
        }

        /// <summary>
        /// Same for the CartridgeTypeByOperatorDO links: membership here writes neither their key
        /// nor their CartridgeType.
        /// </summary>
        public virtual ICollection<CartridgeTypeByOperatorDO> CartridgeTypeByOperators
        {
            get
            {
                return _cartridgeTypeByOperators;
            }
            set
            {
                if (!object.ReferenceEquals(_cartridgeTypeByOperators, value))
                {
                    _cartridgeTypeByOperators = value;
                }
            }
        }

        /// <summary>
        /// Setting a ReagentTypeDO doesn't write ReagentTypePKID, and setting that key to a
        /// different value later clears this object.
        /// </summary>
        public virtual ReagentTypeDO ReagentType
        {
            get
            {
                return _reagentType;
            }
            set
            {
                if (!object.ReferenceEquals(_reagentType, value))
                {
                    _reagentType = value;
                }
            }
        }

        /// <summary>
        /// Like the other collections, this holds whatever reference is assigned, null included,
        /// and skips re-assigning the same one.
        /// </summary>
        public virtual ICollection<ControlTypeByCartridgeTypeDO> ControlTypeByCartridgeTypes
        {
            get
            {
                return _controlTypeByCartridgeTypes;
            }
            set
            {
                if (!object.ReferenceEquals(_controlTypeByCartridgeTypes, value))
                {
                    _controlTypeByCartridgeTypes = value;
                }
            }
        }

        #endregion
    }
}
