/*
 * Manages system configuration and related setup data through DataAccessor queries and saves:
 * configuration values grouped by module, locations and their ADT name mapping, device models,
 * cartridge repeat intervals, and patient labels. Each public method opens its own DataAccessor,
 * loads entities with MergeOption.OverwriteChanges, marks changed ones with SetState, then calls
 * SaveChanges. Most write paths also record the old and new values with AuditTrailMgr.
 * UpdateConfig is the main write path. It builds a readable audit detail, runs any special
 * handling for the setting, saves the value, writes the audit entry or an iStat log line, and then
 * raises the static change events. Through those events, other components that subscribe can
 * refresh cached settings, validation rules and labels without reloading everything.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Linq;
using Cytebex.POC.DM.UserManagement;
using System.Data.Objects;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.DM.TemplateService;
using static Cytebex.POC.DM.Framework.ItemChangeHandler;

namespace Cytebex.POC.DM.SystemConfigManagement
{
    /// <summary>
    /// The three events are static, so a handler attached once receives changes made through any
    /// instance of this class. The On... methods are instance methods only so callers can raise
    /// them through an object.
    /// </summary>
    public class SystemConfigMgr : ISystemConfigMgr
    {
        /// <summary>
        /// UpdateConfig raises this event only when the stored value actually differed from the new
        /// one. UpdateDropdownOptions raises it on every call.
        /// </summary>
        public static event CachedItemChangeHandler SysConfigChangeEvent;

        /// <summary>
        /// The null check skips the call when no handler is attached, because invoking an event
        /// with no subscribers would throw a NullReferenceException.
        /// </summary>
        public void OnSysConfigChangeEvent(CachedItemDTO item)
        {
            if (SysConfigChangeEvent != null)
            {
                SysConfigChangeEvent(item);
            }
        }

        /// <summary>
        /// Raised once for each validator rule map of a rule whose length bound was changed by
        /// _UpdateValidationRuleInDatabaseAndCache.
        /// </summary>
        public static event CachedItemChangeHandler ValidationRuleChangeEvent;

        public void OnValidationRuleChangeEvent(CachedItemDTO item)
        {
            if (ValidationRuleChangeEvent != null)
            {
                ValidationRuleChangeEvent(item);
            }
        }

        /// <summary>
        /// Raised by EditLabel with a CachedLabelDTO holding only the label id, so subscribers are
        /// told which label changed but not its new content.
        /// </summary>
        public static event CachedItemChangeHandler OnLabelEditedEvent;

        public void OnLabelEdited(CachedItemDTO item)
        {
            if (OnLabelEditedEvent != null)
            {
                OnLabelEditedEvent(item);
            }
        }
        /// <summary>
        /// Updates the RCM support flag of a device model
        /// </summary>
        /// <param name="ID">device model DO id</param>
        /// <param name="value">value of SupportRCM</param>
        /// <param name="userId">current user id</param>
        public void UpdateDeviceModelRCMSupport(string ID, string value, string userId)
        {
            var auditTrailMgr = new AuditTrailMgr();
            var logInformationList = new List<DetailInfoDTO>();
            var dataAccessor = new DataAccessor();
            // long.Parse throws on a null or non-numeric ID before anything is loaded, so a bad ID
            // changes nothing and writes no audit entry.
            var id = long.Parse(ID);
            var deviceModel = dataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges)
                .Where(c => c.ID == id)
                .FirstOrDefault();
            string yes = CommonLabelConstants.Yes;
            string no = CommonLabelConstants.No;
            // The audit detail is built before the assignment below, so it still sees the old
            // flag. A null SupportRCM is reported as No. Example: SupportRCM null with value "1"
            // gives the detail No -> Yes.
            logInformationList.Add(auditTrailMgr.ConstructDetailDTO(LabelMgr.GetParameterizedLabel("Msg_RCMSupportFor_1", deviceModel.Description),
                (deviceModel.SupportRCM != null && (bool)deviceModel.SupportRCM) ? yes : no, (value == "1") ? yes : no));
            deviceModel.SetState(DOState.Updated, true);
            // Only the exact string "1" enables RCM support. Any other value, including "true",
            // stores false.
            deviceModel.SupportRCM = value == "1";
            dataAccessor.SaveChanges(deviceModel);
            // The audit entry is written even when the flag already had the requested value,
            // because the old and new values are never compared.
            auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.DMOpsManagement, AuditTrailEventName.ConfigParameterEdited, userId, deviceModel.ID.ToString(), string.Empty, logInformationList, null);
        }

        /// <summary>
        /// Returns the distinct, non-empty ADT location names that patient ADT records offer for
        /// this location. It returns null when the sequence number matches no location, and an
        /// empty list for location types other than Facility and Dept.
        /// </summary>
        public List<string> LoadADTLocationOptions(Guid sequenceNum)
        {
            var da = new DataAccessor();
            var location = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.SequenceNum == sequenceNum).FirstOrDefault();
            if (location == null)
                return null;
            var lstADTLocationOptions = new List<string>();
            switch (location.LocationType.Name)
            {
                case "Facility":
                    // Grouping by facility name yields one group per distinct name. Only the keys
                    // are used, so the result is a list of unique facility names.
                    var query1 = da.Load(new PatientADTDO()).GroupBy(c => c.FacilityLocationName);
                    foreach (var item in query1)
                    {
                        if (!string.IsNullOrEmpty(item.Key))
                            lstADTLocationOptions.Add(item.Key);
                    }
                    break;
                case "Dept":
                    // As a starting point, this collects department names across all facilities.
                    // It remains the answer when the parent facility has no matching ADT records.
                    var query2 = da.Load(new PatientADTDO()).GroupBy(c => c.DeptLocationName);
                    // The department's parent facility supplies the ADT facility name that
                    // UpdateADTLocation stored on it.
                    var facilityadtlocation = location.LocationParent.ADTLocationName;
                    var query3 = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges);
                    query3 = query3.Where(c => c.FacilityLocationName == facilityadtlocation);
                    // If any ADT record carries the parent's mapped facility name, the department
                    // list is narrowed to that facility. Example: a parent mapped to "North" with
                    // records lists only North's departments. A parent that is unmapped, or has no
                    // matching records, lists every department.
                    if (query3 != null && query3.Count() > 0)
                    {
                        var query4 = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges);
                        query4 = query4.Where(c => c.FacilityLocationName == facilityadtlocation);
                        query2 = query4.GroupBy(e => e.DeptLocationName);
                    }
                    foreach (var item in query2)
                    {
                        if (!string.IsNullOrEmpty(item.Key))
                            lstADTLocationOptions.Add(item.Key);
                    }
                    break;
                default:
                    break;
            }
            return lstADTLocationOptions;
        }

        /// <summary>
        /// Stores the ADT name on the location found by sequence number. For a facility,
        /// LoadADTLocationOptions later reads this value through a department's LocationParent.
        /// </summary>
        public void UpdateADTLocation(Guid sequenceNum, string ADTLocName)
        {
            var da = new DataAccessor();
            var location = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.SequenceNum == sequenceNum).FirstOrDefault();
            location.SetState(DOState.Updated, true);
            location.ADTLocationName = ADTLocName;
            da.SaveChanges(location);
        }

        /// <summary>
        /// Returns active facility locations, excluding the one named "Unassigned".
        /// </summary>
        public List<LocationDO> LoadAllHospitalLocations()
        {
            var dataAccessor = new DataAccessor();

            return dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                .Where(c => c.LocationType.Name == "Facility" && c.Name != "Unassigned" && c.Active == true).ToList();
        }

        /// <summary>
        /// Uses the same filter as LoadAllHospitalLocations and keeps only the facilities whose ID
        /// appears as FacilityPKID in the user's UserByFacility rows. An assigned facility that is
        /// inactive or named "Unassigned" is dropped.
        /// </summary>
        public List<LocationDO> LoadUserAssignedFacilities(string userID)
        {
            const string FACILITY_KEYWORD = "Facility";
            const string UNASSIGNED_KEYWORD = "Unassigned";

            var dataAccessor = new DataAccessor();
            var assignedFacilitiesIDs = new List<long>();
            var userAssignedFacilities = dataAccessor.LoadQuery<UserByFacilityDO>(MergeOption.OverwriteChanges)
                                    .Where(c => c.LoginID == userID).ToList();
            foreach (var fac in userAssignedFacilities)
            {
                assignedFacilitiesIDs.Add(fac.FacilityPKID);
            }

            // The result order follows this query, not the order of the user's assignment rows.
            var allLocs = dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                                .Where(c => c.LocationType.Name == FACILITY_KEYWORD
                                            && c.Name != UNASSIGNED_KEYWORD
                                            && c.Active == true).ToList();
            var list = new List<LocationDO>();
            foreach (var loc in allLocs)
            {
                // List.Contains is a linear scan, so each facility is checked against every
                // assigned ID.
                if (assignedFacilitiesIDs.Contains(loc.ID))
                    list.Add(loc);
            }

            return list;
        }

        /// <summary>
        /// Only direct children of the hospital, matched through LocationParent, whose location
        /// type is flagged as a base type are returned. Grandchildren are not included.
        /// </summary>
        public List<LocationDO> LoadAllBaseLocations(Guid HospitalSequence)
        {
            var dataAccessor = new DataAccessor();
            return dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                .Where(c => c.LocationParent.SequenceNum == HospitalSequence && c.LocationType.IsBase == true).ToList();
        }

        /// <summary>
        /// Both the value and its parent SysConfig must be visible. Each match becomes a ConfigDTO
        /// whose Parameter is the value's Name. When nothing matches, an empty list is returned.
        /// </summary>
        public List<ConfigDTO> LoadConfigValuesByConfigItem(string configName)
        {
            var configs = new List<ConfigDTO>();
            var dataAccessor = new DataAccessor();
            var sysConfigs = dataAccessor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges)
                                                    .Where(c => c.SysConfig.Name == configName && c.Visible == true && c.SysConfig.Visible == true);
            if (sysConfigs == null)
            {
                return null;
            }
            foreach (SysConfigValueDO item in sysConfigs)
            {
                configs.Add(new ConfigDTO
                                {
                                    Parameter = item.Name,
                                    Value = item.Value
                                });
            }

            return configs;
        }

        /// <summary>
        /// Filters only on the value's own Visible flag. Unlike LoadConfigValuesByConfigItem, the
        /// parent SysConfig's visibility is not checked.
        /// </summary>
        public List<SysConfigValueDO> LoadAllConfig()
        {
            var dataAccessor = new DataAccessor();
            var allConfig = dataAccessor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(c => c.Visible == true).ToList();
            return allConfig;
        }

        /// <summary>
        /// Lists modules that have at least one visible SysConfig with at least one visible value.
        /// ID holds the raw module name, which LoadConfigByModule accepts, and Label holds its
        /// localized text. The list is sorted by that label.
        /// </summary>
        public List<DataElement> LoadAllModuleNames(string currentUserID)
        {
            var result = new List<DataElement>();
            var dataAccessor = new DataAccessor();
            var q = dataAccessor.LoadQuery<SysConfigDO>(MergeOption.OverwriteChanges);
            var sysConfigDOs = q
                .Where(c => c.Visible == true
                        && c.SysConfigValues.Where(e => e.Visible == true).Count() > 0);
            UserManager manager = new UserManager();

            // Only the user's first role is compared. A user whose first listed role is something
            // else is treated as a non-Service user.
            string roleName = manager.LoadRoles(currentUserID).FirstOrDefault();
            if (roleName != "Service")
            {
                sysConfigDOs = sysConfigDOs.Where(c => c.Visible == true);
            }

            var allModules = sysConfigDOs.GroupBy(c => c.ModuleName);
            foreach (var module in allModules)
            {
                // Configs with a null or empty module name produce no entry here.
                // LoadConfigByModule reaches them with string.Empty.
                if (!string.IsNullOrEmpty(module.Key))
                {
                    var e = new DataElement();
                    e.ID = module.Key;
                    e.Label = LabelMgr.GetRuntimeLabel(module.Key);
                    result.Add(e);
                }
            }
            return result.OrderBy(c => c.Label).ToList();
        }

        /// <summary>
        /// Only string.Empty selects the branch for values with no module, matching a ModuleName
        /// that is null or empty. Any other argument is compared to ModuleName directly. Both
        /// branches return visible values only.
        /// </summary>
        public List<SysConfigValueDO> LoadConfigByModule(string moduleName)
        {
            var dataAccessor = new DataAccessor();

            if (moduleName == string.Empty)
            {
                var resultNoFilter = dataAccessor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges)
                                                                 .Where(c => (c.SysConfig.ModuleName == null
                                                                        || c.SysConfig.ModuleName == string.Empty)
                                                                        && c.Visible == true).ToList();
                return resultNoFilter;
            }
            var result = dataAccessor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges)
                                                                    .Where(c => c.SysConfig.ModuleName == moduleName
                                                                        && c.Visible == true).ToList();
            return result;
        }

        /// <summary>
        /// The id is the SysConfigValue's ID. Each option's Value is what UpdateConfig compares
        /// against to set IsDefault for Select settings.
        /// </summary>
        public List<SysConfigValueOptionDO> LoadOptionList(long id)
        {
            var dataAccessor = new DataAccessor();
            var result = dataAccessor.LoadQuery<SysConfigValueOptionDO>(MergeOption.OverwriteChanges)
                                     .Where(c => c.SysConfigValue.ID == id).ToList();
            return result;
        }

        /// <summary>
        /// Looks up the value by Name and delegates to the id overload, so every side effect of
        /// that overload applies. An unknown key does nothing and reports nothing. If names repeat,
        /// the first match is used.
        /// </summary>
        public void UpdateConfig(string key, string value, string userId)
        {
            var dataAccessor = new DataAccessor();
            var config = dataAccessor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(c => c.Name == key).FirstOrDefault();
            if (config != null)
            {
                UpdateConfig(config.ID, value, userId);
            }
        }

        /// <summary>
        /// This function does 4 things:
        /// 1. Save value to sysconfig store in DB.
        /// 2. Save audit trail information to DB
        /// 3. If is the case, veriable adjustment, eg. file paths
        /// 4. In the end, notify observers of setting changes
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value"></param>
        /// <param name="userID"></param>
        public SysConfigValueDO UpdateConfig(long id, string value, string userID = null)
        {
            // Set only when an audit detail was produced, which means the stored string differed
            // from the new one. It controls the change event and the validation-rule update at the
            // end.
            bool isChanged = false;
            DataAccessor dataAccessor = new DataAccessor();
            var config = dataAccessor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();
            //Add Audit trail request
            AuditTrailMgr mgr = new AuditTrailMgr();
            List<DetailInfoDTO> list = new List<DetailInfoDTO>();
            // The comparison is exact and ordinal, so "01" replacing "1" counts as a change. When
            // nothing changed, no audit detail is built, but the value is still saved below.
            if (config.Value != value)
            {
                string oldvalue = config.Value;
                string newvalue = value;
                string inUse = CommonLabelConstants.Yes;
                string notInUse = CommonLabelConstants.No;

                // Boolean settings are shown as words in the audit: "1" means yes and anything
                // else means no. The iStat settings use literal English "Yes"/"No" instead of the
                // CommonLabelConstants text. Example: "0" -> "1" logs No -> Yes.
                if (config.DataType == "bool" || config.DataType == "boolean")
                {
                    if (config.Name == DMSysConfigConstants.EnableIStat
                        || config.Name == DMSysConfigConstants.IStatConnected
                        || config.Name == DMSysConfigConstants.IStatVersion
                        || config.Name == DMSysConfigConstants.IStatPatientIdentifier
                        )
                    {
                        oldvalue = config.Value == "1" ? "Yes" : "No";
                        newvalue = value == "1" ? "Yes" : "No";
                    }
                    else
                    {
                        oldvalue = config.Value == "1" ? inUse : notInUse;
                        newvalue = value == "1" ? inUse : notInUse;
                    }
                }
                else if (config.UIType == "Select")
                {
                    {
                        // For Select settings, each side is shown as the runtime label of the
                        // option whose Value matches. It falls back to the raw value when no
                        // option matches or its Description is blank. The extra braces let both
                        // blocks declare their own option variable.
                        var option = config.SysConfigValueOptions.Where(c => c.Value == config.Value).FirstOrDefault();
                        oldvalue = (option != null) && !string.IsNullOrWhiteSpace(option.Description)
                                ? LabelMgr.GetRuntimeLabel(option.Description)
                                : config.Value;
                    }
                    {
                        var option = config.SysConfigValueOptions.Where(c => c.Value == value).FirstOrDefault();
                        newvalue = (option != null) && !string.IsNullOrWhiteSpace(option.Description)
                            ? LabelMgr.GetRuntimeLabel(option.Description)
                            : value;
                    }
                }

                // LocationName is converted to output label display
                if (config.Name == DMSysConfigConstants.UpdateOrganizationName)
                {
                    // Only the old value goes through OutputLocationDisplay. The new value stays
                    // as it was produced above.
                    oldvalue = CommonLabelConstants.OutputLocationDisplay(config.Value);
                }

                // Temporary solution for Phase In, so that phase in result can be logged with Phase in specialized legacy meta name
                if (config.Name == DMSysConfigConstants.EnableIStat
                        || config.Name == DMSysConfigConstants.IStatConnected
                        || config.Name == DMSysConfigConstants.IStatVersion
                        || config.Name == DMSysConfigConstants.IStatPatientIdentifier
                        )
                {
                    list.Add(mgr.ConstructDetailDTO(config.Description, oldvalue, newvalue));
                }
                else
                {
                    list.Add(mgr.ConstructDetailDTO(LabelMgr.GetRuntimeLabel(config.Description), oldvalue, newvalue));
                }
            }

            // The handling below depends on the parent SysConfig name or the value's own Name.
            // Every branch is followed by the common save at the end, so the branches that already
            // save write the value twice.
            if (config.SysConfig.Name == DMSysConfigConstants.FilePath)
            {
                // FilePathConverter.ProcessPath receives the accessor, the entity and the new
                // value, and handles any adjustment file path settings need. The value itself is
                // still stored by the common save below.
                FilePathConverter.ProcessPath(dataAccessor, config, value);
            }
            else if (config.SysConfig.Name == DMSysConfigConstants.UpdateOrganizationInfo)
            {
                config.SetState(DOState.Updated);
                config.Value = value;
                dataAccessor.SaveChanges(config);
                // The entity is reloaded by id after saving, and its Name decides whether the
                // organization location must be renamed as well.
                var updatedConfig = dataAccessor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();
                if (updatedConfig != null && updatedConfig.Name == DMSysConfigConstants.UpdateOrganizationName)
                {
                    // update organization name
                    var organizationLocation = dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                                                    .Where(c => c.LocationType.Name == DMSysLabelConstants.OrganizationLocationType)
                                                    .FirstOrDefault();
                    if (organizationLocation != null)
                    {
                        organizationLocation.SetState(DOState.Updated);
                        organizationLocation.Name = value;
                        organizationLocation.Description = value;
                        dataAccessor.SaveChanges(organizationLocation);
                    }
                }
            }
            else if (config.Name == DMSysConfigConstants.WebUIRecord)
            {
                config.SetState(DOState.Updated);
                config.Value = value;
                if (value == "1")
                {
                    // CreateTime records when recording was switched on. Switching it off leaves
                    // the earlier time in place.
                    config.CreateTime = DateTime.Now;
                }
                dataAccessor.SaveChanges(config);
            }
            else if (config.Name == DMSysConfigConstants.TrimmingEnabled)
            {
                // The three data trimming settings are made visible when the new value is "1" and
                // hidden otherwise. Their visibility is saved through a separate accessor before
                // this value is stored.
                _ChgVisibilityOfDataTrimmingParameters(value == "1" ? true : false);
                config.SetState(DOState.Updated);
                config.Value = value;

                dataAccessor.SaveChanges(config);
            }

            // This common save runs on every path, including those handled above.
            config.SetState(DOState.Updated);
            config.Value = value;
            // For Select settings, exactly the options whose Value equals the new value become
            // default. Example: options A, B, C with value "B" leave only B as default. If no
            // option matches, none is default.
            if (config.UIType == "Select")
            {
                foreach (var option in config.SysConfigValueOptions)
                {
                    if (option.Value == value)
                    {
                        option.IsDefault = true;
                    }
                    else
                    {
                        option.IsDefault = false;
                    }
                }
            }
            dataAccessor.SaveChanges(config);
            // The list holds at most one detail, because only one ConstructDetailDTO call can run
            // above. So FirstOrDefault reads the only entry.
            if (list.Count > 0)
            {
                if (config.Name == DMSysConfigConstants.EnableIStat
                        || config.Name == DMSysConfigConstants.IStatConnected
                        || config.Name == DMSysConfigConstants.IStatVersion
                        || config.Name == DMSysConfigConstants.IStatPatientIdentifier
                        )
                {
                    var item = list.FirstOrDefault();
                    // Example: PropertyName "Enable iStat" with No -> Yes gives "Enable
                    // iStat&O=No&N=Yes". An empty PropertyName leaves just "&O=No&N=Yes".
                    string value4audit = !string.IsNullOrEmpty(item.PropertyName) ? item.PropertyName + "&O=" + item.OldValue + "&N=" + item.NewValue : "&O=" + item.OldValue + "&N=" + item.NewValue;
                    // only save iStat settings to log2file
                    mgr.Log2File(value4audit, AuditTrailFunctionType.DMOpsManagement);
                }
                // '"SQLEdition"' will let Data Management to crash.
                // Data Management analyze the logs that need to be sent.
                // This modification will preserve the SQL edition edits as logs on the local store,
                // but will never be sent to the database upon upload.
                else if (config.Name != "SQLEdition")
                {
                    mgr.SaveAuditTrail(AuditTrailFunctionType.DMOpsManagement, AuditTrailEventName.ConfigParameterEdited, userID, config.ID.ToString(), config.Name, list, null);
                }
                // This is set even for the iStat and SQLEdition paths that skip SaveAuditTrail, so
                // listeners are still notified about those settings.
                isChanged = true;
            }

            // This implement is a dirty walkaround of delayed logging issue.
            // Log here is to ensure that the change of value has been saved in the database.
            Cytebex.POC.DM.LogManagement.LogMgr.Instance.LogInfo("Value of " + config.Name + " gets updated to " + config.Value);

            if (isChanged)
            {
                string name = config.Name;
                // The cached item is keyed by the setting's Name and carries its ID as a string
                // and the value now stored.
                CachedItemDTO item = new CachedItemDTO(name, config.ID.ToString(), config.Value);
                OnSysConfigChangeEvent(item);
                //Post processing - Update Validation rule at runtime
                if (name == DMSysConfigConstants.OperatorIDMinLength ||
                    name == DMSysConfigConstants.OperatorIDMaxLength ||
                    name == DMSysConfigConstants.PatientIDMinLength ||
                    name == DMSysConfigConstants.PatientIDMaxLength)
                {
                    _UpdateValidationRuleInDatabaseAndCache(name, config.Value, dataAccessor);
                }
            }
            return config;
        }

        /// <summary>
        /// Each of the three settings is matched by name ignoring case and saved on its own. A
        /// setting that is missing is skipped. The accessor is disposed by the using block.
        /// </summary>
        private void _ChgVisibilityOfDataTrimmingParameters(bool isVisible)
        {
            using (var da = new DataAccessor())
            {
                var __RetentionSizeConfig = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges)
                            .Where(c => String.Compare(c.Name, DMSysConfigConstants.RetentionSize, true) == 0)
                            .FirstOrDefault();
                if (__RetentionSizeConfig != null)
                {
                    __RetentionSizeConfig.Visible = isVisible;
                    __RetentionSizeConfig.SetState(DOState.Updated);
                    da.SaveChanges(__RetentionSizeConfig);
                }

                var __TrimmingScheduledTimeConfig = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges)
                            .Where(c => String.Compare(c.Name, DMSysConfigConstants.TrimmingScheduledTime, true) == 0)
                            .FirstOrDefault();
                if (__TrimmingScheduledTimeConfig != null)
                {
                    __TrimmingScheduledTimeConfig.Visible = isVisible;
                    __TrimmingScheduledTimeConfig.SetState(DOState.Updated);
                    da.SaveChanges(__TrimmingScheduledTimeConfig);
                }

                var __TrimmingSizeConfig = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges)
                            .Where(c => String.Compare(c.Name, DMSysConfigConstants.TrimmingSize, true) == 0)
                            .FirstOrDefault();
                if (__TrimmingSizeConfig != null)
                {
                    __TrimmingSizeConfig.Visible = isVisible;
                    __TrimmingSizeConfig.SetState(DOState.Updated);
                    da.SaveChanges(__TrimmingSizeConfig);
                }
            }
        }

        /// <summary>
        /// The bounds are updated crosswise. Changing a minimum length writes MinInteger on the
        /// matching max-length rule, and changing a maximum writes MaxInteger on the min-length
        /// rule. Example: PatientIDMinLength set to "4" gives the PatientIDMaxLength rule
        /// MinInteger 4. int.Parse throws on a non-numeric value.
        /// </summary>
        private void _UpdateValidationRuleInDatabaseAndCache(string configname, string configvalue, DataAccessor da)
        {
            switch (configname)
            {
                case DMSysConfigConstants.PatientIDMinLength:
                    var maxRule = da.LoadQuery<ValidatorRuleDO>(MergeOption.OverwriteChanges)
                        .Where(c => c.Name == "PatientIDMaxLength").FirstOrDefault();
                    maxRule.SetState(DOState.Updated, true);
                    maxRule.MinInteger = int.Parse(configvalue);
                    da.SaveChanges(maxRule);
                    _UpdateValidationRuleInAppCache(maxRule);
                    break;
                case DMSysConfigConstants.PatientIDMaxLength:
                    var minRule = da.LoadQuery<ValidatorRuleDO>(MergeOption.OverwriteChanges)
                        .Where(c => c.Name == "PatientIDMinLength").FirstOrDefault();
                    minRule.SetState(DOState.Updated, true);
                    minRule.MaxInteger = int.Parse(configvalue);
                    da.SaveChanges(minRule);
                    _UpdateValidationRuleInAppCache(minRule);
                    break;
                case DMSysConfigConstants.OperatorIDMinLength:
                    var maxRuleOpID = da.LoadQuery<ValidatorRuleDO>(MergeOption.OverwriteChanges)
                        .Where(c => c.Name == "OperatorIDMaxLength").FirstOrDefault();
                    maxRuleOpID.SetState(DOState.Updated, true);
                    maxRuleOpID.MinInteger = int.Parse(configvalue);
                    da.SaveChanges(maxRuleOpID);
                    _UpdateValidationRuleInAppCache(maxRuleOpID);
                    break;
                case DMSysConfigConstants.OperatorIDMaxLength:
                    var minRuleOpID = da.LoadQuery<ValidatorRuleDO>(MergeOption.OverwriteChanges)
                        .Where(c => c.Name == "OperatorIDMinLength").FirstOrDefault();
                    minRuleOpID.SetState(DOState.Updated, true);
                    minRuleOpID.MaxInteger = int.Parse(configvalue);
                    da.SaveChanges(minRuleOpID);
                    _UpdateValidationRuleInAppCache(minRuleOpID);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// One change event is raised for each map of the rule. The cache key joins ObjectName,
        /// ColName and RowKey with no separator, and the payload is the DTO that
        /// ValidationConverter builds from the map.
        /// </summary>
        private void _UpdateValidationRuleInAppCache(ValidatorRuleDO rule)
        {
            foreach (ValidatorRuleMapDO map in rule.ValidatorRuleMaps)
            {
                OnValidationRuleChangeEvent(new CachedItemDTO(map.ObjectName + map.ColName + map.RowKey, map.ID.ToString(), ValidationConverter.ValidationDOtoDTO(map)));
            }
        }

        /// <summary>
        /// Replaces every option of a dropdown setting. Old options are deleted, each logged as
        /// value -&gt; empty, and new ones are created from the DTOs. Each DTO's Name becomes the
        /// option value, and a Label of "1" marks it as the default.
        /// </summary>
        public SysConfigValueDO UpdateDropdownOptions(long id, List<BaseDTO> optionList, string userId)
        {
            var auditTrailMgr = new AuditTrailMgr();
            var logInformationList = new List<DetailInfoDTO>();
            var dataAccessor = new DataAccessor();
            var config = dataAccessor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();
            config.SetState(DOState.Updated, true);
            var options = new List<BaseDO>();
            foreach (SysConfigValueOptionDO option in config.SysConfigValueOptions)
            {
                logInformationList.Add(auditTrailMgr.ConstructDetailDTO(DMSysLabelConstants.Option, option.Value, string.Empty));
                option.SetState(DOState.Deleted, true);
                options.Add(option);
            }
            // The deletions are saved in their own batch before any new option is attached to the
            // config.
            dataAccessor.SaveChanges(options);

            foreach (var item in optionList)
            {
                logInformationList.Add(auditTrailMgr.ConstructDetailDTO(DMSysLabelConstants.Option, string.Empty, item.Name));
                SysConfigValueOptionDO dataitem = new SysConfigValueOptionDO
                {
                    Value = item.Name,
                    IsDefault = item.Label == "1" ? true : false,
                    SysConfigValue = config,
                    CreateTime = DateTime.Now
                };
                if (dataitem.IsDefault != null && (bool)dataitem.IsDefault)
                {
                    // If several new options are flagged as default, the last one wins. If none is
                    // flagged, config.Value keeps its previous value.
                    config.Value = item.Name;
                }
                config.SysConfigValueOptions.Add(dataitem);
            }
            // Only a null value falls back to the first option in the collection. An empty string
            // is kept.
            if (config.Value == null && config.SysConfigValueOptions.Count() > 0)
            {
                config.Value = config.SysConfigValueOptions.First().Value;
            }

            dataAccessor.SaveChanges(config);
            auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.DMOpsManagement, AuditTrailEventName.ConfigParameterEdited, userId, config.ID.ToString(), "object name", logInformationList, null);

            {
                // The change event is raised on every call, whether or not the options or the
                // value actually changed.
                string name = config.Name;
                CachedItemDTO item = new CachedItemDTO(name, config.ID.ToString(), (object)config.Value);
                OnSysConfigChangeEvent(item);
                return config;
            }
        }

        /// <summary>
        /// Matches cartridge types by their device model's Name, not its ID, and sorts them by
        /// name.
        /// </summary>
        public List<CartridgeTypeDO> LoadCartridgesByDeviceModel(string devicemodel)
        {
            var dataAccessor = new DataAccessor();
            var result = dataAccessor.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges)
                                    .Where(c => c.DeviceModel.Name == devicemodel).OrderBy(c => c.Name).ToList();
            return result;
        }

        /// <summary>
        /// Returns only active device models, sorted by Description.
        /// </summary>
        public List<DeviceModelDO> LoadAllDeviceModel()
        {
            var dataAccessor = new DataAccessor();

            var result = dataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges)
                .Where(c => c.Active == true).OrderBy(c => c.Description).ToList();
            return result;
        }

        public void UpdateEvaluationSetting(string id, string value, string userName)
        {
            var auditTrailMgr = new AuditTrailMgr();
            var logInformationList = new List<DetailInfoDTO>();
            var dataAccessor = new DataAccessor();
            // Convert.ToInt32 returns 0 for a null id and throws on non-numeric text.
            var cartridgeID = Convert.ToInt32(id);
            var cartridge = dataAccessor.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges)
                .Where(c => c.ID == cartridgeID).FirstOrDefault();
            // Values are compared as strings, so "015" against a stored 15 is logged as a change
            // even though the integer is the same.
            if (value != cartridge.RepeatHoldMint.ToString())
            {
                logInformationList.Add(auditTrailMgr.ConstructDetailDTO(cartridge.Description + " " + DMSysLabelConstants.RepeatInterval, cartridge.RepeatHoldMint.ToString(), value));
            }
            cartridge.SetState(DOState.Updated);
            cartridge.RepeatHoldMint = Convert.ToInt32(value);
            dataAccessor.SaveChanges(cartridge);
            // The audit entry is saved even when the detail list is empty, that is, when the
            // interval did not change.
            auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.DMOpsManagement, AuditTrailEventName.ConfigParameterEdited, userName, id, string.Empty, logInformationList, null);
        }


        /// <summary>
        /// Creates a Patient-type label whose Name, Description and Text are all the given text. It
        /// returns null, without creating anything, when the text is empty or a label with the same
        /// Text already exists.
        /// </summary>
        public LabelUIDO AddLabel(string labelText, string labelColor, string userId)
        {
            var dataAccessor = new DataAccessor();
            LabelUIDO newLabelUI = null;
            if (!string.IsNullOrEmpty(labelText))
            {
                var existingLabelUI = dataAccessor.LoadQuery<LabelUIDO>(MergeOption.OverwriteChanges).Where(c => c.Text == labelText).FirstOrDefault();
                if (existingLabelUI == null)
                {
                    newLabelUI = new LabelUIDO() { Type = CommonLabelConstants.Patient, Name = labelText, Description = labelText, Text = labelText };
                    LabelStyleDO style = dataAccessor.LoadQuery<LabelStyleDO>(MergeOption.OverwriteChanges)
                        .Where(c => c.Type == DMSysConfigConstants.Color && c.Content == labelColor).FirstOrDefault();
                    // An unknown color falls back to the first color style. If no color style
                    // exists, the map is attached with a null LabelStyle.
                    if (style == null)
                    {
                        style = dataAccessor.LoadQuery<LabelStyleDO>(MergeOption.OverwriteChanges)
                        .Where(c => c.Type == DMSysConfigConstants.Color).FirstOrDefault();

                    }
                    newLabelUI.LabelUIByLabelStyles = new List<LabelUIByLabelStyleDO>();
                    LabelUIByLabelStyleDO map = new LabelUIByLabelStyleDO() { LabelStyle = style };
                    newLabelUI.LabelUIByLabelStyles.Add(map);
                    newLabelUI.SetState(DOState.Created);
                    dataAccessor.SaveChanges(newLabelUI);
                    IAuditTrailMgr auditTrailMgr = new AuditTrailMgr();
                    auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.DMOpsManagement, AuditTrailEventName.ConfigLabelCreated, false, userId, newLabelUI.ID.ToString(), string.Empty, DMSysLabelConstants.OutputLabelText(newLabelUI.Text), null);
                }
            }
            return newLabelUI;
        }

        /// <summary>
        /// A label id of 0 or below, or an unknown id, changes nothing and returns null, with no
        /// audit entry, as DeleteLabel does. Listeners are notified even when nothing changed.
        /// </summary>
        public LabelUIDO EditLabel(int labelID, string labelText, string labelColor, string userId)
        {
            var auditTrailMgr = new AuditTrailMgr();
            var auditTrailDTO = new AuditTrailDTO();
            auditTrailDTO.LogInformationList = new List<DetailInfoDTO>();
            var dataAccessor = new DataAccessor();
            LabelUIDO labelUI = null;
            if (labelID > 0)
            {
                labelUI = dataAccessor.LoadQuery<LabelUIDO>(MergeOption.OverwriteChanges).Where(c => c.ID == labelID).FirstOrDefault();
                if (labelUI != null)
                {
                    bool hasChanges = false;
                    // Text is compared exactly, so a change of case alone counts as an edit and is
                    // audited.
                    if (labelUI.Text != labelText)
                    {
                        auditTrailDTO.LogInformationList.Add(auditTrailMgr.ConstructDetailDTO(DMSysLabelConstants.LabelText, DMSysLabelConstants.OutputLabelText(labelUI.Text), DMSysLabelConstants.OutputLabelText(labelText)));
                        labelUI.Text = labelText;
                        hasChanges = true;
                    }
                    List<BaseDO> maps = new List<BaseDO>();
                    var style = dataAccessor.LoadQuery<LabelStyleDO>(MergeOption.OverwriteChanges)
                        .Where(c => c.Type == DMSysConfigConstants.Color && c.Content == labelColor).FirstOrDefault();
                    // A color with no matching style leaves the label's color untouched and logs
                    // nothing about it.
                    if (style != null)
                    {
                        var map = labelUI.LabelUIByLabelStyles.Where(c => c.LabelStyle.Type == DMSysConfigConstants.Color).FirstOrDefault();
                        if (map != null)
                        {

                            // The audit records the old style's Content against the requested
                            // color only when the style ID really changes.
                            if (map.LabelStyle != null && map.LabelStyle.ID != style.ID)
                            {
                                // LogInformation
                                auditTrailDTO.LogInformationList.Add(auditTrailMgr.ConstructDetailDTO(DMSysLabelConstants.LabelColor, map.LabelStyle.Content, labelColor));
                                map.LabelStyle = style;
                                // The Updated state goes to the newly assigned style object. The
                                // map itself reaches the database through the maps list.
                                map.LabelStyle.SetState(DOState.Updated);
                                maps.Add(map);
                            }
                        }
                    }
                    if (maps.Count > 0)
                    {
                        dataAccessor.SaveChanges(maps);
                    }
                    if (hasChanges)
                    {
                        labelUI.SetState(DOState.Updated);
                        dataAccessor.SaveChanges(labelUI);
                    }
                }
            }
            var changedLabel = new CachedLabelDTO(labelID, null);
            OnLabelEdited(changedLabel);
            if (labelUI == null)
                return null;
            // save AuditTrail
            auditTrailDTO.ObjectID = labelUI.ID.ToString();
            auditTrailDTO.ObjectName = string.Empty;
            // When the label exists but nothing differed, this still writes an audit entry with an
            // empty detail list.
            auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.DMOpsManagement, AuditTrailEventName.ConfigLabelEdited, userId, auditTrailDTO.ObjectID, auditTrailDTO.ObjectName, auditTrailDTO.LogInformationList, null);
            return labelUI;
        }

        /// <summary>
        /// Dependent rows are removed first: links from test records, then links to label styles,
        /// and finally the label itself. An id of 0 or below, or an unknown id, does nothing.
        /// </summary>
        public void DeleteLabel(int labelID, string userId)
        {
            var dataAccessor = new DataAccessor();
            if (labelID > 0)
            {
                var labelUI = dataAccessor.LoadQuery<LabelUIDO>(MergeOption.OverwriteChanges)
                    .Where(c => c.ID == labelID).FirstOrDefault();
                if (labelUI != null)
                {
                    // The display text is captured before deletion, so the audit entry can name
                    // the label. The entry carries no object ID.
                    string labelText = DMSysLabelConstants.OutputLabelText(labelUI.Text);

                    var mappings = dataAccessor.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Where(c => c.TestRecordByLabelUIs.Any(d => d.LabelUI.ID == labelID));
                    if (mappings != null && mappings.Count() > 0)
                    {
                        var mapsToBeRemoved = new List<BaseDO>();
                        foreach (var item in mappings)
                        {
                            foreach (var map in item.TestRecordByLabelUIs)
                            {
                                // A test record can link to several labels, so only the links to
                                // this label are deleted.
                                if (map.LabelUI == null || map.LabelUI.ID != labelID)
                                    continue;
                                map.SetState(DOState.Deleted);
                                mapsToBeRemoved.Add(map);
                            }
                        }
                        dataAccessor.SaveChanges(mapsToBeRemoved);
                    }
                    var stylemaps = dataAccessor.LoadQuery<LabelUIByLabelStyleDO>(MergeOption.OverwriteChanges).Where(c => c.LabelUI.ID == labelID);
                    if (stylemaps != null && stylemaps.Count() > 0)
                    {
                        var maps = new List<BaseDO>();
                        foreach (var item in stylemaps)
                        {
                            item.SetState(DOState.Deleted);
                            maps.Add(item);
                        }
                        dataAccessor.SaveChanges(maps);
                    }
                    labelUI.SetState(DOState.Deleted);
                    dataAccessor.SaveChanges(labelUI);
                    IAuditTrailMgr auditTrailMgr = new AuditTrailMgr();
                    auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.DMOpsManagement, AuditTrailEventName.ConfigLabelDeleted, false, userId, string.Empty, string.Empty, labelText, null);
                }
            }
        }

        /// <summary>
        /// Only the stored string "1" yields true. A missing setting reads as an empty string and
        /// yields false. The TryParse call always receives "true" or "false".
        /// </summary>
        public bool IsADTSupported()
        {
            bool result = false;
            string isADTSupported = GetSysConfigStringValue("ADTSupported");
            isADTSupported = string.Compare(isADTSupported, "1") == 0 ? "true" : "false";
            bool.TryParse(isADTSupported, out result);
            return result;
        }

        /// <summary>
        /// The result is false only when the setting is exactly "OutOfNormalRange". Any other
        /// value, or a missing setting, gives true.
        /// </summary>
        public bool AlertOutOfCriticalRange()
        {
            bool result = true;

            string isOutOfCriticalRangeAlertSupported = GetSysConfigStringValue("OutOfRangeAlertConfiguration");

            if (isOutOfCriticalRangeAlertSupported == "OutOfNormalRange")
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Works like IsADTSupported for any setting name: "1" is true, and anything else,
        /// including "true" or a missing setting, is false.
        /// </summary>
        public bool GetSysConfigBoolValue(string configValueName)
        {
            bool result = false;
            string isConfigValueExist = GetSysConfigStringValue(configValueName);
            isConfigValueExist = String.Compare(isConfigValueExist, "1") == 0 ? "true" : "false";
            bool.TryParse(isConfigValueExist, out result);
            return result;
        }

        /// <summary>
        /// The name is matched ignoring case, and a missing setting returns an empty string. The
        /// finally block disposes the accessor even if the query throws, and the exception is then
        /// passed on to the caller.
        /// </summary>
        public string GetSysConfigStringValue(string configValueName)
        {
            string strConfigValue;
            DataAccessor dataAccessor = DataAccessor.GetInstance();

            try
            {
                SysConfigValueDO sysConfigValueDO = dataAccessor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).
                    Where(c => string.Compare(c.Name, configValueName, true) == 0).FirstOrDefault();
                strConfigValue = string.Empty;

                if (sysConfigValueDO != null)
                {
                    strConfigValue = sysConfigValueDO.Value;
                }

            }
            finally
            {
                if (dataAccessor != null)
                {
                    dataAccessor.Dispose();
                }
            }

            return strConfigValue;
        }

        /// <summary>
        /// Returns 0 when the setting is missing, empty or not an integer, because TryParse leaves
        /// 0 on failure. Example: "12a" gives 0.
        /// </summary>
        public int GetSysConfigIntValue(string configValueName)
        {
            string strConfigValue = GetSysConfigStringValue(configValueName);
            int intConfigValue = 0;
            if (!string.IsNullOrEmpty(strConfigValue))
            {
                Int32.TryParse(strConfigValue, out intConfigValue);
            }
            return intConfigValue;
        }

        /// <summary>
        /// Uses the same case-insensitive lookup as GetSysConfigStringValue but returns the whole
        /// entity, or null when no setting has that name.
        /// </summary>
        public SysConfigValueDO GetSysConfig(string configValueName)
        {
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            SysConfigValueDO sysConfigValueDO = dataAccessor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).
                Where(c => string.Compare(c.Name, configValueName, true) == 0).FirstOrDefault();
            return sysConfigValueDO;
        }
    }
}
