/*
 * Describes a QC control lot: its lot number, level, expiry, source, and the test type, device
 * model, cartridge lot, QC level, reagent type, location and control type it applies to. It also
 * holds collections of the rows that depend on it. Each single relation is a key property paired
 * with a reference property. Changing the key clears the reference when the reference's ID no
 * longer matches, but setting the reference does not update the key. The analyte definitions, QC
 * records, vials and cartridge-type links in its collections each have their own QCFileDef
 * reference, and nothing in this class sets those references to point back here.
 */
using System;
using System.Collections.Generic;using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;using System.Linq;

namespace Cytebex.POC.Framework
{
    public class QCFileDefDO : BaseDO 
    {
        public virtual string LotNum {get;set;}
        /// <summary>
        /// A free-text value kept alongside QCLevelPKID and QCLevelRef. The class does not keep the
        /// text and the keyed level in step.
        /// </summary>
        public virtual string QCLevel {get;set;}
        public virtual Nullable<DateTimeOffset> ExpirationDate {get;set;}
        public virtual String Comments {get;set;}
        /// <summary>
        /// A plain bool, so a new instance reads false until it is set, unlike nullable flags such
        /// as Scanned.
        /// </summary>
        public virtual Boolean Active {get;set;}
        public virtual Nullable<DateTimeOffset> CreateTime {get;set;}
        public virtual String CLEWCode {get;set;}
        private Nullable<long> _testTypePKID;
        /// <summary>
        /// Public key for the test type. Example: with a TestType of ID 3 attached, assigning 4
        /// sets TestType to null and stores 4. Assigning null also clears it, because an ID that
        /// has a value never equals null.
        /// </summary>
        public virtual Nullable<long> TestTypePKID
        {
			get { return _testTypePKID; }
            set
            {
                if (_testTypePKID != value)
                {
                    if (this.TestType != null && this.TestType.ID != value) 
                    {
                        this.TestType = null;
                    }
                    _testTypePKID = value;
                }
           }
        }
        public virtual String Manufacturer {get;set;}
        public virtual Nullable<bool> Scanned {get;set;}
        public virtual String OriginalSampleID {get;set;}
        private Nullable<long> _deviceModelPKID;
        /// <summary>
        /// Same key and reference rule as TestTypePKID, applied to DeviceModel.
        /// </summary>
        public virtual Nullable<long> DeviceModelPKID
        {
			get { return _deviceModelPKID; }
            set
            {
                if (_deviceModelPKID != value)
                {
                    if (this.DeviceModel != null && this.DeviceModel.ID != value) 
                    {
                        this.DeviceModel = null;
                    }
                    _deviceModelPKID = value;
                }
           }
        }
        public virtual String ControlSource {get;set;}
        private Nullable<long> _cartridgeLotPKID;
        /// <summary>
        /// Same rule for CartridgeLot. Assigning a value equal to the attached lot's ID stores the
        /// key and keeps the lot.
        /// </summary>
        public virtual Nullable<long> CartridgeLotPKID
        {
			get { return _cartridgeLotPKID; }
            set
            {
                if (_cartridgeLotPKID != value)
                {
                    if (this.CartridgeLot != null && this.CartridgeLot.ID != value) 
                    {
                        this.CartridgeLot = null;
                    }
                    _cartridgeLotPKID = value;
                }
           }
        }
        public virtual String SoftwareVersion {get;set;}
        private Nullable<long> _qCLevelPKID;
        /// <summary>
        /// Pairs with QCLevelRef, not with the string property QCLevel.
        /// </summary>
        public virtual Nullable<long> QCLevelPKID
        {
			get { return _qCLevelPKID; }
            set
            {
                if (_qCLevelPKID != value)
                {
                    if (this.QCLevelRef != null && this.QCLevelRef.ID != value) 
                    {
                        this.QCLevelRef = null;
                    }
                    _qCLevelPKID = value;
                }
           }
        }
        public virtual Nullable<DateTimeOffset> LastModified {get;set;}
        /// <summary>
        /// A nullable int, so it holds whole numbers only, unlike the decimal User2SD on each
        /// analyte definition.
        /// </summary>
        public virtual Nullable<int> StandardDeviation {get;set;}
        
        /// <summary>
        /// Starts null. The class never creates this or any of its other collections, so callers
        /// must assign one before adding to it.
        /// </summary>
        private ICollection<TestRecordDO> _testRecords;
        public virtual ICollection<TestRecordDO> TestRecords 
        {
            get { return _testRecords; }
            set
            {
                if(!object.ReferenceEquals(_testRecords,value))
                {
                    _testRecords = value;
                }
            }
            
        }
        private Nullable<long> _reagentTypePKID;
        /// <summary>
        /// Protected, unlike the other keys here. Outside code can therefore reach the reagent type
        /// only through ReagentType, which does not write this key.
        /// </summary>
        protected virtual Nullable<long> ReagentTypePKID
        {
			get { return _reagentTypePKID; }
            set
            {
                if (_reagentTypePKID != value)
                {
                    if (this.ReagentType != null && this.ReagentType.ID != value) 
                    {
                        this.ReagentType = null;
                    }
                    _reagentTypePKID = value;
                }
           }
        }
        private Nullable<long> _locationPKID;
        /// <summary>
        /// Same key and reference rule for Location. Assigning null clears an attached Location,
        /// since its ID has a value.
        /// </summary>
        public virtual Nullable<long> LocationPKID
        {
			get { return _locationPKID; }
            set
            {
                if (_locationPKID != value)
                {
                    if (this.Location != null && this.Location.ID != value) 
                    {
                        this.Location = null;
                    }
                    _locationPKID = value;
                }
           }
        }
        private Nullable<long> _controlTypePKID;
        /// <summary>
        /// Same rule for ControlType, checked against ControlType's ID before the new key is
        /// stored.
        /// </summary>
        public virtual Nullable<long> ControlTypePKID
        {
			get { return _controlTypePKID; }
            set
            {
                if (_controlTypePKID != value)
                {
                    if (this.ControlType != null && this.ControlType.ID != value) 
                    {
                        this.ControlType = null;
                    }
                    _controlTypePKID = value;
                }
           }
        }
        public virtual Nullable<DateTimeOffset> InServiceDate {get;set;}
        
        /// <summary>
        /// Each QCAnalyteDefDO here has its own public QCFileDefPKID and QCFileDef. Adding one to
        /// this collection sets neither of them.
        /// </summary>
        private ICollection<QCAnalyteDefDO> _qCAnalyteDefs;
        public virtual ICollection<QCAnalyteDefDO> QCAnalyteDefs 
        {
            get { return _qCAnalyteDefs; }
            set
            {
                if(!object.ReferenceEquals(_qCAnalyteDefs,value))
                {
                    _qCAnalyteDefs = value;
                }
            }
            
        }
        
        /// <summary>
        /// QC records refer back through their own QCFileDef, whose key is protected in QCRecordDO.
        /// </summary>
        private ICollection<QCRecordDO> _qCRecords;
        public virtual ICollection<QCRecordDO> QCRecords 
        {
            get { return _qCRecords; }
            set
            {
                if(!object.ReferenceEquals(_qCRecords,value))
                {
                    _qCRecords = value;
                }
            }
            
        }
        
        private TestTypeDO _testType;
        public virtual TestTypeDO TestType 
        {
            get { return _testType; }
            set
            {
                // Reference equality alone decides the assignment, so TestTypePKID is neither read
                // nor changed here.
                if(!object.ReferenceEquals(_testType,value))
                {
                    _testType = value;
                }
            }
            
        }
        
        /// <summary>
        /// Vials refer back through QCVialDO.QCFileDef. Adding a vial here does not set that
        /// reference.
        /// </summary>
        private ICollection<QCVialDO> _qCVials;
        public virtual ICollection<QCVialDO> QCVials 
        {
            get { return _qCVials; }
            set
            {
                if(!object.ReferenceEquals(_qCVials,value))
                {
                    _qCVials = value;
                }
            }
            
        }
        
        /// <summary>
        /// Link rows that tie this definition to cartridge types. Each row keeps its own protected
        /// QCFileDefPKID.
        /// </summary>
        private ICollection<QCFileDefByCartridgeTypeDO> _qCFileDefByCartridgeTypes;
        public virtual ICollection<QCFileDefByCartridgeTypeDO> QCFileDefByCartridgeTypes 
        {
            get { return _qCFileDefByCartridgeTypes; }
            set
            {
                if(!object.ReferenceEquals(_qCFileDefByCartridgeTypes,value))
                {
                    _qCFileDefByCartridgeTypes = value;
                }
            }
            
        }
        
        private DeviceModelDO _deviceModel;
        public virtual DeviceModelDO DeviceModel 
        {
            get { return _deviceModel; }
            set
            {
                if(!object.ReferenceEquals(_deviceModel,value))
                {
                    _deviceModel = value;
                }
            }
            
        }
        
        private CartridgeLotDO _cartridgeLot;
        public virtual CartridgeLotDO CartridgeLot 
        {
            get { return _cartridgeLot; }
            set
            {
                if(!object.ReferenceEquals(_cartridgeLot,value))
                {
                    _cartridgeLot = value;
                }
            }
            
        }
        
        private QCLevelDO _qCLevelRef;
        public virtual QCLevelDO QCLevelRef 
        {
            get { return _qCLevelRef; }
            set
            {
                if(!object.ReferenceEquals(_qCLevelRef,value))
                {
                    _qCLevelRef = value;
                }
            }
            
        }
        
        private ReagentTypeDO _reagentType;
        public virtual ReagentTypeDO ReagentType 
        {
            get { return _reagentType; }
            set
            {
                if(!object.ReferenceEquals(_reagentType,value))
                {
                    _reagentType = value;
                }
            }
            
        }
        
        private LocationDO _location;
        public virtual LocationDO Location 
        {
            get { return _location; }
            set
            {
                if(!object.ReferenceEquals(_location,value))
                {
                    _location = value;
                }
            }
            
        }
        
        private ControlTypeDO _controlType;
        public virtual ControlTypeDO ControlType 
        {
            get { return _controlType; }
            set
            {
                if(!object.ReferenceEquals(_controlType,value))
                {
                    _controlType = value;
                }
            }
            
        }
        
        /// <summary>
        /// Holds QCFileDefByLocationDO items. Like the other collections, it starts null.
        /// </summary>
        private ICollection<QCFileDefByLocationDO> _qCFileDefByLocations;
        public virtual ICollection<QCFileDefByLocationDO> QCFileDefByLocations 
        {
            get { return _qCFileDefByLocations; }
            set
            {
                if(!object.ReferenceEquals(_qCFileDefByLocations,value))
                {
                    _qCFileDefByLocations = value;
                }
            }
            
        }
    }
}
