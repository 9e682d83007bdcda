/*
 * Describes a cartridge lot: lot number, counts, dates, limits stored as strings, status fields,
 * and links to its type, tracking status, location and many child record collections. The two
 * foreign keys, cartridgeTypePKID and RCMTrackingStatusPKID, clear their loaded object when set to
 * a value that doesn't match that object's ID. The scanned and unscanned counts start at 0 and
 * turn null into 0. RCMStatus, ReceivingTemperatureStrip and Active start with set values. None of
 * the collections is created here, so each stays null until a caller assigns one.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class CartridgeLotDO : BaseDO
    {
        private long? _cartridgeTypePKID;

        private ICollection<CartridgeLotByLocationDO> _cartridgeLotByLocations;

        private long? _rCMTrackingStatusPKID;

        private ICollection<CartridgeDO> _cartridges;

        private CartridgeTypeDO _cartridgeType;

        private ICollection<TestRecordDO> _testRecords;

        private ICollection<ConsumptionDO> _consumptions;

        private ICollection<QCFileDefDO> _qCFileDefs;

        private ICollection<CartridgeLotCommentDO> _cartridgeLotComments;

        private LocationDO _location;

        private RCMTrackingStatusDO _rCMTrackingStatus;

        private ICollection<RCMQCRecordDO> _rCMQCRecords;
        #region Primitive Properties

        public virtual string LotNum { get; set; }

        public virtual int? PurchaseVolume { get; set; }

        /// <summary>
        /// Reads a field initialised to 0, and the setter maps null to 0, so this never returns
        /// null. Setting null and then reading gives 0, and setting 12 gives 12. Negative values
        /// are stored as given.
        /// </summary>
        public virtual int? UnscannedTestCount
        {
            get
            {
                return _UnScannedCount;
            }
            set
            {
                if (value == null)
                {
                    _UnScannedCount = 0;
                }
                else
                {
                    _UnScannedCount = value;
                }
            }
        }

        /// <summary>
        /// Same rule as UnscannedTestCount, on its own field: null becomes 0, and any other value,
        /// including a negative one, is kept.
        /// </summary>
        public virtual int? ScannedTestCount
        {
            get
            {
                return _ScannedCount;
            }
            set
            {
                if (value == null)
                {
                    _ScannedCount = 0;
                }
                else
                {
                    _ScannedCount = value;
                }
            }
        }

        public virtual DateTimeOffset? ExpirationDate { get; set; }

        public virtual DateTimeOffset? ManufactureDate { get; set; }

        public virtual string InventoryLevel { get; set; }

        public virtual string ManufactureLocation { get; set; }

        public virtual DateTimeOffset? UpdateTime { get; set; }

        public virtual int? CUDCODE { get; set; }

        public virtual string Comment { get; set; }

        /// <summary>
        /// This lower-case member is the public key for the type. Example: CartridgeType has ID 2
        /// and the key is set to 9, which leaves CartridgeType null and the key at 9.
        /// </summary>
        public virtual long? cartridgeTypePKID
        {
            get
            {
                return _cartridgeTypePKID;
            }
            set
            {
                if (_cartridgeTypePKID != value)
                {
                    if (CartridgeType != null && CartridgeType.ID != value)
                    {
                        CartridgeType = null;
                    }
                    _cartridgeTypePKID = value;
                }
            }
        }

        public virtual DateTimeOffset? CreateTime { get; set; }

        public virtual DateTimeOffset? ReceivingDate { get; set; }

        public virtual string ReceivingLocation { get; set; }

        /// <summary>
        /// A new lot starts with RCMStatus "REJ". The setter stores any value, null included, with
        /// no check.
        /// </summary>
        private string _RCMStatus = "REJ";
        public virtual string RCMStatus
        {
            get
            {
                return _RCMStatus;
            }
            set
            {
                _RCMStatus = value;
            }
        }

        public virtual string RecerverName { get; set; }

        public virtual DateTimeOffset? UDExpirationDate { get; set; }

        public virtual DateTime? RCMCreditWindowStartDTT { get; set; }

        public virtual DateTimeOffset? NextQCDueDate { get; set; }

        public virtual DateTimeOffset? InitialPassDate { get; set; }

        public virtual DateTimeOffset? InServiceDate { get; set; }

        public virtual DateTimeOffset? LastQCPassDate { get; set; }


        /// <summary>
        /// Starts as an empty string rather than null, so a new lot reads "" until assigned.
        /// Assigning null is still possible.
        /// </summary>
        private string _TempStrip = string.Empty;
        public virtual string ReceivingTemperatureStrip
        {
            get
            {
                return _TempStrip;
            }
            set { _TempStrip = value; }
        }

        /// <summary>
        /// Starts as true, so a new lot counts as active, unlike Enabled, which starts null.
        /// </summary>
        private bool? _Active = true;
        public virtual bool? Active
        {
            get
            {
                return _Active;
            }
            set
            {
                // The value is stored as given, so this property can hold true, false or null.
                _Active = value;
            }
        }

        public virtual bool? Enabled { get; set; }




        public virtual string ManufactureID { get; set; }

        public virtual string ProductID { get; set; }

        public virtual string FluidCode { get; set; }

        public virtual string SensorCode { get; set; }

        /// <summary>
        /// The six limit properties are plain strings with no parsing or range check, so nothing
        /// here keeps a start value below its end value.
        /// </summary>
        public virtual string LowStartLimit { get; set; }

        public virtual string LowEndLimit { get; set; }

        public virtual string NormalStartLimit { get; set; }

        public virtual string NormalEndLimit { get; set; }

        public virtual string HighStartLimit { get; set; }

        public virtual string HighEndLimit { get; set; }





        #endregion
        #region Navigation Properties

        /// <summary>
        /// Collection properties are null until assigned. The reference test skips the write only
        /// when the same collection instance is set again, and the collection's contents are never
        /// copied or checked.
        /// </summary>
        public virtual ICollection<CartridgeLotByLocationDO> CartridgeLotByLocations
        {
            get
            {
                return _cartridgeLotByLocations;
            }
            set
            {
                if (!object.ReferenceEquals(_cartridgeLotByLocations, value))
                {
                    _cartridgeLotByLocations = value;
                }
            }
        }

        /// <summary>
        /// Sits with the navigation properties but works like cartridgeTypePKID: a new key that
        /// differs from the loaded RCMTrackingStatus ID clears that object, and setting null also
        /// clears a loaded one.
        /// </summary>
        public virtual long? RCMTrackingStatusPKID
        {
            get
            {
                return _rCMTrackingStatusPKID;
            }
            set
            {
                if (_rCMTrackingStatusPKID != value)
                {
                    if (RCMTrackingStatus != null && RCMTrackingStatus.ID != value)
                    {
                        RCMTrackingStatus = null;
                    }
                    _rCMTrackingStatusPKID = value;
                }
            }
        }

        /// <summary>
        /// Each CartridgeDO in this collection has its own CartridgeLotPKID and CartridgeLot.
        /// Adding one here sets neither, so the child's side must be set separately.
        /// </summary>
        public virtual ICollection<CartridgeDO> Cartridges
        {
            get
            {
                return _cartridges;
            }
            set
            {
                if (!object.ReferenceEquals(_cartridges, value))
                {
                    _cartridges = value;
                }
            }
        }

        /// <summary>
        /// Assigning a type object here leaves cartridgeTypePKID unchanged. After setting a type
        /// with ID 4 while the key is 2, the key still reads 2.
        /// </summary>
        public virtual CartridgeTypeDO CartridgeType
        {
            get
            {
                return _cartridgeType;
            }
            set
            {
                if (!object.ReferenceEquals(_cartridgeType, value))
                {
                    _cartridgeType = value;
                }
            }
        }

        /// <summary>
        /// TestRecords and Consumptions also appear on CartridgeTypeDO. The lists on the two
        /// classes are separate, and nothing here keeps them matching.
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

        public virtual ICollection<QCFileDefDO> QCFileDefs
        {
            get
            {
                return _qCFileDefs;
            }
            set
            {
                if (!object.ReferenceEquals(_qCFileDefs, value))
                {
                    _qCFileDefs = value;
                }
            }
        }

        /// <summary>
        /// Holds CartridgeLotCommentDO entries, each with a protected key pointing back at a lot.
        /// The collection itself doesn't set that key.
        /// </summary>
        public virtual ICollection<CartridgeLotCommentDO> CartridgeLotComments
        {
            get
            {
                return _cartridgeLotComments;
            }
            set
            {
                if (!object.ReferenceEquals(_cartridgeLotComments, value))
                {
                    _cartridgeLotComments = value;
                }
            }
        }

        /// <summary>
        /// Unlike the type and the tracking status, the location has no key field in this class, so
        /// it is set only through this object.
        /// </summary>
        public virtual LocationDO Location
        {
            get
            {
                return _location;
            }
            set
            {
                if (!object.ReferenceEquals(_location, value))
                {
                    _location = value;
                }
            }
        }

        public virtual RCMTrackingStatusDO RCMTrackingStatus
        {
            get
            {
                return _rCMTrackingStatus;
            }
            set
            {
                if (!object.ReferenceEquals(_rCMTrackingStatus, value))
                {
                    _rCMTrackingStatus = value;
                }
            }
        }

        public virtual ICollection<RCMQCRecordDO> RCMQCRecords
        {
            get
            {
                return _rCMQCRecords;
            }
            set
            {
                if (!object.ReferenceEquals(_rCMQCRecords, value))
                {
                    _rCMQCRecords = value;
                }
            }
        }

        #endregion
        private int? _UnScannedCount = 0; // by default it should be 0 
        private int? _ScannedCount = 0; // by default it should be 0 
    }
}
