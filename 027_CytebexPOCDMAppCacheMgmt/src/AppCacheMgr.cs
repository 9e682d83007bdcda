/*
 * Holds process-wide lookup maps of reference data: test types, roles, analytes, flags, system
 * config items and their value options, validation rules, cartridge types, QC file definitions and
 * levels, control types, and tracking and config statuses. It also fronts several other singleton
 * data caches. All the maps are static. The single instance comes from a static field initializer,
 * and its constructor loads every map once through one DataAccessor, then subscribes to
 * SystemConfigMgr events. Getters either read the maps directly or delegate by primary key to the
 * per-type DataCache singletons. Refresh methods reload from the database; config change events
 * mutate cached DTOs in place and publish a refresh event to other processes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Threading.Tasks;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;


namespace Cytebex.POC.DM.AppCacheMgmt
{
    /// <summary>
    /// Reached through GetInstance. The instance carries no map of its own, since every map is
    /// static and the static Refresh methods write to them without needing an instance.
    /// </summary>
    public sealed class AppCacheMgr
    {
        /// <summary>
        /// Written by RefreshEVVETIAHeartBeat and read by LastEVVETIAHeartBeat; it stays
        /// default(DateTime) until the first write.
        /// </summary>
        private static DateTime _LastEVVETIAHeartBeatTime;
        /// <summary>
        /// System config items keyed by item Name. Each DTO holds the row ID as a string and the
        /// raw Value. _LoadCache also adds the date and time pattern entries to this map.
        /// </summary>
        private static IDictionary<string, CachedItemDTO> _ConfigItemKey2DTO = new ConcurrentDictionary<string, CachedItemDTO>();
        /// <summary>
        /// Config value options keyed by the option's own ID as a string. In the DTO, Key is the
        /// option value, ID is the parent config item's ID, and Value is the description label.
        /// </summary>
        private static IDictionary<string, CachedItemDTO> _ConfigValueOptionItemKey2DTO = new ConcurrentDictionary<string, CachedItemDTO>();
        /// <summary>
        /// Validation rules keyed by ObjectName, ColName and RowKey joined with no separator; for
        /// example "Patient", "Name" and "1" give "PatientName1". The Value is the rule converted
        /// by ValidationConverter.
        /// </summary>
        private static IDictionary<string, CachedItemDTO> _ValidationRuleItemKey2DTO = new ConcurrentDictionary<string, CachedItemDTO>();
        /// <summary>
        /// Replaced as a whole in _LoadCache by the map that VersionFeatureProfile.Load builds from
        /// the VersionNumber config value. The empty map created here is what exists until then.
        /// </summary>
        private static ConcurrentDictionary<string, CachedItemDTO> _VersionFeatureItemKey2DTO = new ConcurrentDictionary<string, CachedItemDTO>();


        private static IDictionary<string, CachedItemDTO> _PatientADTItemID2DTO = new Dictionary<string, CachedItemDTO>();
        private static IDictionary<string, string> _PatientADTItemName2DTO = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Test types keyed by primary key. The same DTO object is added here and to the name map
        /// under one guard, so both maps share instances.
        /// </summary>
        private static IDictionary<long, CachedItemDTO> _TestTypePKID2CachedItem = new ConcurrentDictionary<long, CachedItemDTO>();
        private static IDictionary<string, CachedItemDTO> _TestTypeName2CachedItem = new ConcurrentDictionary<string, CachedItemDTO>();
        /// <summary>
        /// Roles keyed by Name; the DTO Value is the role description.
        /// </summary>
        private static IDictionary<string, CachedItemDTO> _RoleName2CachedItem = new ConcurrentDictionary<string, CachedItemDTO>();
        /// <summary>
        /// Active flags keyed by Name. Both the DTO ID and Value hold the flag's ID as a string,
        /// which is what GetFlagIDByName returns.
        /// </summary>
        private static IDictionary<string, CachedItemDTO> _FlagName2DTO = new ConcurrentDictionary<string, CachedItemDTO>();
        /// <summary>
        /// Analytes keyed by upper-cased Name, with the original-case Name as Value. Lookups do not
        /// upper-case their argument, so callers must pass the upper-case form.
        /// </summary>
        private static IDictionary<string, CachedItemDTO> _AnalyteName2DTO = new ConcurrentDictionary<string, CachedItemDTO>();
        /// <summary>
        /// Analytes with a non-empty Description, keyed by upper-cased Description. Here the Value
        /// is the ReportName, not the name.
        /// </summary>
        private static IDictionary<string, CachedItemDTO> _AnalyteDesc2DTO = new ConcurrentDictionary<string, CachedItemDTO>();

        /// <summary>
        /// Cartridge types keyed by the DTO's Key. GetCachedCartridgeTypeByPanelCode scans the
        /// values of this map.
        /// </summary>
        private static IDictionary<string, CachedCartridgeTypeDTO> _CartridgeTypeName2CachedItem = new ConcurrentDictionary<string, CachedCartridgeTypeDTO>();
        /// <summary>
        /// QC file definitions keyed by lot number, level code and control source joined with "/".
        /// A definition with lot "A1", no level reference and source "S" is stored under "A1//S".
        /// </summary>
        private static IDictionary<string, CachedQCFileDefDTO> _QCFileDefLotNum_Level_ProductID2CachedItem = new ConcurrentDictionary<string, CachedQCFileDefDTO>();
        /// <summary>
        /// QC levels keyed by level Code; rows whose code is empty are left out.
        /// </summary>
        private static IDictionary<string, CachedQCLevelDTO> _QCLevelCode2CachedItem = new ConcurrentDictionary<string, CachedQCLevelDTO>();
        private static IDictionary<string, CachedControlTypeDTO> _ControlTypeName2CachedItem = new ConcurrentDictionary<string, CachedControlTypeDTO>();
        /// <summary>
        /// Tracking statuses keyed by Name; empty names are left out.
        /// </summary>
        private static IDictionary<string, CachedRCMTrackingStatusDTO> _RCMTrackingStatus2CachedItem = new ConcurrentDictionary<string, CachedRCMTrackingStatusDTO>();
        /// <summary>
        /// Config statuses keyed by the DTO's Key, filled only in _LoadCache.
        /// </summary>
        private static IDictionary<string, CachedConfigStatusDTO> _ConfigStatusName2CachedItem = new ConcurrentDictionary<string, CachedConfigStatusDTO>();

        /// <summary>
        /// Guards Initialize on this instance. Because it is an instance field, it only stops a
        /// second call on the same object.
        /// </summary>
        private bool _Inited;
        /// <summary>
        /// Must stay declared after the static maps. Static fields initialise in text order, and
        /// this initializer runs the constructor, which fills the maps. Declared above them, the
        /// constructor would find the maps still null.
        /// </summary>
        private static readonly AppCacheMgr _AppCacheMgr = new AppCacheMgr();


        public static AppCacheMgr GetInstance()
        {
            return _AppCacheMgr;
        }

        /// <summary>
        /// Private, so the static initializer makes the only instance. Construction loads the
        /// database data synchronously and blocks until the load succeeds, because _LoadCache
        /// retries on failure.
        /// </summary>
        private AppCacheMgr()
        {
            Initialize();
        }

        /// <summary>
        /// Returns the flag's ID string as stored in the DTO Value. When the name is not cached,
        /// for instance an inactive flag that was never loaded, it returns an empty string, not
        /// null.
        /// </summary>
        public object GetFlagIDByName(string flagName)
        {
            CachedItemDTO item = null;
            _FlagName2DTO.TryGetValue(flagName, out item);
            if (item != null)
            {
                return item.Value;
            }
            return "";

        }

        /// <summary>
        /// Parses the cached ID string. It returns 0 both when the name is missing and when the
        /// value is not an integer, so 0 cannot tell those cases apart.
        /// </summary>
        public Int32 GetFlagIntIDByName(string flagName)
        {
            Int32 flagId = 0;
            CachedItemDTO item = null;
            _FlagName2DTO.TryGetValue(flagName, out item);
            if (item != null)
            {
                Int32.TryParse(item.Value.ToString(), out flagId);
            }
            return flagId;
        }

        /// <summary>
        /// Returns the value's ToString form. A missing key or a null value both give an empty
        /// string.
        /// </summary>
        public string GetSysConfigItemStringValue(string itemName)
        {
            string theVal = "";
            if (_ConfigItemKey2DTO.ContainsKey(itemName))
            {
                var val = _ConfigItemKey2DTO[itemName].Value;
                if (val != null)
                {
                    theVal = val.ToString();
                }
            }

            return theVal;
        }

        /// <summary>
        /// Exact lookup in the upper-cased name map; returns null when absent.
        /// </summary>
        public CachedItemDTO GetAnalyteByName(string name)
        {
            CachedItemDTO cachedItem = null;
            _AnalyteName2DTO.TryGetValue(name, out cachedItem);
            return cachedItem;
        }

        /// <summary>
        /// Looks up by upper-cased Description; the returned DTO's Value is the analyte's
        /// ReportName.
        /// </summary>
        public CachedItemDTO GetAnalyteByDescription(string name)
        {
            CachedItemDTO cachedItem = null;
            _AnalyteDesc2DTO.TryGetValue(name, out cachedItem);
            return cachedItem;
        }
		
        /// <summary>
        /// Returns the raw cached value object, or null when the key is missing. Unlike the typed
        /// getters, nothing is converted.
        /// </summary>
        public object GetSysConfigItemValue(string itemName)
        {
            if (_ConfigItemKey2DTO.ContainsKey(itemName))
            {
                return _ConfigItemKey2DTO[itemName].Value;
            }
            return null;
        }

        /// <summary>
        /// True only when the value parses as an integer above zero. "1" and "5" give true, while
        /// "0", "-1", "true" and a missing key all give false.
        /// </summary>
        public bool GetSysConfigItemBoolValue(string itemName)
        {
            bool theVal = false;
            if (_ConfigItemKey2DTO.ContainsKey(itemName))
            {
                var val = _ConfigItemKey2DTO[itemName].Value;
                if (val != null)
                {
                    int tempVal = -1;
                    if (int.TryParse(val.ToString(), out tempVal) && tempVal > 0)
                    {
                        theVal = true;
                    }
                }
            }

            return theVal;
        }

        /// <summary>
        /// Returns 0 for a missing key, a null value or text that is not an integer; for "42" it
        /// returns 42.
        /// </summary>
        public int GetSysConfigItemIntValue(string itemName)
        {
            int theVal = 0;
            if (_ConfigItemKey2DTO.ContainsKey(itemName))
            {
                var val = _ConfigItemKey2DTO[itemName].Value;
                if (val != null)
                {
                    int.TryParse(val.ToString(), out theVal);
                }
            }
            return theVal;
        }

        /// <summary>
        /// Static, so it runs without the instance. It uses the given accessor when one is passed,
        /// as Refresh does to share one, and otherwise creates its own.
        /// </summary>
        public static void RefreshTestTypeCache(DataAccessor dataAccessor = null)
        {
            var da = (dataAccessor == null) ? new DataAccessor() : dataAccessor;
            //get testtypes, this function may called separately, init the _TestTypePKID2CachedItem and _TestTypeName2CachedItem.
            var theTestTypes = da.LoadQuery<TestTypeDO>(MergeOption.OverwriteChanges);
            // Only test types whose ID is not yet cached are added, so existing entries keep their
            // old description. Entries built here carry no Key, while _LoadCache sets Key to the
            // name.
            foreach (var testType in theTestTypes)
            {
                CachedItemDTO cachedItem = new CachedItemDTO { ID = "" + testType.ID, Value = testType.Description };
                if (!_TestTypePKID2CachedItem.ContainsKey(testType.ID))
                {
                    _TestTypePKID2CachedItem.Add(testType.ID, cachedItem);
                    _TestTypeName2CachedItem.Add(testType.Name, cachedItem);
                }
            }
        }


        /// <summary>
        /// Adds only role names not yet cached, so a changed description for a cached role is not
        /// picked up.
        /// </summary>
        public static void RefreshRoleCache(DataAccessor dataAccessor = null)
        {
            var da = (dataAccessor == null) ? new DataAccessor() : dataAccessor;
            var theTestTypes = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges);
            foreach (var testType in theTestTypes)
            {
                CachedItemDTO cachedItem = new CachedItemDTO { ID = "" + testType.ID, Value = testType.Description };
                if (!_RoleName2CachedItem.ContainsKey(testType.Name))
                {
                    _RoleName2CachedItem.Add(testType.Name, cachedItem);
                }
            }
        }

        /// <summary>
        /// Overwrites existing entries, so changed values replace the cached ones. The two display
        /// format keys are skipped, so whatever _LoadCache put under them stays in place across
        /// refreshes.
        /// </summary>
        public static void RefreshConfigItemCache(DataAccessor dataAccessor = null)
        {
            var da = (dataAccessor == null) ? new DataAccessor() : dataAccessor;
            //get entire list of configitems, this instance function may called during initializetion with the dataaccessor which queried data already.
            var sysConfigItems = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);
            var displayDateFormatKey = "DisplayDateFormat";
            var displayTimeFormatKey = "DisplayTimeFormat";
            foreach (var sysConfigItem in sysConfigItems)
            {
                if (sysConfigItem.Name == displayDateFormatKey || sysConfigItem.Name == displayTimeFormatKey)
                    continue;

                var key = sysConfigItem.Name;
                var id = sysConfigItem.ID.ToString();
                var value = sysConfigItem.Value;

                var dto = new CachedItemDTO(key, id, value);
                if (!_ConfigItemKey2DTO.ContainsKey(key))
                {
                    _ConfigItemKey2DTO.Add(key, dto);
                }
                else
                {
                    _ConfigItemKey2DTO[key] = dto;
                }
            }
        }

        /// <summary>
        /// Overwrites by option ID. The label stored here goes through LabelMgr.GetRuntimeLabel,
        /// while _LoadCache stores the description as read.
        /// </summary>
        public static void RefreshSysConfigValueOptionCache(DataAccessor dataAccessor = null)
        {
            var da = (dataAccessor == null) ? new DataAccessor() : dataAccessor;
            var sysConfigValues = da.LoadQuery<SysConfigValueOptionDO>(MergeOption.OverwriteChanges);
            foreach (var sysConfigValueOption in sysConfigValues)
            {
                CachedItemDTO dto = new CachedItemDTO(sysConfigValueOption.Value, sysConfigValueOption.SysConfigValue.ID.ToString(), LabelMgr.GetRuntimeLabel(sysConfigValueOption.Description));

                var sysConfigName = sysConfigValueOption.ID.ToString();
                if (!_ConfigValueOptionItemKey2DTO.Keys.Contains(sysConfigName))
                {
                    _ConfigValueOptionItemKey2DTO.Add(sysConfigValueOption.ID.ToString(), dto);
                }
                else
                {
                    _ConfigValueOptionItemKey2DTO[sysConfigValueOption.ID.ToString()] = dto;
                }
            }
        }

        /// <summary>
        /// Overwrites entries by the concatenated key, replacing the DTO object. Anyone still
        /// holding the old DTO instance keeps seeing the old value.
        /// </summary>
        public static void RefreshValidationRuleCache(DataAccessor dataAccessor = null)
        {
            var da = (dataAccessor == null) ? new DataAccessor() : dataAccessor;
            var validRules = da.LoadQuery<ValidatorRuleMapDO>(MergeOption.OverwriteChanges);
            foreach (ValidatorRuleMapDO validRule in validRules)
            {
                string key = validRule.ObjectName + validRule.ColName + validRule.RowKey;
                var validVal = ValidationConverter.ValidationDOtoDTO(validRule);
                CachedItemDTO dto = new CachedItemDTO(key, validRule.ID.ToString(), validVal);
                if (!_ValidationRuleItemKey2DTO.ContainsKey(key))
                {
                    _ValidationRuleItemKey2DTO.Add(key, dto);
                }
                else
                {
                    _ValidationRuleItemKey2DTO[key] = dto;
                }
            }
        }

        /// <summary>
        /// Reads only active flags and overwrites by name. A flag that turns inactive is not read,
        /// so its old entry remains cached.
        /// </summary>
        public static void RefreshFlagsCache(DataAccessor dataAccessor = null)
        {
            var da = (dataAccessor == null) ? new DataAccessor() : dataAccessor;
            var flags = da.LoadQuery<FlagDO>(MergeOption.OverwriteChanges).Where(c => c.Active == true);
            foreach (FlagDO flag in flags)
            {
                CachedItemDTO dto = new CachedItemDTO(flag.Name, flag.ID.ToString(), flag.ID.ToString());
                if (!_FlagName2DTO.ContainsKey(flag.Name))
                {
                    _FlagName2DTO.Add(flag.Name, dto);
                }
                else
                {
                    _FlagName2DTO[flag.Name] = dto;
                }
            }
        }


        /// <summary>
        /// Shares one accessor across test types, roles, config items and value options, then asks
        /// each other data cache singleton to reload itself. Validation rules, flags, analytes and
        /// the name-keyed maps are refreshed by their own methods, not by this one.
        /// </summary>
        public static void Refresh()
        {
            DataAccessor da = new DataAccessor();
            RefreshTestTypeCache(da);
            RefreshRoleCache(da);
            RefreshConfigItemCache(da);
            RefreshSysConfigValueOptionCache(da);

            // cartridge lot cached item
            CartridgeLotDataCache.GetInstance().Reload();

            // cartridge type cached item
            CartridgeTypeDataCache.GetInstance().Reload();

            // device cache (Instruments)
            DeviceDataCache.GetInstance().Reload();

            // location cached item
            LocationDataCache.GetInstance().Reload();

            // operator cache
            OperatorDataCache.GetInstance().Reload();

            // patient cache
            PatientDataCache.GetInstance().Reload();

            // qc file def cache
            QCFileDefDataCache.GetInstance().Reload();

            // QC cached level item
            QCLevelDataCache.GetInstance().Reload();

            // Control cached type item
            ControlTypeDataCache.GetInstance().Reload();

            // RCM Tracking Status cached type item
            RCMTrackingStatusDataCache.GetInstance().Reload();

            // Partition cached item
            PartitionDataCache.GetInstance().Reload();

            // Config Status cached item
            ConfigStatusDataCache.GetInstance().Reload();
        }
        
        /// <summary>
        /// Returns the config item's row ID as a string, or null when the item is missing.
        /// </summary>
        public object GetSysConfigItemID(string itemName)
        {
            if (_ConfigItemKey2DTO.ContainsKey(itemName))
            {
                return _ConfigItemKey2DTO[itemName].ID;

            }
            return null;
        }

        /// <summary>
        /// Finds the label of a PeriodDurationType option by its value. The option's DTO ID must
        /// equal that config item's ID, and its Key must equal Value. If the item has ID "7" and an
        /// option is stored with Key "D" and ID "7", a call with "D" returns that option's label;
        /// with no match it returns null. The PeriodDurationType item must be cached, since its ID
        /// is converted with ToString.
        /// </summary>
        public object GetSysConfigValOptItemDescByValue(string Value)
        {
            object confItemId = GetSysConfigItemID("PeriodDurationType");
            foreach (var CachedValOption in _ConfigValueOptionItemKey2DTO)
            {
                if (CachedValOption.Value.ID == confItemId.ToString() && CachedValOption.Value.Key == Value)
                {
                    return CachedValOption.Value.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds key/label pairs for every option whose parent config ID equals id; an unknown id
        /// yields an empty list.
        /// </summary>
        public List<DataElement> GetSysConfigValOptItemsBySysConfigID(string id)
        {
            List<DataElement> syscValueOptions = new List<DataElement>();
            // The map is keyed by option ID and does not keep the load order, so the options are
            // listed in ID order.
            foreach (var configValueOption in _ConfigValueOptionItemKey2DTO.OrderBy(o => long.Parse(o.Key)))
            {
                if (configValueOption.Value.ID == id)
                {
                    syscValueOptions.Add(new DataElement { Key = configValueOption.Value.Key, Label = configValueOption.Value.Value.ToString() });
                }
            }

            return syscValueOptions;
        }

        /// <summary>
        /// Loads all maps before subscribing, so change events never reach the handlers before the
        /// maps hold data.
        /// </summary>
        private void Initialize()
        {
            if (_Inited)
                return;
            _LoadCache();

            Subscribe(null);
            _Inited = true;
        }

        /// <summary>
        /// Returns the live map, not a copy; writes through it change the shared cache.
        /// </summary>
        public IDictionary<string, CachedItemDTO> GetCachedConfigItemMap()
        {
            return _ConfigItemKey2DTO;
        }

        /// <summary>
        /// Also the live map; _UpdateValidationRuleCache changes values inside it in place.
        /// </summary>
        public IDictionary<string, CachedItemDTO> GetCachedValidationItemMap()
        {
            return _ValidationRuleItemKey2DTO;
        }

        /// <summary>
        /// Returns whichever map the last VersionFeatureProfile.Load produced.
        /// </summary>
        public IDictionary<string, CachedItemDTO> GetCachedVersionItemMap()
        {
            return _VersionFeatureItemKey2DTO;
        }

        

        /// <summary>
        /// Delegates to the location cache by primary key. The as cast yields null both for a
        /// missing ID and for an item of another type.
        /// </summary>
        public CachedLocationDTO GetCachedLocation(long pkid)
        {
            var cachedDTO = LocationDataCache.GetInstance().GetItemByID(pkid);
            return cachedDTO as CachedLocationDTO;
        }

        public CachedConfigStatusDTO GetCachedConfigStatus(long pkid)
        {
            CachedItemDTO cachedItem = ConfigStatusDataCache.GetInstance().GetItemByID(pkid);
            return cachedItem as CachedConfigStatusDTO;
        }

        /// <summary>
        /// Name lookup in the map filled once by _LoadCache; returns null when absent.
        /// </summary>
        public CachedConfigStatusDTO GetCachedConfigStatusByName(string name)
        {
            CachedConfigStatusDTO cachedItem = null;
            _ConfigStatusName2CachedItem.TryGetValue(name, out cachedItem);
            if (cachedItem != null)
            {
                return cachedItem;
            }
            return null;
        }

        public CachedOperatorDTO GetCachedOperator(long pkid)
        {
            var cachedDTO = OperatorDataCache.GetInstance().GetItemByID(pkid);
            return cachedDTO as CachedOperatorDTO;
        }

        /// <summary>
        /// Reloads the whole operator cache; the overload below passes a single DTO to the cache's
        /// Reload instead.
        /// </summary>
        public void RefreshOperatorCache()
        {
            OperatorDataCache.GetInstance().Reload();
        }

        public void RefreshOperatorCache(CachedOperatorDTO cachedDTO)
        {
            OperatorDataCache.GetInstance().Reload(cachedDTO);
        }

        /// <summary>
        /// Only the data cache is reloaded; this class keeps no map of its own for cartridge lots.
        /// </summary>
        public void RefreshCartridgeLotCache()
        {
            CartridgeLotDataCache.GetInstance().Reload();
        }

        /// <summary>
        /// Reloads the ID-keyed data cache, then adds new cartridge types to the name map. Types
        /// already cached by name keep their old DTO, and nothing is removed.
        /// </summary>
        public void RefreshCartridgeTypeCache()
        {
            CartridgeTypeDataCache.GetInstance().Reload();

            var da = new DataAccessor();
            var cartridgeTypes = da.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges);
            foreach (var cartridgeType in cartridgeTypes)
            {
                CachedCartridgeTypeDTO dto = new CachedCartridgeTypeDTO(cartridgeType.ID, cartridgeType.Name, cartridgeType.Code, cartridgeType.PanelID, cartridgeType.LocalizeName);

                if (!_CartridgeTypeName2CachedItem.ContainsKey(dto.Key))
                {
                    _CartridgeTypeName2CachedItem.Add(dto.Key, dto);
                }
            }
        }

        /// <summary>
        /// Reloads the ID-keyed cache, then adds QC file definitions whose lot/level/source key is
        /// new. A missing level reference gives an empty description and code, and the expiration
        /// date is converted through its DateTime property.
        /// </summary>
        public void RefreshQCFileDefCache()
        {
            QCFileDefDataCache.GetInstance().Reload();

            var da = new DataAccessor();
            var qcfiles = da.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges);
            foreach (var qcfile in qcfiles)
            {
                string controllevel = "";
                if (qcfile.QCLevelRef != null)
                    controllevel = qcfile.QCLevelRef.Description;

                string levelCode = "";
                if (qcfile.QCLevelRef != null)
                    levelCode = qcfile.QCLevelRef.Code;

                DateTime? expDate = null;
                if (qcfile.ExpirationDate.HasValue)
                    expDate = qcfile.ExpirationDate.Value.DateTime;

                CachedQCFileDefDTO dto = new CachedQCFileDefDTO(qcfile.ID, qcfile.Name, qcfile.LotNum, expDate, controllevel, levelCode, qcfile.ControlSource);

                if (!_QCFileDefLotNum_Level_ProductID2CachedItem.ContainsKey(dto.ControlLotNum + "/" + dto.LevelCode + "/" + dto.ControlSource))
                {
                    _QCFileDefLotNum_Level_ProductID2CachedItem.Add(dto.ControlLotNum + "/" + dto.LevelCode + "/" + dto.ControlSource, dto);
                }
            }
        }

        /// <summary>
        /// Passes the one DTO to the data cache and adds it to the key map only if its key is new.
        /// An existing entry under that key is not replaced.
        /// </summary>
        public void RefreshQCFileDefCache(CachedQCFileDefDTO cachedDTO)
        {
            QCFileDefDataCache.GetInstance().Reload(cachedDTO);

            if (!_QCFileDefLotNum_Level_ProductID2CachedItem.ContainsKey(cachedDTO.ControlLotNum + "/" + cachedDTO.LevelCode + "/" + cachedDTO.ControlSource))
            {
                _QCFileDefLotNum_Level_ProductID2CachedItem.Add(cachedDTO.ControlLotNum + "/" + cachedDTO.LevelCode + "/" + cachedDTO.ControlSource, cachedDTO);
            }
        }

        /// <summary>
        /// Adds new, non-empty level codes; codes already cached keep their first DTO.
        /// </summary>
        public void RefreshQCLevelCache()
        {
            QCLevelDataCache.GetInstance().Reload();

            var da = new DataAccessor();
            var qclevels = da.LoadQuery<QCLevelDO>(MergeOption.OverwriteChanges);
            foreach (var qclevel in qclevels)
            {
                CachedQCLevelDTO dto = new CachedQCLevelDTO(qclevel.ID, qclevel.Name, qclevel.Description, qclevel.Code);

                if (!_QCLevelCode2CachedItem.ContainsKey(dto.LevelCode) && !string.IsNullOrEmpty(dto.LevelCode))
                {
                    _QCLevelCode2CachedItem.Add(dto.LevelCode, dto);
                }
            }
        }

        /// <summary>
        /// Adds control types whose Name is not yet cached; existing names keep their DTO.
        /// </summary>
        public void RefreshControlTypeCache()
        {
            ControlTypeDataCache.GetInstance().Reload();

            var da = new DataAccessor();
            var ctrlTypes = da.LoadQuery<ControlTypeDO>(MergeOption.OverwriteChanges);
            foreach (var ctrlType in ctrlTypes)
            {
                CachedControlTypeDTO dto = new CachedControlTypeDTO(ctrlType.ID, ctrlType.Name, ctrlType.RSKey, ctrlType.Level);

                if (!_ControlTypeName2CachedItem.ContainsKey(dto.Name))
                {
                    _ControlTypeName2CachedItem.Add(dto.Name, dto);
                }
            }
        }

        /// <summary>
        /// Adds new, non-empty status names; existing ones stay as first cached.
        /// </summary>
        public void RefreshRCMTrackingStatusCache()
        {
            RCMTrackingStatusDataCache.GetInstance().Reload();

            var da = new DataAccessor();
            var trackStats = da.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges);
            foreach (var trackStat in trackStats)
            {
                CachedRCMTrackingStatusDTO dto = new CachedRCMTrackingStatusDTO(trackStat.ID, trackStat.Name, trackStat.RSKey, trackStat.Code);

                if (!_RCMTrackingStatus2CachedItem.ContainsKey(dto.Name) && !string.IsNullOrEmpty(dto.Name))
                {
                    _RCMTrackingStatus2CachedItem.Add(dto.Name, dto);
                }
            }
        }

        /// <summary>
        /// Fills the maps the same way as the analyte part of _LoadCache, with its own accessor
        /// disposed by the using block. Only keys not yet cached are added.
        /// </summary>
        public void RefreshAnalyteCache()
        {
            using (var da = new DataAccessor())
            {
                var theTestRes = da.LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges);
                foreach (var theTestRe in theTestRes)
                {
                    var cachedItem = new CachedItemDTO { ID = "" + theTestRe.ID, Key = theTestRe.Name.ToUpper(), Value = theTestRe.Name };
                    if (!_AnalyteName2DTO.ContainsKey(cachedItem.Key))
                    {
                        _AnalyteName2DTO.Add(cachedItem.Key, cachedItem);
                    }
                    if (!string.IsNullOrEmpty(theTestRe.Description))
                    {
                        var item = new CachedItemDTO { ID = "" + theTestRe.ID, Key = theTestRe.Description.ToUpper(), Value = theTestRe.ReportName };
                        if (!_AnalyteDesc2DTO.ContainsKey(item.Key))
                        {
                            _AnalyteDesc2DTO.Add(item.Key, item);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Hands back the list the location cache builds. The explicit cast requires GetInstance to
        /// return a LocationDataCache.
        /// </summary>
        public List<CachedLocationDTO> GetCachedLocationDTOList()
        {
            LocationDataCache cv = (LocationDataCache)LocationDataCache.GetInstance();
            return cv.GetCachedLocationDTOList();
        }

        public List<CachedOperatorDTO> GetCachedOperatorDTOList()
        {
            OperatorDataCache cv = (OperatorDataCache)OperatorDataCache.GetInstance();
            return cv.GetCachedOperatorDTOList();
        }

        public List<CachedCartridgeLotDTO> GetCachedCartridgeLotDTOList()
        {
            CartridgeLotDataCache cv = (CartridgeLotDataCache)CartridgeLotDataCache.GetInstance();
            return cv.GetCachedCartridgeLotDTOList();
        }

        /// <summary>
        /// Returns null for an unknown ID. A cached item of another type makes the explicit cast
        /// throw InvalidCastException, unlike the as casts used for locations and devices.
        /// </summary>
        public CachedCartridgeLotDTO GetCachedCartridgeLot(long pkid)
        {
            var cachedItem = CartridgeLotDataCache.GetInstance().GetItemByID(pkid);
            if (cachedItem != null)
                return (CachedCartridgeLotDTO)cachedItem;

            return null;
        }

        public CachedCartridgeTypeDTO GetCachedCartridgeTypeByName(string name)
        {
            CachedCartridgeTypeDTO cachedItem = null;
            _CartridgeTypeName2CachedItem.TryGetValue(name, out cachedItem);
            if (cachedItem != null)
            {
                return cachedItem;
            }
            return null;
        }

        /// <summary>
        /// Scans a snapshot of all cached cartridge types for the first PanelCode equal to code, or
        /// returns null. With several matches, the one returned depends on the map's enumeration
        /// order.
        /// </summary>
        public CachedCartridgeTypeDTO GetCachedCartridgeTypeByPanelCode(string code)
        {
            var cachedVal = _CartridgeTypeName2CachedItem.Values.ToList();
            var cachedItem = cachedVal.Where(c => c.PanelCode == code).FirstOrDefault();
            return cachedItem;
        }

        public CachedCartridgeTypeDTO GetCachedCartridgeType(long pkid)
        {
            var cachedItem = CartridgeTypeDataCache.GetInstance().GetItemByID(pkid);
            if (cachedItem != null)
                return (CachedCartridgeTypeDTO)cachedItem;

            return null;
        }

        public CachedQCFileDefDTO GetCachedQCFile(long pkid)
        {
            var cachedItem = QCFileDefDataCache.GetInstance().GetItemByID(pkid);
            if (cachedItem != null)
                return (CachedQCFileDefDTO)cachedItem;

            return null;
        }

        /// <summary>
        /// Builds the same slash-joined key the refresh methods store, so all three parts must
        /// match exactly, including an empty level code.
        /// </summary>
        public CachedQCFileDefDTO GetCachedQCFileDefByLotNum_Level_ProductID(string lotNum, string levelCode, string controlSource)
        {
            CachedQCFileDefDTO cachedItem = null;
            _QCFileDefLotNum_Level_ProductID2CachedItem.TryGetValue(lotNum + "/" + levelCode + "/" + controlSource, out cachedItem);
            if (cachedItem != null)
            {
                return cachedItem;
            }
            return null;
        }

        public CachedQCLevelDTO GetCachedQCLevel(long pkid)
        {
            var cachedItem = QCLevelDataCache.GetInstance().GetItemByID(pkid);
            if (cachedItem != null)
                return (CachedQCLevelDTO)cachedItem;

            return null;
        }

        public CachedQCLevelDTO GetCachedQCLevelByLevelCode(string levelCode)
        {
            CachedQCLevelDTO cachedItem = null;
            _QCLevelCode2CachedItem.TryGetValue(levelCode, out cachedItem);
            if (cachedItem != null)
            {
                return cachedItem;
            }
            return null;
        }

        public CachedControlTypeDTO GetCachedControlType(long pkid)
        {
            var cachedItem = ControlTypeDataCache.GetInstance().GetItemByID(pkid);
            if (cachedItem != null)
                return (CachedControlTypeDTO)cachedItem;

            return null;
        }

        public CachedControlTypeDTO GetCachedControlTypeByName(string ctrlName)
        {
            CachedControlTypeDTO cachedItem = null;
            _ControlTypeName2CachedItem.TryGetValue(ctrlName, out cachedItem);
            if (cachedItem != null)
            {
                return cachedItem;
            }
            return null;
        }

        public CachedRCMTrackingStatusDTO GetCachedRCMTrackingStatus(long pkid)
        {
            var cachedItem = RCMTrackingStatusDataCache.GetInstance().GetItemByID(pkid);
            if (cachedItem != null)
                return (CachedRCMTrackingStatusDTO)cachedItem;

            return null;
        }

        public CachedRCMTrackingStatusDTO GetCachedRCMTrackingStatusByName(string name)
        {
            CachedRCMTrackingStatusDTO cachedItem = null;
            _RCMTrackingStatus2CachedItem.TryGetValue(name, out cachedItem);
            if (cachedItem != null)
            {
                return cachedItem;
            }
            return null;
        }

        public CachedDeviceDTO GetCachedDevice(long pkid)
        {
            var cachedItem = DeviceDataCache.GetInstance().GetItemByID(pkid);
            return cachedItem as CachedDeviceDTO;
        }

        public CachedLabelDTO GetCachedLabelUI(long pkid)
        {
            var cachedItem = LabelUIDataCache.GetInstance().GetItemByID(pkid);
            return cachedItem as CachedLabelDTO;
        }


        /// <summary>
        /// Looks up by string key rather than by ID; the as cast gives null for a miss or another
        /// type.
        /// </summary>
        public CachedQCCLookupDTO GetCachedQCCLookupByKey(string key)
        {
            var cachedItem = QCCLookupDataCache.GetInstance().GetItemByKey(key);
            return cachedItem as CachedQCCLookupDTO;
        }

        /// <summary>
        /// Uses the indexer, so an unknown ID throws KeyNotFoundException rather than returning
        /// null like the name lookup below.
        /// </summary>
        public CachedItemDTO GetCachedTestType(long pkid)
        {
            return _TestTypePKID2CachedItem[pkid];
        }

        public CachedItemDTO GetCachedTestTypeByName(string name)
        {
            CachedItemDTO cachedItemDTO = null;
            _TestTypeName2CachedItem.TryGetValue(name, out cachedItemDTO);
            return cachedItemDTO;
        }

        public CachedItemDTO GetCachedRoleByName(string name)
        {
            CachedItemDTO cachedItem = null;
            _RoleName2CachedItem.TryGetValue(name, out cachedItem);
            return cachedItem;
        }

        /// <summary>
        /// Any exception from the partition cache is swallowed and reported as null, the same
        /// result as having no end time.
        /// </summary>
        public DateTime? GetLastPartitionEndTime()
        {
            try
            {
                DateTime? endTime = PartitionDataCache.GetInstance().GetLastPartitionTestEndTime();
                return endTime;
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Loads every local map with one accessor, disposed at the end. Each section adds only
        /// keys not yet present, so running it again adds nothing already cached.
        /// </summary>
        private void _LoadCache()
        {
            DataAccessor da = new DataAccessor();

            // Probe query that tests the database connection. On failure it waits eight seconds
            // and calls itself again, so construction blocks until the database answers. Once that
            // inner call returns, this call goes on with its own load, where the ContainsKey
            // guards skip keys the inner pass already added.
            try
            {
                da.LoadQuery<TestTypeDO>(MergeOption.OverwriteChanges).FirstOrDefault();
            }
            catch (Exception)
            {
                System.Threading.Thread.Sleep(8000);
                _LoadCache();
            }

            //get testtypes, this function may called separately, init the _TestTypePKID2CachedItem and _TestTypeName2CachedItem.
            var theTestTypes = da.LoadQuery<TestTypeDO>(MergeOption.OverwriteChanges);
            foreach (var testType in theTestTypes)
            {
                var id = "" + testType.ID;
                var cachedItem = new CachedItemDTO { ID = id, Value = testType.Description, Key = testType.Name };
                if (!_TestTypePKID2CachedItem.ContainsKey(testType.ID))
                {
                    _TestTypePKID2CachedItem.Add(testType.ID, cachedItem);
                    _TestTypeName2CachedItem.Add(testType.Name, cachedItem);
                }
            }

            var theRoles = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges);
            foreach (var theRole in theRoles)
            {
                var id = "" + theRole.ID;
                var cachedItem = new CachedItemDTO { ID = id, Value = theRole.Description };
                if (!_RoleName2CachedItem.ContainsKey(theRole.Name))
                {
                    _RoleName2CachedItem.Add(theRole.Name, cachedItem);
                }
            }

            var theTestRes = da.LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges);
            foreach (var theTestRe in theTestRes)
            {
                var cachedItem = new CachedItemDTO { ID = "" + theTestRe.ID, Key = theTestRe.Name.ToUpper(), Value = theTestRe.Name };
                if (!_AnalyteName2DTO.ContainsKey(cachedItem.Key))
                {
                    _AnalyteName2DTO.Add(cachedItem.Key, cachedItem);
                }
                if (!string.IsNullOrEmpty(theTestRe.Description))
                {
                    var item = new CachedItemDTO { ID = "" + theTestRe.ID, Key = theTestRe.Description.ToUpper(), Value = theTestRe.ReportName };
                    if (!_AnalyteDesc2DTO.ContainsKey(item.Key))
                    {
                        _AnalyteDesc2DTO.Add(item.Key, item);
                    }
                }
            }

            var cartridgeTypes = da.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges);
            foreach (var cartridgeType in cartridgeTypes)
            {
                CachedCartridgeTypeDTO dto = new CachedCartridgeTypeDTO(cartridgeType.ID, cartridgeType.Name, cartridgeType.Code, cartridgeType.PanelID, cartridgeType.LocalizeName);

                if (!_CartridgeTypeName2CachedItem.ContainsKey(dto.Key))
                {
                    _CartridgeTypeName2CachedItem.Add(dto.Key, dto);
                }
            }

            // qc file def cache
            var qcfiles = da.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges);
            foreach (var qcfile in qcfiles)
            {
                string controllevel = "";
                if (qcfile.QCLevelRef != null)
                    controllevel = qcfile.QCLevelRef.Description;

                string levelCode = "";
                if (qcfile.QCLevelRef != null)
                    levelCode = qcfile.QCLevelRef.Code;

                DateTime? expDate = null;
                if (qcfile.ExpirationDate.HasValue)
                    expDate = qcfile.ExpirationDate.Value.DateTime;

                CachedQCFileDefDTO dto = new CachedQCFileDefDTO(qcfile.ID, qcfile.Name, qcfile.LotNum, expDate, controllevel, levelCode, qcfile.ControlSource);

                if (!_QCFileDefLotNum_Level_ProductID2CachedItem.ContainsKey(dto.ControlLotNum + "/" + dto.LevelCode + "/" + dto.ControlSource))
                {
                    _QCFileDefLotNum_Level_ProductID2CachedItem.Add(dto.ControlLotNum + "/" + dto.LevelCode + "/" + dto.ControlSource, dto);
                }
            }

            //qc level cache
            var qclevels = da.LoadQuery<QCLevelDO>(MergeOption.OverwriteChanges);
            foreach (var qclevel in qclevels)
            {
                CachedQCLevelDTO dto = new CachedQCLevelDTO(qclevel.ID, qclevel.Name, qclevel.Description, qclevel.Code);

                if (!_QCLevelCode2CachedItem.ContainsKey(dto.LevelCode) && !string.IsNullOrEmpty(dto.LevelCode))
                {
                    _QCLevelCode2CachedItem.Add(dto.LevelCode, dto);
                }
            }

            //control type caches
            var controlTypes = da.LoadQuery<ControlTypeDO>(MergeOption.OverwriteChanges);
            foreach (var controlType in controlTypes)
            {
                CachedControlTypeDTO dto = new CachedControlTypeDTO(controlType.ID, controlType.Name, controlType.RSKey, controlType.Level);

                if (!_ControlTypeName2CachedItem.ContainsKey(dto.Name))
                {
                    _ControlTypeName2CachedItem.Add(dto.Name, dto);
                }
            }

            //RCM Tracking Status caches
            var rcmStatus = da.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges);
            foreach (var status in rcmStatus)
            {
                CachedRCMTrackingStatusDTO dto = new CachedRCMTrackingStatusDTO(status.ID, status.Name, status.RSKey, status.Code);

                if (!_RCMTrackingStatus2CachedItem.ContainsKey(dto.Name) && !string.IsNullOrEmpty(dto.Name))
                {
                    _RCMTrackingStatus2CachedItem.Add(dto.Name, dto);
                }
            }

            //Config Status caches
            var configStatus = da.LoadQuery<ConfigStatusDO>(MergeOption.OverwriteChanges);
            foreach (var status in configStatus)
            {
                CachedConfigStatusDTO dto = new CachedConfigStatusDTO(status.ID, status.Name);

                if (!_ConfigStatusName2CachedItem.ContainsKey(dto.Key))
                {
                    _ConfigStatusName2CachedItem.Add(dto.Key, dto);
                }
            }

            //get entire list of configitems, this instance function may called during initializetion with the dataaccessor which queried data already.
            var sysConfigItems = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);
            // Database rows go in first, so a stored DisplayDateFormat or DisplayTimeFormat row
            // wins over the defaults added below.
            foreach (var sysConfigItem in sysConfigItems)
            {
                var key = sysConfigItem.Name;
                var value = sysConfigItem.Value;

                var dto = new CachedItemDTO(key, sysConfigItem.ID.ToString(), value);
                if (!_ConfigItemKey2DTO.ContainsKey(key))
                {
                    _ConfigItemKey2DTO.Add(key, dto);
                }
            }



            //set default pattern
            var displayDateFormatPattern = "DisplayDateFormat";
            var displayTimeFormatPattern = "DisplayTimeFormat";
            // Defaults come from DateUtilities.CurrentDateTimePattern; each of the three entries
            // is added only when its key is still free.
            DateTimePatternTemplate defaultPattern = DateUtilities.CurrentDateTimePattern;
            var datePatternRow = new CachedItemDTO(displayDateFormatPattern, displayDateFormatPattern, defaultPattern.CSDatePattern);
            var timePatternRow = new CachedItemDTO(displayTimeFormatPattern, displayTimeFormatPattern, defaultPattern.CSTimePattern);
            if (!_ConfigItemKey2DTO.ContainsKey(displayDateFormatPattern))
            {
                _ConfigItemKey2DTO.Add(displayDateFormatPattern, datePatternRow);
            }

            if (!_ConfigItemKey2DTO.ContainsKey(displayTimeFormatPattern))
            {
                _ConfigItemKey2DTO.Add(displayTimeFormatPattern, timePatternRow);
            }

            // This entry holds a CachedDateTimePatternDTO rather than a plain value, built from
            // every part of the default pattern.
            var currPatternKey = "CurrentDateTimePattern";
            if (!_ConfigItemKey2DTO.ContainsKey(currPatternKey))
            {
                CachedDateTimePatternDTO dto = new CachedDateTimePatternDTO(defaultPattern.CSDatePattern,
                                                                            defaultPattern.UIDatePattern,
                                                                            defaultPattern.CSTimePattern,
                                                                            defaultPattern.UITimePattern,
                                                                            defaultPattern.CSTimeNumber.ToString(),
                                                                            defaultPattern.DateDelimiter,
                                                                            defaultPattern.YearPosition,
                                                                            defaultPattern.MonthPosition,
                                                                            defaultPattern.DayPosition
                                                                            );
                _ConfigItemKey2DTO.Add(currPatternKey, dto);
            }


            // Labels are stored here as read, without LabelMgr.GetRuntimeLabel.
            var sysConfigValues = da.LoadQuery<SysConfigValueOptionDO>(MergeOption.OverwriteChanges);
            foreach (var sysConfigValueOption in sysConfigValues)
            {
                CachedItemDTO dto = new CachedItemDTO(sysConfigValueOption.Value, sysConfigValueOption.SysConfigValue.ID.ToString(), sysConfigValueOption.Description);

                if (!_ConfigValueOptionItemKey2DTO.Keys.Contains(sysConfigValueOption.ID.ToString()))
                {
                    _ConfigValueOptionItemKey2DTO.Add(sysConfigValueOption.ID.ToString(), dto);
                }
            }

            var validRules = da.LoadQuery<ValidatorRuleMapDO>(MergeOption.OverwriteChanges);
            foreach (ValidatorRuleMapDO validRule in validRules)
            {
                string key = validRule.ObjectName + validRule.ColName + validRule.RowKey;
                var validVal = ValidationConverter.ValidationDOtoDTO(validRule);
                CachedItemDTO dto = new CachedItemDTO(key, validRule.ID.ToString(), validVal);
                if (!_ValidationRuleItemKey2DTO.Keys.Contains(key))
                {
                    _ValidationRuleItemKey2DTO.Add(key, dto);
                }
            }

            // Requires a config row named VersionNumber. Its Value feeds
            // VersionFeatureProfile.Load, and the result replaces the version map instead of being
            // merged into it.
            var versionFeature = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "VersionNumber").FirstOrDefault().Value;
            _VersionFeatureItemKey2DTO = VersionFeatureProfile.Load(versionFeature);

            var flags = da.LoadQuery<FlagDO>(MergeOption.OverwriteChanges).Where(c => c.Active == true);
            foreach (FlagDO flag in flags)
            {
                CachedItemDTO dto = new CachedItemDTO(flag.Name, flag.ID.ToString(), flag.ID.ToString());
                if (!_FlagName2DTO.Keys.Contains(flag.Name))
                {
                    _FlagName2DTO.Add(flag.Name, dto);
                }
            }

            // The partition cache is reloaded last, just before the accessor is disposed; it is
            // not handed this accessor.
            PartitionDataCache.GetInstance().Reload();

            da.Dispose();
        }

        /// <summary>
        /// Attaches handlers to static SystemConfigMgr events, and each call attaches another full
        /// set, so a second call would run every handler twice per event. For both config events
        /// the cache update is attached before the notification. Multicast delegates run in attach
        /// order, so the local map changes before other processes are told to refresh.
        /// </summary>
        public static void Subscribe(SystemConfigMgr config)
        {
            SystemConfigMgr.SysConfigChangeEvent += _UpdateConfigCache;
            SystemConfigMgr.ValidationRuleChangeEvent += _UpdateValidationRuleCache;

            SystemConfigMgr.SysConfigChangeEvent += (CachedItemDTO param0) => {
                _NotifyConnectivityMgr();
            };

            SystemConfigMgr.ValidationRuleChangeEvent += (CachedItemDTO param0) =>
            {
                _NotifyConnectivityMgr();
            };

            SystemConfigMgr.OnLabelEditedEvent += _UpdateUILabelCache;
        }

        /// <summary>
        /// Publishes RefreshAppCacheMgrEvent on a thread-pool task and returns at once. The caller
        /// neither waits for the publish nor sees any exception it raises.
        /// </summary>
        private static void _NotifyConnectivityMgr()
        {
            Task.Factory.StartNew(() =>
            {
                CommunicatorEventReceiver commEvt = new CommunicatorEventReceiver();
                commEvt.PublishEvent(new RefreshAppCacheMgrEvent(), CommunicatorConfigFiles.Event, CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config);
            });
        }

        /// <summary>
        /// Ignores the DTO and reloads the whole label cache.
        /// </summary>
        private static void _UpdateUILabelCache(CachedItemDTO dto)
        {
            LabelUIDataCache.GetInstance().Reload();
        }

        /// <summary>
        /// Changes only the Value of the already cached DTO, in place, so any holder of that object
        /// sees the new value. A key not in the map is ignored.
        /// </summary>
        private static void _UpdateValidationRuleCache(CachedItemDTO dto)
        {
            if (_ValidationRuleItemKey2DTO.ContainsKey(dto.Key))
            {
                CachedItemDTO itemDTO = _ValidationRuleItemKey2DTO[dto.Key];
                itemDTO.Value = dto.Value;
            }
        }

        /// <summary>
        /// Same in-place update for config items: unknown keys are ignored and no new entry is
        /// added.
        /// </summary>
        private static void _UpdateConfigCache(CachedItemDTO dto)
        {
            if (_ConfigItemKey2DTO.ContainsKey(dto.Key))
            {
                CachedItemDTO itemDTO = _ConfigItemKey2DTO[dto.Key];
                itemDTO.Value = dto.Value;
            }
        }

        /// <summary>
        /// Stores the time in the static field that LastEVVETIAHeartBeat reads.
        /// </summary>
        public void RefreshEVVETIAHeartBeat(DateTime theTime)
        {
            _LastEVVETIAHeartBeatTime = theTime;
        }

        /// <summary>
        /// The getter never returns null. Before the first RefreshEVVETIAHeartBeat call it returns
        /// default(DateTime).
        /// </summary>
        public DateTime? LastEVVETIAHeartBeat
        {
            get
            {
                return _LastEVVETIAHeartBeatTime;
            }
            set
            {


            }

        }
    }
}
