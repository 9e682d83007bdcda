/*
 * Describes one device model: its connection and protocol settings, software and hardware
 * versions, capability flags, an Active flag, and a link to its DeviceTypeDO held both as key and
 * object. It also holds many collections of records tied to the model, from devices and analytes
 * to QC, certification, configuration and OCM data. Every collection field starts null and changes
 * only by assignment, and each getter returns the stored instance, so callers add and remove items
 * in place. Only the DeviceTypePKID setter coordinates state, dropping a loaded DeviceType when
 * the key moves to a different ID.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class DeviceModelDO : BaseDO 
    {
        public virtual System.Nullable<System.DateTimeOffset> CreateTime{set;get;}
        public virtual string Type{set;get;}
        /// <summary>
        /// MaxMessageSize and Timeout are nullable Int64, so null means no value was stored, which
        /// differs from zero. No unit or range is enforced here.
        /// </summary>
        public virtual System.Nullable<Int64> MaxMessageSize{set;get;}
        public virtual string ManufacturerName{set;get;}
        public virtual System.Nullable<Int64> Timeout{set;get;}
        /// <summary>
        /// DefaultPort is nullable and unchecked, so any Int32, including a negative one, is kept
        /// as given.
        /// </summary>
        public virtual System.Nullable<Int32> DefaultPort{set;get;}
        public virtual string Protocol{set;get;}
        public virtual string ConnectivityType{set;get;}
        public virtual string ConnectorType{set;get;}
        public virtual string SWVersion{set;get;}
        public virtual string HWVersion{set;get;}
        /// <summary>
        /// Managed and the Support flags have three states: true, false, or null when unset. A
        /// plain if therefore needs GetValueOrDefault or a comparison with true.
        /// </summary>
        public virtual System.Nullable<System.Boolean> Managed{set;get;}
        /// <summary>
        /// Being a nullable Byte, LJSDMultiple holds 0 to 255 when set.
        /// </summary>
        public virtual System.Nullable<System.Byte> LJSDMultiple{set;get;}
        public virtual System.Nullable<System.Boolean> SupportRCM{set;get;}
        public virtual System.Nullable<System.Boolean> SupportConfig{set;get;}
        public virtual System.Nullable<System.Boolean> SupportControlRange{set;get;}
		/// <summary>
		/// _Active is a plain bool that reads false until set, and its setter writes without the
		/// change check the other setters use. Unlike DeviceTypeDO.Active, it can never be null.
		/// </summary>
		bool _Active;
        public virtual bool Active{
            get { return _Active; }
            set {
                _Active = value;
            }
        }
        
		System.Nullable<Int64> _deviceTypePKID;
        /// <summary>
        /// This key is public here, while the link classes keep their keys protected. Null means no
        /// device type. A new key clears a loaded DeviceType whose ID differs: DeviceType.ID 3
        /// followed by key 4 leaves DeviceType null and the key at 4, while setting key 3 again
        /// keeps it. Setting null also clears a DeviceType whose ID has a value.
        /// </summary>
        public virtual System.Nullable<Int64> DeviceTypePKID{
            get { return _deviceTypePKID; }
            set {
                if(_deviceTypePKID != value)
                {
                    if (DeviceType != null && DeviceType.ID != value)
                        DeviceType = null;
                    _deviceTypePKID = value;
                }
            }
        }
                      
        /// <summary>
        /// Reading this or any other collection before assignment yields null. Elements are
        /// DeviceDO records, and nothing here sets their link back to this model.
        /// </summary>
        ICollection<DeviceDO> _devices;
        public virtual ICollection<DeviceDO> Devices{
            get {
                return _devices; 
            }
            set {
                if(!object.ReferenceEquals(_devices, value))
                {
                    _devices = value; 
                }
            }
        }
                      
        /// <summary>
        /// Like the other join collections, it accepts whatever collection is assigned, with no
        /// duplicate or ownership check.
        /// </summary>
        ICollection<DeviceModelByOperatorDO> _deviceModelByOperators;
        public virtual ICollection<DeviceModelByOperatorDO> DeviceModelByOperators{
            get {
                return _deviceModelByOperators; 
            }
            set {
                if(!object.ReferenceEquals(_deviceModelByOperators, value))
                {
                    _deviceModelByOperators = value; 
                }
            }
        }
                      
        ICollection<CartridgeTypeDO> _cartridgeTypes;
        /// <summary>
        /// This property is named in lower camel case, unlike its siblings, so code that binds or
        /// maps by property name must use cartridgeTypes exactly.
        /// </summary>
        public virtual ICollection<CartridgeTypeDO> cartridgeTypes{
            get {
                return _cartridgeTypes; 
            }
            set {
                if(!object.ReferenceEquals(_cartridgeTypes, value))
                {
                    _cartridgeTypes = value; 
                }
            }
        }
                      
        /// <summary>
        /// Method, analyte and flag assignments each live in their own ByDeviceModel collection,
        /// and replacing one collection leaves the others untouched.
        /// </summary>
        ICollection<MethodByDeviceModelDO> _methodByDeviceModels;
        public virtual ICollection<MethodByDeviceModelDO> MethodByDeviceModels{
            get {
                return _methodByDeviceModels; 
            }
            set {
                if(!object.ReferenceEquals(_methodByDeviceModels, value))
                {
                    _methodByDeviceModels = value; 
                }
            }
        }
                      
        ICollection<AnalyteByDeviceModelDO> _analyteByDeviceModels;
        public virtual ICollection<AnalyteByDeviceModelDO> AnalyteByDeviceModels{
            get {
                return _analyteByDeviceModels; 
            }
            set {
                if(!object.ReferenceEquals(_analyteByDeviceModels, value))
                {
                    _analyteByDeviceModels = value; 
                }
            }
        }
                      
        ICollection<FlagByDeviceModelDO> _flagByDeviceModels;
        public virtual ICollection<FlagByDeviceModelDO> FlagByDeviceModels{
            get {
                return _flagByDeviceModels; 
            }
            set {
                if(!object.ReferenceEquals(_flagByDeviceModels, value))
                {
                    _flagByDeviceModels = value; 
                }
            }
        }
                      
        /// <summary>
        /// AnalyteRanges is a separate collection from AnalyteByDeviceModels, so range entries are
        /// not reached through the analyte assignments here.
        /// </summary>
        ICollection<AnalyteRangeDO> _analyteRanges;
        public virtual ICollection<AnalyteRangeDO> AnalyteRanges{
            get {
                return _analyteRanges; 
            }
            set {
                if(!object.ReferenceEquals(_analyteRanges, value))
                {
                    _analyteRanges = value; 
                }
            }
        }
                                      
        DeviceTypeDO _deviceType;
        /// <summary>
        /// Order matters when setting both sides. Assigning DeviceType and then a key equal to its
        /// ID keeps it, but a different key clears it again. Assigning DeviceType never changes
        /// DeviceTypePKID.
        /// </summary>
        public virtual DeviceTypeDO DeviceType{ get{return _deviceType;} set{
                if(!object.ReferenceEquals(_deviceType, value))
                {
                    _deviceType = value;
                }
            }}
                      
        /// <summary>
        /// Certifications and the certificate policies in DMCertPolicies are separate collections
        /// with different element types.
        /// </summary>
        ICollection<CertificationDO> _certifications;
        public virtual ICollection<CertificationDO> Certifications{
            get {
                return _certifications; 
            }
            set {
                if(!object.ReferenceEquals(_certifications, value))
                {
                    _certifications = value; 
                }
            }
        }
                      
        /// <summary>
        /// Unit types, QC file definitions and roles follow the same pattern: one collection per
        /// related type, each null until assigned.
        /// </summary>
        ICollection<UnitTypeByDeviceModelDO> _unitTypeByDeviceModels;
        public virtual ICollection<UnitTypeByDeviceModelDO> UnitTypeByDeviceModels{
            get {
                return _unitTypeByDeviceModels; 
            }
            set {
                if(!object.ReferenceEquals(_unitTypeByDeviceModels, value))
                {
                    _unitTypeByDeviceModels = value; 
                }
            }
        }
                      
        ICollection<QCFileDefDO> _qCFileDefs;
        public virtual ICollection<QCFileDefDO> QCFileDefs{
            get {
                return _qCFileDefs; 
            }
            set {
                if(!object.ReferenceEquals(_qCFileDefs, value))
                {
                    _qCFileDefs = value; 
                }
            }
        }
                      
        ICollection<RoleByDeviceModelDO> _roleByDeviceModels;
        public virtual ICollection<RoleByDeviceModelDO> RoleByDeviceModels{
            get {
                return _roleByDeviceModels; 
            }
            set {
                if(!object.ReferenceEquals(_roleByDeviceModels, value))
                {
                    _roleByDeviceModels = value; 
                }
            }
        }
                      
        /// <summary>
        /// The property name carries a DM prefix that its element type, CertPolicyDO, lacks, and
        /// its backing field differs in case, so search by element type to find it.
        /// </summary>
        ICollection<CertPolicyDO> _DMCertPolicies;
        public virtual ICollection<CertPolicyDO> DMCertPolicies{
            get {
                return _DMCertPolicies; 
            }
            set {
                if(!object.ReferenceEquals(_DMCertPolicies, value))
                {
                    _DMCertPolicies = value; 
                }
            }
        }
                      
        /// <summary>
        /// This property is named with an APOCDM prefix that its element type, QCCLookupDO, lacks,
        /// so bind to the property name exactly as spelled.
        /// </summary>
        ICollection<QCCLookupDO> _aPOCDMQCCLookups;
        public virtual ICollection<QCCLookupDO> APOCDMQCCLookups{
            get {
                return _aPOCDMQCCLookups; 
            }
            set {
                if(!object.ReferenceEquals(_aPOCDMQCCLookups, value))
                {
                    _aPOCDMQCCLookups = value; 
                }
            }
        }
                      
        ICollection<CompetencyDefDO> _competencyDefs;
        public virtual ICollection<CompetencyDefDO> CompetencyDefs{
            get {
                return _competencyDefs; 
            }
            set {
                if(!object.ReferenceEquals(_competencyDefs, value))
                {
                    _competencyDefs = value; 
                }
            }
        }
                      
        /// <summary>
        /// QCLevels sits beside QCFileDefs and APOCDMQCCLookups. The three are independent, so
        /// keeping them consistent falls to the caller.
        /// </summary>
        ICollection<QCLevelDO> _qCLevels;
        public virtual ICollection<QCLevelDO> QCLevels{
            get {
                return _qCLevels; 
            }
            set {
                if(!object.ReferenceEquals(_qCLevels, value))
                {
                    _qCLevels = value; 
                }
            }
        }
                      
        /// <summary>
        /// Configuration is spread over three collections, category headers, per-model config items
        /// and profiles, each set on its own.
        /// </summary>
        ICollection<ConfigCategoryHeaderDO> _configCategoryHeaders;
        public virtual ICollection<ConfigCategoryHeaderDO> ConfigCategoryHeaders{
            get {
                return _configCategoryHeaders; 
            }
            set {
                if(!object.ReferenceEquals(_configCategoryHeaders, value))
                {
                    _configCategoryHeaders = value; 
                }
            }
        }
                      
        /// <summary>
        /// The same element type is also collected by
        /// DeviceTypeConfigItemDO.DeviceModelConfigItems.
        /// </summary>
        ICollection<DeviceModelConfigItemDO> _deviceModelConfigItems;
        public virtual ICollection<DeviceModelConfigItemDO> DeviceModelConfigItems{
            get {
                return _deviceModelConfigItems; 
            }
            set {
                if(!object.ReferenceEquals(_deviceModelConfigItems, value))
                {
                    _deviceModelConfigItems = value; 
                }
            }
        }
                      
        ICollection<ConfigProfileDO> _configProfiles;
        public virtual ICollection<ConfigProfileDO> ConfigProfiles{
            get {
                return _configProfiles; 
            }
            set {
                if(!object.ReferenceEquals(_configProfiles, value))
                {
                    _configProfiles = value; 
                }
            }
        }
                      
        /// <summary>
        /// OCM data is held as profiles, criteria categories, subcategories, criteria, operator
        /// events and location profiles. All are flat collections on the model, and any nesting
        /// among them is not expressed here.
        /// </summary>
        ICollection<OCMProfileDO> _oCMProfiles;
        public virtual ICollection<OCMProfileDO> OCMProfiles{
            get {
                return _oCMProfiles; 
            }
            set {
                if(!object.ReferenceEquals(_oCMProfiles, value))
                {
                    _oCMProfiles = value; 
                }
            }
        }
                      
        ICollection<OCMCriteriaSubCategoryDO> _oCMCriteriaSubCategories;
        public virtual ICollection<OCMCriteriaSubCategoryDO> OCMCriteriaSubCategories{
            get {
                return _oCMCriteriaSubCategories; 
            }
            set {
                if(!object.ReferenceEquals(_oCMCriteriaSubCategories, value))
                {
                    _oCMCriteriaSubCategories = value; 
                }
            }
        }
                      
        ICollection<OCMCriteriaCategoryDO> _oCMCriteriaCategories;
        public virtual ICollection<OCMCriteriaCategoryDO> OCMCriteriaCategories{
            get {
                return _oCMCriteriaCategories; 
            }
            set {
                if(!object.ReferenceEquals(_oCMCriteriaCategories, value))
                {
                    _oCMCriteriaCategories = value; 
                }
            }
        }
                      
        ICollection<OCMCriteriaDO> _oCMCriterias;
        public virtual ICollection<OCMCriteriaDO> OCMCriterias{
            get {
                return _oCMCriterias; 
            }
            set {
                if(!object.ReferenceEquals(_oCMCriterias, value))
                {
                    _oCMCriterias = value; 
                }
            }
        }
                      
        ICollection<OCMOperatorEventDO> _oCMOperatorEvents;
        public virtual ICollection<OCMOperatorEventDO> OCMOperatorEvents{
            get {
                return _oCMOperatorEvents; 
            }
            set {
                if(!object.ReferenceEquals(_oCMOperatorEvents, value))
                {
                    _oCMOperatorEvents = value; 
                }
            }
        }
                      
        /// <summary>
        /// LocationOCMProfiles is distinct from OCMProfiles and has its own element type,
        /// LocationOCMProfileDO.
        /// </summary>
        ICollection<LocationOCMProfileDO> _locationOCMProfiles;
        public virtual ICollection<LocationOCMProfileDO> LocationOCMProfiles{
            get {
                return _locationOCMProfiles; 
            }
            set {
                if(!object.ReferenceEquals(_locationOCMProfiles, value))
                {
                    _locationOCMProfiles = value; 
                }
            }
        }
                      
        ICollection<ControlTypeDO> _controlTypes;
        public virtual ICollection<ControlTypeDO> ControlTypes{
            get {
                return _controlTypes; 
            }
            set {
                if(!object.ReferenceEquals(_controlTypes, value))
                {
                    _controlTypes = value; 
                }
            }
        }
                      
        /// <summary>
        /// The lower-case m in SpecimenTypeByDevicemodels matches its element type's name and must
        /// be kept when binding by name.
        /// </summary>
        ICollection<SpecimenTypeByDevicemodelDO> _specimenTypeByDevicemodels;
        public virtual ICollection<SpecimenTypeByDevicemodelDO> SpecimenTypeByDevicemodels{
            get {
                return _specimenTypeByDevicemodels; 
            }
            set {
                if(!object.ReferenceEquals(_specimenTypeByDevicemodels, value))
                {
                    _specimenTypeByDevicemodels = value; 
                }
            }
        }
        
                      
    }
}
