/*
 * Wraps an Entity Framework ObjectContext around a large model, with one lazily created, cached
 * ObjectSet property per entity set and one stored-function call. All three constructors do the
 * same setup: they turn on lazy loading and subscribe a materialization hook. That hook links each
 * loaded BaseDO back to this context and raises the command timeout. The two string-based
 * constructors first pass their argument through EnvironmentExpand. EnvironmentExpand resolves the
 * argument through the connection profiles, then lets user- or machine-scope environment variables
 * replace the SQL Server catalog and data source. UpdateTestRecordInfo runs a model function
 * import with a caller-supplied ObjectParameter.
 */
namespace Cytebex.POC.Common.SQLDataEntity
{
    using Cytebex.POC.Common.DBConnectionProfileMgr;
    using Cytebex.POC.Framework;
    using System;
    using System.CodeDom.Compiler;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.SqlClient;

    /// <summary>
    /// A typed ObjectContext whose default container is EntityContext. Callers reach each table
    /// through its entity-set property and persist tracked changes with the inherited SaveChanges.
    /// The sets, the change tracker and the materialization hook all belong to one instance, so
    /// work split across two instances is tracked separately.
    /// </summary>
    public class EntityContext : ObjectContext
    {
        /// <summary>
        /// Same text as the literal the parameterless constructor hands to EnvironmentExpand as the
        /// profile lookup name.
        /// </summary>
        public const string ConnectionString = "EntityContext";
        /// <summary>
        /// Same text as the container name every constructor passes to the base class; each
        /// CreateObjectSet name below is resolved inside this container.
        /// </summary>
        public const string ContainerName = "EntityContext";
        /// <summary>
        /// Each ObjectSet field starts null and is filled by its matching property on first read.
        /// It then keeps that instance for the life of the context; no shown code resets any of
        /// these fields.
        /// </summary>
        private ObjectSet<AddressDO> _addresses;
        private ObjectSet<AnalyteDO> _analytes;
        private ObjectSet<AnalyteByPanelDO> _analyteByPanels;
        private ObjectSet<AnalyteGroupDO> _analyteGroups;
        private ObjectSet<AnalyteUnitConfigDO> _analyteUnitConfigs;
        private ObjectSet<CertAdminConfigDO> _certAdminConfigs;
        private ObjectSet<CertificationDO> _certifications;
        private ObjectSet<CertTestDO> _certTests;
        private ObjectSet<CertTestOptionDO> _certTestOptions;
        private ObjectSet<ClinicalCommentDO> _clinicalComments;
        private ObjectSet<CollectionSiteDO> _collectionSites;
        private ObjectSet<ContactDO> _contacts;
        private ObjectSet<DeviceDO> _devices;
        private ObjectSet<DeviceCommentDO> _deviceComments;
        private ObjectSet<DeviceModelDO> _deviceModels;
        private ObjectSet<ExceptionDO> _exceptions;
        private ObjectSet<ExceptionDefDO> _exceptionDefs;
        private ObjectSet<ExtraItemDO> _extraItems;
        private ObjectSet<FlagDO> _flags;
        private ObjectSet<FlagTypeDO> _flagTypes;
        private ObjectSet<ImageCommentDO> _imageComments;
        private ObjectSet<LocationDO> _locations;
        private ObjectSet<LogMessageDO> _logMessages;
        private ObjectSet<MaintenanceDO> _maintenances;
        private ObjectSet<MaintenanceTypeDO> _maintenanceTypes;
        private ObjectSet<OperationLogDO> _operationLogs;
        private ObjectSet<PanelDO> _panels;
        private ObjectSet<PanelByRoleDO> _panelByRoles;
        private ObjectSet<PasswordHisDO> _passwordHiss;
        private ObjectSet<PatientDO> _patients;
        private ObjectSet<PatientContactDO> _patientContacts;
        private ObjectSet<ProcessingStatusDO> _processingStatuss;
        private ObjectSet<QCAnalyteDefDO> _qCAnalyteDefs;
        private ObjectSet<QCFileDefDO> _qCFileDefs;
        private ObjectSet<QCRecordDO> _qCRecords;
        private ObjectSet<QCRecordGroupDO> _qCRecordGroups;
        private ObjectSet<RecordTransferDO> _recordTransfers;
        private ObjectSet<ResultProcessingDO> _resultProcessings;
        private ObjectSet<RoleDO> _roles;
        private ObjectSet<SampleDO> _samples;
        private ObjectSet<SeverityDefDO> _severityDefs;
        private ObjectSet<SimulatorDO> _simulators;
        private ObjectSet<SimulatorAnalyteDefDO> _simulatorAnalyteDefs;
        private ObjectSet<SimulatorRecordDO> _simulatorRecords;
        private ObjectSet<SimulatorRecordItemDO> _simulatorRecordItems;
        private ObjectSet<TestItemFlagDO> _testItemFlags;
        private ObjectSet<TestItemImageDO> _testItemImages;
        private ObjectSet<TestItemReplicaDO> _testItemReplicas;
        private ObjectSet<TestRecordDO> _testRecords;
        private ObjectSet<TestRecordFlagDO> _testRecordFlags;
        private ObjectSet<TestRecordStatusDO> _testRecordStatuss;
        private ObjectSet<TestTypeDO> _testTypes;
        private ObjectSet<TrainingMaterialDO> _trainingMaterials;
        private ObjectSet<UnitDO> _units;
        private ObjectSet<UnitTypeDO> _unitTypes;
        private ObjectSet<TestItemDO> _testItems;
        private ObjectSet<TestAnnotationDO> _testAnnotations;
        private ObjectSet<UnitDefDO> _unitDefs;
        private ObjectSet<MethodDO> _methods;
        private ObjectSet<CartridgeDO> _cartridges;
        private ObjectSet<CartridgeLotDO> _cartridgeLots;
        private ObjectSet<CartridgeTypeDO> _cartridgeTypes;
        private ObjectSet<AnalyteByOrderDO> _analyteByOrders;
        private ObjectSet<CertAutoCriteriaDO> _certAutoCriterias;
        private ObjectSet<CertificationAuditLogDO> _certificationAuditLogs;
        private ObjectSet<OperatorGroupDO> _operatorGroups;
        private ObjectSet<OperatorUIPreferenceDO> _operatorUIPreferences;
        private ObjectSet<PrivilegeDO> _privileges;
        private ObjectSet<WestgardDO> _westgards;
        private ObjectSet<OrderDO> _orders;
        private ObjectSet<PatientADTDO> _patientADTs;
        private ObjectSet<ConnectionStatusDO> _connectionStatuss;
        private ObjectSet<DataDownLoadDO> _dataDownLoads;
        private ObjectSet<OperatorGroupByOperatorDO> _operatorGroupByOperators;
        private ObjectSet<SimulatorExtraItemDO> _simulatorExtraItems;
        private ObjectSet<LocationTypeDO> _locationTypes;
        private ObjectSet<AnalyteRangeDO> _analyteRanges;
        private ObjectSet<AnalyteRangeLimitDO> _analyteRangeLimits;
        private ObjectSet<ConsumptionDO> _consumptions;
        private ObjectSet<ConsumptionTypeDO> _consumptionTypes;
        private ObjectSet<InventoryAdminDO> _inventoryAdmins;
        private ObjectSet<InventoryEventDO> _inventoryEvents;
        private ObjectSet<LocationInventoryDO> _locationInventorys;
        private ObjectSet<LocationInventoryByEventDO> _locationInventoryByEvents;
        private ObjectSet<MaterialDO> _materials;
        private ObjectSet<ReplenishDO> _replenishs;
        private ObjectSet<TestItemNoteDO> _testItemNotes;
        private ObjectSet<AnalyteByCartridgeTypeDO> _analyteByCartridgeTypes;
        private ObjectSet<RolePrivilegeDO> _rolePrivilegeDOes;
        private ObjectSet<TempDataDO> _tempDatas;
        private ObjectSet<CommentDefDO> _commentDefs;
        private ObjectSet<CommentSetDO> _commentSets;
        private ObjectSet<DeviceModelByOperatorDO> _deviceModelByOperators;
        private ObjectSet<PasswordPolicyDO> _passwordPolicys;
        private ObjectSet<QCVialDO> _qCVials;
        private ObjectSet<WorkItemDO> _workItems;
        private ObjectSet<QCFileDefByCartridgeTypeDO> _qCFileDefByCartridgeTypes;
        private ObjectSet<CommentSettingDO> _commentSettings;
        private ObjectSet<CommentSettingByDeviceDO> _commentSettingByDevices;
        private ObjectSet<DisciplinaryDO> _disciplinarys;
        private ObjectSet<MethodCommentDefDO> _methodCommentDefs;
        private ObjectSet<MethodByDeviceModelDO> _methodByDeviceModels;
        private ObjectSet<MethodAnalyteDO> _methodAnalytes;
        private ObjectSet<MethodAnalyteByCartridgeTypeDO> _methodAnalyteByCartridgeTypes;
        private ObjectSet<DeviceCurrentInfoDO> _deviceCurrentInfoDOes;
        private ObjectSet<QCLockoutStatusDO> _qCLockoutStatuses;
        private ObjectSet<AnalyteByDeviceModelDO> _analyteByDeviceModels;
        private ObjectSet<FlagByDeviceModelDO> _flagByDeviceModels;
        private ObjectSet<TestRecordHistoryDO> _testRecordHistorys;
        private ObjectSet<PhysicianDO> _physicians;
        private ObjectSet<OperatorDO> _operators;
        private ObjectSet<RoleByOperatorDO> _roleByOperators;
        private ObjectSet<CertificationByCartridgeTypeDO> _certificationByCartridgeTypes;
        private ObjectSet<LocationAuditDO> _locationAudits;
        private ObjectSet<UIConfigDO> _uIConfigs;
        private ObjectSet<UnitTypeByDeviceModelDO> _unitTypeByDeviceModels;
        private ObjectSet<CertIntervalDO> _certIntervals;
        private ObjectSet<EMailServiceDO> _eMailServices;
        private ObjectSet<QCAnalyteGroupDO> _qCAnalyteGroups;
        private ObjectSet<RoleByDeviceModelDO> _roleByDeviceModels;
        private ObjectSet<SysConfigDO> _sysConfigs;
        private ObjectSet<SysConfigValueDO> _sysConfigValues;
        private ObjectSet<SysConfigValueOptionDO> _sysConfigValueOptions;
        private ObjectSet<DatePeriodTypeDO> _datePeriodTypes;
        private ObjectSet<AuditTrailDO> _auditTrails;
        private ObjectSet<BDAlertDO> _bDAlerts;
        private ObjectSet<BDAlertTypeDO> _bDAlertTypes;
        private ObjectSet<AutoPanelConfigDO> _autoPanelConfigs;
        private ObjectSet<DeviceStateDO> _deviceStates;
        private ObjectSet<QCLevelDO> _qCLevels;
        private ObjectSet<DMAlertDO> _dMAlerts;
        private ObjectSet<RepeatEvaluatorByLocationDO> _repeatEvaluatorByLocations;
        private ObjectSet<CompetencyDefDO> _competencyDefs;
        private ObjectSet<TestRecordInfoDO> _testRecordInfoes;
        private ObjectSet<CertPolicyDO> _certPolicys;
        private ObjectSet<CertPolicyProfileDO> _certPolicyProfiles;
        private ObjectSet<CompetencyByPolicyDO> _competencyByPolicys;
        private ObjectSet<CompetencyByPolicyProfileDO> _competencyByPolicyProfiles;
        private ObjectSet<LabelStyleDO> _labelStyles;
        private ObjectSet<LabelUIDO> _labelUIs;
        private ObjectSet<LabelUIByLabelStyleDO> _labelUIByLabelStyles;
        private ObjectSet<TestRecordByLabelUIDO> _testRecordByLabelUIs;
        private ObjectSet<BDAlertReminderOptionDO> _bDAlertReminderOptions;
        private ObjectSet<BDAlertTypeByReminderOptionDO> _bDAlertTypeByReminderOptions;
        private ObjectSet<BDAlertTypeConfigurationDO> _bDAlertTypeConfigurations;
        private ObjectSet<DeviceAlertDO> _deviceAlerts;
        private ObjectSet<DeviceAlertHistoryDO> _deviceAlertHistorys;
        private ObjectSet<OperatorNoteDO> _operatorNotes;
        private ObjectSet<SPSynchInfoDO> _sPSynchInfos;
        private ObjectSet<CartridgeTypeByQCLevelDefDO> _cartridgeTypeByQCLevelDefs;
        private ObjectSet<RCMCartridgeLotDO> _rCMCartridgeLots;
        private ObjectSet<CartridgeTypeByOperatorDO> _cartridgeTypeByOperators;
        private ObjectSet<RepeatRecordSetDO> _repeatRecordSets;
        private ObjectSet<CartridgeLotCommentDO> _cartridgeLotComments;
        private ObjectSet<CertificateNoteDO> _certificateNotes;
        private ObjectSet<EMailHistoryDO> _eMailHistorys;
        private ObjectSet<EmailTemplateDO> _emailTemplates;
        private ObjectSet<ConnectivityDO> _connectivitys;
        private ObjectSet<ConnectivitySettingDO> _connectivitySettings;
        private ObjectSet<ConnSettingTypeDO> _connSettingTypes;
        private ObjectSet<ConSettingOptionDO> _conSettingOptions;
        private ObjectSet<ConSettingOptionMapDO> _conSettingOptionMaps;
        private ObjectSet<QCCLookupDO> _qCCLookups;
        private ObjectSet<CriticalNotificationDO> _criticalNotifications;
        private ObjectSet<ValidatorRuleDO> _validatorRules;
        private ObjectSet<ValidatorRuleMapDO> _validatorRuleMaps;
        private ObjectSet<DataFormContentDO> _dataFormContents;
        private ObjectSet<DataFormContentDataDO> _dataFormContentDatas;
        private ObjectSet<DataFormEntryDO> _dataFormEntrys;
        private ObjectSet<DataFormEntryDataDO> _dataFormEntryDatas;
        private ObjectSet<ConnSettingContentDO> _connSettingContents;
        private ObjectSet<DBBackupDO> _dBBackups;
        private ObjectSet<ReportViewDO> _reportViews;
        private ObjectSet<QualityCheckCodeDO> _qualityCheckCodes;
        private ObjectSet<BDMaintenanceDO> _bDMaintenances;
        private ObjectSet<BDRegistrationDO> _bDRegistrations;
        private ObjectSet<EmailAttachmentDO> _emailAttachments;
        private ObjectSet<HandheldDeviceDO> _handheldDevices;
        private ObjectSet<DeviceTypeDO> _deviceTypes;
        private ObjectSet<TablePartitionDO> _tablePartitions;
        private ObjectSet<PartitionViewDO> _partitionViews;
        private ObjectSet<UserByFacilityDO> _userByFacilitys;
        private ObjectSet<ProductRegDO> _productRegs;
        private ObjectSet<DMAlertByDeviceTypeDO> _dMAlertByDeviceTypes;
        private ObjectSet<FunctionDO> _functionDOs;
        private ObjectSet<RoleByFunctionDO> _roleByFunctionDOs;
        private ObjectSet<DMAutoTestResultDO> _dMAutoTestResultDOs;
        private ObjectSet<DMCountryStateLookupDO> _dMCountryStateLookups;
        private ObjectSet<DMRegistrationDO> _dMRegistrations;
        private ObjectSet<SoftwareUpdateDO> _softwareUpdates;
        private ObjectSet<AnalyteUniversalCodeDO> _analyteUniversalCodes;
        private ObjectSet<SpecimenTypeDO> _specimenTypes;
        private ObjectSet<UniqueNumberDO> _uniqueNumbers;
        private ObjectSet<TestRecordLISDO> _testRecordLISs;
        private ObjectSet<MeterCOMServerDO> _meterCOMServerDOes;
        private ObjectSet<MeterCOMServerByFacilityDO> _meterCOMServerByFacilityDOes;
        private ObjectSet<ReagentTypeDO> _reagentTypeDOes;
        private ObjectSet<ConfigItemGroupDO> _configItemGroupDOes;
        private ObjectSet<ConfigCategoryHeaderDO> _configCategoryHeaderDOes;
        private ObjectSet<ConfigCategoryItemDO> _configCategoryItemDOes;
        private ObjectSet<ConfigProfileDO> _configProfileDOes;
        private ObjectSet<ConfigProfileCategoryDO> _configProfileCategoryDOes;
        private ObjectSet<DeviceModelConfigItemDO> _deviceModelConfigItemDOes;
        private ObjectSet<ConfigStatusDO> _configStatuses;
        private ObjectSet<ConfigCategoryValueDO> _configCategoryValueDOes;
        private ObjectSet<DeviceTypeConfigItemDO> _deviceTypeConfigItemDOes;
        private ObjectSet<ConfigItemOptionDO> _configItemOptionDOes;
        private ObjectSet<CartridgeLotByLocationDO> _cartridgeLotByLocationDOes;
        private ObjectSet<OperatorByLocationDO> _operatorByLocations;
        private ObjectSet<DeviceCommLoggerDO> _deviceCommLoggerDOes;
        private ObjectSet<InternalSim4DFDO> _internalSim4DFDO;
        private ObjectSet<TestRecordStagingDO> _testRecordStagingDOes;
        private ObjectSet<OCMCriteriaByProfileDO> _oCMCriteriaByProfiles;
        private ObjectSet<OCMProfileDO> _oCMProfileDOes;
        private ObjectSet<DeviceEventDO> _deviceEventDOes;
        private ObjectSet<OCMCriteriaAttributeValueDO> _oCMCriteriaAttributeValueDOes;
        private ObjectSet<OCMCriteriaCategoryDO> _oCMCriteriaCategoryDOes;
        private ObjectSet<OCMCriteriaSubCatAttributeDO> _oCMCriteriaSubCatAttributeDOes;
        private ObjectSet<OCMCriteriaSubCatByCatDO> _oCMCriteriaSubCatByCats;
        private ObjectSet<OCMCriteriaSubCategoryDO> _oCMCriteriaSubCategoryDOes;
        private ObjectSet<OCMCriteriaDO> _oCMCriteriaDOes;
        private ObjectSet<ControlTypeDO> _controlTypeDOes;
        private ObjectSet<ControlTypeByCartridgeTypeDO> _controlTypeByCartridgeTypeDOes;
        private ObjectSet<CertificationHstryDO> _certificationHstryDOes;
        private ObjectSet<RCMQCSetupDO> _rCMQCSetupDOes;
        private ObjectSet<OCMOperatorEventDO> _oCMOperatorEventDOes;
        private ObjectSet<OCMOperatorEventContentDO> _oCMOperatorEventContentDOes;
        private ObjectSet<TestRecordStagingErrorDO> _testRecordStagingErrorDOes;
        private ObjectSet<RCMTrackingStatusDO> _rCMTrackingStatusDOes;
        private ObjectSet<RCMHistoryDO> _rCMHistoryDOes;
        private ObjectSet<RCMQCRecordDO> _rCMQCRecordDOes;
        private ObjectSet<LocationOCMProfileDO> _locationOCMProfiles;
        private ObjectSet<CertificationProfileHstryDO> _certificationProfileHstryDOes;
        private ObjectSet<OCMOperatorCompetencyDO> _oCMOperatorCompetencyes;
        private ObjectSet<MeterCannedCommentDO> _meterCannedCommentDOes;
        private ObjectSet<QCFileDefByLocationDO> _qCFileDefByLocationDOes;
        private ObjectSet<DeviceOprIncreCacheDO> _deviceOprIncreCacheDOes;
        private ObjectSet<SpecimenTypeByDevicemodelDO> _specimenTypeByDevicemodelDOes;

        /// <summary>
        /// Resolves the connection from the profile entry named EntityContext, with environment
        /// overrides applied, so a bare new EntityContext() depends on that profile entry existing.
        /// </summary>
        public EntityContext() : base(EnvironmentExpand("EntityContext"), "EntityContext")
        {
            // With lazy loading on, navigation properties of entities loaded here query the
            // database the first time they are read. The context must therefore still be
            // undisposed when that happens.
            base.ContextOptions.LazyLoadingEnabled = true;
            // Every entity this instance materializes passes through OnObjectMaterialized; each
            // constructor repeats these two setup lines, so any added constructor needs both to
            // behave the same.
            base.ObjectMaterialized += new ObjectMaterializedEventHandler(this.OnObjectMaterialized);
        }

        /// <summary>
        /// The caller's value goes through the same profile lookup and environment overrides as the
        /// parameterless constructor, so set environment variables can redirect an explicitly
        /// chosen connection too.
        /// </summary>
        public EntityContext(string connectionString) : base(EnvironmentExpand(connectionString), "EntityContext")
        {
            // Same setup as the other constructors; the three must stay in step, because entities
            // rely on the hook to receive their context reference.
            base.ContextOptions.LazyLoadingEnabled = true;
            base.ObjectMaterialized += new ObjectMaterializedEventHandler(this.OnObjectMaterialized);
        }

        /// <summary>
        /// An existing EntityConnection is used exactly as given: EnvironmentExpand is not called,
        /// so the catalog and server environment variables have no effect on contexts built this
        /// way.
        /// </summary>
        public EntityContext(EntityConnection connection) : base(connection, "EntityContext")
        {
            base.ContextOptions.LazyLoadingEnabled = true;
            // Hooked here as well, so contexts made from a ready connection still link loaded
            // entities back to themselves.
            base.ObjectMaterialized += new ObjectMaterializedEventHandler(this.OnObjectMaterialized);
        }

        /// <summary>
        /// Raised by the base context each time it builds an entity object from query results. It
        /// gives the entity a back-reference to this context and resets the command timeout for
        /// later commands.
        /// </summary>
        private void OnObjectMaterialized(object sender, ObjectMaterializedEventArgs e)
        {
            // The as-cast yields null for any type not deriving from BaseDO, and the next line
            // would then throw. Every entity type that can be materialized here must therefore
            // derive from BaseDO.
            BaseDO entity = e.Entity as BaseDO;
            // Stores this instance in the entity's context field, so each materialized entity
            // carries a reference to the context that loaded it.
            entity.context = this;
            // 0x0E10 is 3600, and ObjectContext reads CommandTimeout in seconds. It is assigned on
            // every materialization, so the query that loads the first entity, and any command
            // before it, runs with the timeout the context started with.
            base.CommandTimeout = 0x0E10;
        }

        /// <summary>
        /// Generates the connection string for the entity framework to connect to the databases
        /// </summary>
        /// <param name="connectionString">The well known connection string name or connection string set in the connection profiles</param>
        /// <returns>Connection string for the entity framework</returns>
        public static string EnvironmentExpand(string connectionString)
        {
            // Set by either override below; at the end it decides whether the entity string is
            // rebuilt or the profile text is returned untouched.
            bool overrideApplied = false;
            // Holds the entity connection string resolved from the profiles; it becomes the return
            // value whenever no environment variable changes anything.
            string connectionString2 = null;

            // Whatever the profile lookup returns is parsed on the next line, even when no
            // override applies in the end, so it must be a valid keyword=value entity connection
            // string.
            connectionString2 = ConnProfileMgr.DBConnectionStringLookUp(connectionString);
            // The entity builder separates the metadata and provider parts from the inner store
            // connection string, so only the inner part is edited.
            EntityConnectionStringBuilder builder = new EntityConnectionStringBuilder(connectionString2);
            // The inner SQL Server connection string is read as text so its Initial Catalog and
            // Data Source can be replaced one keyword at a time.
            string s = builder["provider connection string"].ToString();
            // Parsing into SqlConnectionStringBuilder keeps every other keyword, such as security
            // or pooling settings, exactly as the profile gave them.
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(s);
            // The per-user variable is read first, so when it holds a value it takes precedence
            // over the machine-wide one.
            string environmentVariable = Environment.GetEnvironmentVariable("BulldogDB", EnvironmentVariableTarget.User);
            // A missing or empty user value falls through to the machine scope; a non-empty user
            // value is used even if the machine scope holds a different one.
            if (string.IsNullOrEmpty(environmentVariable))
            {
                // Machine scope is consulted only here, after the user scope gave nothing usable.
                environmentVariable = Environment.GetEnvironmentVariable("BulldogDB", EnvironmentVariableTarget.Machine);
            }
            // An empty result from both scopes leaves the profile's catalog in place; only a
            // non-empty value replaces it.
            if (!string.IsNullOrEmpty(environmentVariable))
            {
                // Replaces only the database name. For example, Data Source=S1;Initial Catalog=D1
                // with this variable set to D2 becomes Data Source=S1;Initial Catalog=D2.
                sqlBuilder.InitialCatalog = environmentVariable;
                // Records that the provider string now differs from the looked-up one, which
                // forces the rebuild at the end.
                overrideApplied = true;
            }
            // Same user-then-machine lookup, this time for the server name. The two overrides are
            // independent, so neither, either or both may apply.
            string sqlServerName = Environment.GetEnvironmentVariable("BulldogSQLServer", EnvironmentVariableTarget.User);
            // As with the catalog, an empty user-scope value counts as unset and the machine scope
            // is tried next.
            if (string.IsNullOrEmpty(sqlServerName))
            {
                // Machine-wide server value, read only when the user scope had none.
                sqlServerName = Environment.GetEnvironmentVariable("BulldogSQLServer", EnvironmentVariableTarget.Machine);
            }
            // Without a non-empty value the server from the profile string stays as it was.
            if (!string.IsNullOrEmpty(sqlServerName))
            {
                // Replaces the server. For example, Data Source=S1;Initial Catalog=D1 with only
                // this variable set to S2 becomes Data Source=S2;Initial Catalog=D1; with both
                // variables set, both keywords change.
                sqlBuilder.DataSource = sqlServerName;
                // Either override alone is enough to make the method return a rebuilt string.
                overrideApplied = true;
            }
            // The string is rebuilt only when something changed. Without overrides the caller gets
            // the exact profile text, not a re-serialized copy whose keyword order or quoting
            // could differ.
            if (overrideApplied)
            {
                // Writes the edited SQL string back into the entity builder, leaving its metadata
                // and provider keywords as they were.
                builder.ProviderConnectionString = sqlBuilder.ToString();
                // The returned text is the full entity connection string with the new inner
                // provider string embedded.
                return builder.ToString();
            }
            // No environment variable was set at either scope, so the profile result is returned
            // exactly as looked up.
            return connectionString2;
        }

        /// <summary>
        /// Exposes the Addresses entity set, built on first read and kept in _addresses. Every set
        /// property below repeats this pattern with its own field and literal.
        /// </summary>
        public ObjectSet<AddressDO> Addresses
        {
            get
            {
                // A null field means the set has not yet been asked for on this context, so
                // CreateObjectSet runs at most once per field.
                if (this._addresses == null)
                {
                    // Looks up Addresses in the EntityContext container. A literal that names no
                    // set in the model makes this call fail on first access rather than at
                    // construction.
                    this._addresses = base.CreateObjectSet<AddressDO>("Addresses");
                }
                // Later reads return this same object, so a MergeOption or other setting placed on
                // it stays in effect for the life of the context.
                return this._addresses;
            }
        }

        /// <summary>
        /// Reading Analytes sends no query; the database is contacted only when a query built over
        /// this cached set is enumerated.
        /// </summary>
        public ObjectSet<AnalyteDO> Analytes
        {
            get
            {
                if (this._analytes == null)
                {
                    this._analytes = base.CreateObjectSet<AnalyteDO>("Analytes");
                }
                return this._analytes;
            }
        }

        /// <summary>
        /// The literal AnalyteByPanels, not the property name, is what the model lookup uses;
        /// renaming the property alone leaves the mapping untouched.
        /// </summary>
        public ObjectSet<AnalyteByPanelDO> AnalyteByPanels
        {
            get
            {
                if (this._analyteByPanels == null)
                {
                    this._analyteByPanels = base.CreateObjectSet<AnalyteByPanelDO>("AnalyteByPanels");
                }
                return this._analyteByPanels;
            }
        }

        /// <summary>
        /// Cached in _analyteGroups; entities queried through it are linked to this context by
        /// OnObjectMaterialized as they are created.
        /// </summary>
        public ObjectSet<AnalyteGroupDO> AnalyteGroups
        {
            get
            {
                if (this._analyteGroups == null)
                {
                    this._analyteGroups = base.CreateObjectSet<AnalyteGroupDO>("AnalyteGroups");
                }
                return this._analyteGroups;
            }
        }

        /// <summary>
        /// Objects added through this lazily created set are tracked by this context and written
        /// only when SaveChanges runs.
        /// </summary>
        public ObjectSet<AnalyteUnitConfigDO> AnalyteUnitConfigs
        {
            get
            {
                if (this._analyteUnitConfigs == null)
                {
                    this._analyteUnitConfigs = base.CreateObjectSet<AnalyteUnitConfigDO>("AnalyteUnitConfigs");
                }
                return this._analyteUnitConfigs;
            }
        }

        /// <summary>
        /// CertAdminConfigs resolves against the EntityContext container passed to every
        /// constructor, so this getter only works if that container defines the set.
        /// </summary>
        public ObjectSet<CertAdminConfigDO> CertAdminConfigs
        {
            get
            {
                if (this._certAdminConfigs == null)
                {
                    this._certAdminConfigs = base.CreateObjectSet<CertAdminConfigDO>("CertAdminConfigs");
                }
                return this._certAdminConfigs;
            }
        }

        /// <summary>
        /// Returns the one Certifications set of this context; navigation properties on its
        /// entities load on demand because lazy loading is on.
        /// </summary>
        public ObjectSet<CertificationDO> Certifications
        {
            get
            {
                if (this._certifications == null)
                {
                    this._certifications = base.CreateObjectSet<CertificationDO>("Certifications");
                }
                return this._certifications;
            }
        }

        /// <summary>
        /// The null check means CreateObjectSet for CertTests runs once, on first use, never during
        /// construction.
        /// </summary>
        public ObjectSet<CertTestDO> CertTests
        {
            get
            {
                if (this._certTests == null)
                {
                    this._certTests = base.CreateObjectSet<CertTestDO>("CertTests");
                }
                return this._certTests;
            }
        }

        /// <summary>
        /// A context that never reads CertTestOptions never creates this set; the field simply
        /// stays null.
        /// </summary>
        public ObjectSet<CertTestOptionDO> CertTestOptions
        {
            get
            {
                if (this._certTestOptions == null)
                {
                    this._certTestOptions = base.CreateObjectSet<CertTestOptionDO>("CertTestOptions");
                }
                return this._certTestOptions;
            }
        }

        /// <summary>
        /// Each EntityContext instance builds and tracks its own ClinicalComments set; entities
        /// from two instances are not shared.
        /// </summary>
        public ObjectSet<ClinicalCommentDO> ClinicalComments
        {
            get
            {
                if (this._clinicalComments == null)
                {
                    this._clinicalComments = base.CreateObjectSet<ClinicalCommentDO>("ClinicalComments");
                }
                return this._clinicalComments;
            }
        }

        /// <summary>
        /// Results from CollectionSites pass through the materialization hook, so CollectionSiteDO
        /// must derive from BaseDO.
        /// </summary>
        public ObjectSet<CollectionSiteDO> CollectionSites
        {
            get
            {
                if (this._collectionSites == null)
                {
                    this._collectionSites = base.CreateObjectSet<CollectionSiteDO>("CollectionSites");
                }
                return this._collectionSites;
            }
        }

        /// <summary>
        /// The Contacts literal is checked against the model only when this getter first runs, so a
        /// bad name surfaces at first use.
        /// </summary>
        public ObjectSet<ContactDO> Contacts
        {
            get
            {
                if (this._contacts == null)
                {
                    this._contacts = base.CreateObjectSet<ContactDO>("Contacts");
                }
                return this._contacts;
            }
        }

        /// <summary>
        /// Queries composed on the cached Devices set run with whatever CommandTimeout the context
        /// holds when they execute.
        /// </summary>
        public ObjectSet<DeviceDO> Devices
        {
            get
            {
                if (this._devices == null)
                {
                    this._devices = base.CreateObjectSet<DeviceDO>("Devices");
                }
                return this._devices;
            }
        }

        /// <summary>
        /// DeviceComments shares one change tracker with every other set of this context, so a
        /// single SaveChanges writes changes from all of them.
        /// </summary>
        public ObjectSet<DeviceCommentDO> DeviceComments
        {
            get
            {
                if (this._deviceComments == null)
                {
                    this._deviceComments = base.CreateObjectSet<DeviceCommentDO>("DeviceComments");
                }
                return this._deviceComments;
            }
        }

        /// <summary>
        /// DeviceModelDO entities are exposed under the model set name DeviceModels; caching spares
        /// repeated CreateObjectSet calls.
        /// </summary>
        public ObjectSet<DeviceModelDO> DeviceModels
        {
            get
            {
                if (this._deviceModels == null)
                {
                    this._deviceModels = base.CreateObjectSet<DeviceModelDO>("DeviceModels");
                }
                return this._deviceModels;
            }
        }

        /// <summary>
        /// Exceptions is an entity set of ExceptionDO, created once per context and reused on every
        /// later read.
        /// </summary>
        public ObjectSet<ExceptionDO> Exceptions
        {
            get
            {
                if (this._exceptions == null)
                {
                    this._exceptions = base.CreateObjectSet<ExceptionDO>("Exceptions");
                }
                return this._exceptions;
            }
        }

        /// <summary>
        /// ExceptionDefs is kept in _exceptionDefs after the first CreateObjectSet call, so later
        /// reads skip the model lookup.
        /// </summary>
        public ObjectSet<ExceptionDefDO> ExceptionDefs
        {
            get
            {
                if (this._exceptionDefs == null)
                {
                    this._exceptionDefs = base.CreateObjectSet<ExceptionDefDO>("ExceptionDefs");
                }
                return this._exceptionDefs;
            }
        }

        /// <summary>
        /// Entities attached or added through ExtraItems belong to this context until they are
        /// detached or the context is disposed.
        /// </summary>
        public ObjectSet<ExtraItemDO> ExtraItems
        {
            get
            {
                if (this._extraItems == null)
                {
                    this._extraItems = base.CreateObjectSet<ExtraItemDO>("ExtraItems");
                }
                return this._extraItems;
            }
        }

        /// <summary>
        /// _flags stays null until Flags is first read, and this getter is the only place that
        /// fills it.
        /// </summary>
        public ObjectSet<FlagDO> Flags
        {
            get
            {
                if (this._flags == null)
                {
                    this._flags = base.CreateObjectSet<FlagDO>("Flags");
                }
                return this._flags;
            }
        }

        /// <summary>
        /// Every caller of FlagTypes on this instance works with the same ObjectSet held in
        /// _flagTypes.
        /// </summary>
        public ObjectSet<FlagTypeDO> FlagTypes
        {
            get
            {
                if (this._flagTypes == null)
                {
                    this._flagTypes = base.CreateObjectSet<FlagTypeDO>("FlagTypes");
                }
                return this._flagTypes;
            }
        }

        /// <summary>
        /// For ImageComments the property name and the string match, and the model lookup uses the
        /// string.
        /// </summary>
        public ObjectSet<ImageCommentDO> ImageComments
        {
            get
            {
                if (this._imageComments == null)
                {
                    this._imageComments = base.CreateObjectSet<ImageCommentDO>("ImageComments");
                }
                return this._imageComments;
            }
        }

        /// <summary>
        /// Lazy loading lets data related to LocationDO entities from this set be fetched later
        /// through this same context.
        /// </summary>
        public ObjectSet<LocationDO> Locations
        {
            get
            {
                if (this._locations == null)
                {
                    this._locations = base.CreateObjectSet<LocationDO>("Locations");
                }
                return this._locations;
            }
        }

        /// <summary>
        /// Queries on LogMessages return LogMessageDO objects that receive their context field
        /// during materialization.
        /// </summary>
        public ObjectSet<LogMessageDO> LogMessages
        {
            get
            {
                if (this._logMessages == null)
                {
                    this._logMessages = base.CreateObjectSet<LogMessageDO>("LogMessages");
                }
                return this._logMessages;
            }
        }

        /// <summary>
        /// Because the same Maintenances instance is always returned, any MergeOption set on it
        /// stays in effect for later queries.
        /// </summary>
        public ObjectSet<MaintenanceDO> Maintenances
        {
            get
            {
                if (this._maintenances == null)
                {
                    this._maintenances = base.CreateObjectSet<MaintenanceDO>("Maintenances");
                }
                return this._maintenances;
            }
        }

        /// <summary>
        /// MaintenanceTypes is not created at construction, so a name missing from the model would
        /// only fail here, on first read.
        /// </summary>
        public ObjectSet<MaintenanceTypeDO> MaintenanceTypes
        {
            get
            {
                if (this._maintenanceTypes == null)
                {
                    this._maintenanceTypes = base.CreateObjectSet<MaintenanceTypeDO>("MaintenanceTypes");
                }
                return this._maintenanceTypes;
            }
        }

        /// <summary>
        /// Changes made through OperationLogs are sent with all other pending changes by one
        /// SaveChanges call on this context.
        /// </summary>
        public ObjectSet<OperationLogDO> OperationLogs
        {
            get
            {
                if (this._operationLogs == null)
                {
                    this._operationLogs = base.CreateObjectSet<OperationLogDO>("OperationLogs");
                }
                return this._operationLogs;
            }
        }

        /// <summary>
        /// The first read of Panels builds the set; later reads return the cached _panels without
        /// touching the model metadata.
        /// </summary>
        public ObjectSet<PanelDO> Panels
        {
            get
            {
                if (this._panels == null)
                {
                    this._panels = base.CreateObjectSet<PanelDO>("Panels");
                }
                return this._panels;
            }
        }

        /// <summary>
        /// The literal PanelByRoles must match the model's set name exactly; the set is created
        /// once and then cached.
        /// </summary>
        public ObjectSet<PanelByRoleDO> PanelByRoles
        {
            get
            {
                if (this._panelByRoles == null)
                {
                    this._panelByRoles = base.CreateObjectSet<PanelByRoleDO>("PanelByRoles");
                }
                return this._panelByRoles;
            }
        }

        /// <summary>
        /// PasswordHiss is used exactly as spelled, as the property and as the set name passed to
        /// CreateObjectSet, and must match the model.
        /// </summary>
        public ObjectSet<PasswordHisDO> PasswordHiss
        {
            get
            {
                if (this._passwordHiss == null)
                {
                    this._passwordHiss = base.CreateObjectSet<PasswordHisDO>("PasswordHiss");
                }
                return this._passwordHiss;
            }
        }

        /// <summary>
        /// PatientDO entities loaded through Patients carry a reference to this context, set by the
        /// materialization hook.
        /// </summary>
        public ObjectSet<PatientDO> Patients
        {
            get
            {
                if (this._patients == null)
                {
                    this._patients = base.CreateObjectSet<PatientDO>("Patients");
                }
                return this._patients;
            }
        }

        /// <summary>
        /// PatientContacts is cached per instance in _patientContacts; using it after the context
        /// is disposed throws.
        /// </summary>
        public ObjectSet<PatientContactDO> PatientContacts
        {
            get
            {
                if (this._patientContacts == null)
                {
                    this._patientContacts = base.CreateObjectSet<PatientContactDO>("PatientContacts");
                }
                return this._patientContacts;
            }
        }

        /// <summary>
        /// ProcessingStatuss is the exact set name the model lookup needs; the set is built only on
        /// first read.
        /// </summary>
        public ObjectSet<ProcessingStatusDO> ProcessingStatuss
        {
            get
            {
                if (this._processingStatuss == null)
                {
                    this._processingStatuss = base.CreateObjectSet<ProcessingStatusDO>("ProcessingStatuss");
                }
                return this._processingStatuss;
            }
        }

        /// <summary>
        /// Reading QCAnalyteDefs only returns the cached set; no query runs until something
        /// enumerates a query over it.
        /// </summary>
        public ObjectSet<QCAnalyteDefDO> QCAnalyteDefs
        {
            get
            {
                if (this._qCAnalyteDefs == null)
                {
                    this._qCAnalyteDefs = base.CreateObjectSet<QCAnalyteDefDO>("QCAnalyteDefs");
                }
                return this._qCAnalyteDefs;
            }
        }

        /// <summary>
        /// Queries built on QCFileDefs use the connection that EnvironmentExpand produced or that
        /// the caller supplied.
        /// </summary>
        public ObjectSet<QCFileDefDO> QCFileDefs
        {
            get
            {
                if (this._qCFileDefs == null)
                {
                    this._qCFileDefs = base.CreateObjectSet<QCFileDefDO>("QCFileDefs");
                }
                return this._qCFileDefs;
            }
        }

        /// <summary>
        /// QCRecords is created at first access and then shared by every later read on this
        /// context.
        /// </summary>
        public ObjectSet<QCRecordDO> QCRecords
        {
            get
            {
                if (this._qCRecords == null)
                {
                    this._qCRecords = base.CreateObjectSet<QCRecordDO>("QCRecords");
                }
                return this._qCRecords;
            }
        }

        /// <summary>
        /// A null _qCRecordGroups is the only sign that this set has not been built yet.
        /// </summary>
        public ObjectSet<QCRecordGroupDO> QCRecordGroups
        {
            get
            {
                if (this._qCRecordGroups == null)
                {
                    this._qCRecordGroups = base.CreateObjectSet<QCRecordGroupDO>("QCRecordGroups");
                }
                return this._qCRecordGroups;
            }
        }

        /// <summary>
        /// RecordTransferDO objects removed through this set are only marked for deletion until
        /// SaveChanges runs.
        /// </summary>
        public ObjectSet<RecordTransferDO> RecordTransfers
        {
            get
            {
                if (this._recordTransfers == null)
                {
                    this._recordTransfers = base.CreateObjectSet<RecordTransferDO>("RecordTransfers");
                }
                return this._recordTransfers;
            }
        }

        /// <summary>
        /// As with every set here, ResultProcessingDO objects yielded by ResultProcessings must
        /// derive from BaseDO, or the hook throws.
        /// </summary>
        public ObjectSet<ResultProcessingDO> ResultProcessings
        {
            get
            {
                if (this._resultProcessings == null)
                {
                    this._resultProcessings = base.CreateObjectSet<ResultProcessingDO>("ResultProcessings");
                }
                return this._resultProcessings;
            }
        }

        /// <summary>
        /// Roles is lazily created and cached in _roles; the private field leaves this getter as
        /// the only way to reach the set.
        /// </summary>
        public ObjectSet<RoleDO> Roles
        {
            get
            {
                if (this._roles == null)
                {
                    this._roles = base.CreateObjectSet<RoleDO>("Roles");
                }
                return this._roles;
            }
        }

        /// <summary>
        /// The first read of Samples calls CreateObjectSet; later reads return the stored instance
        /// directly.
        /// </summary>
        public ObjectSet<SampleDO> Samples
        {
            get
            {
                if (this._samples == null)
                {
                    this._samples = base.CreateObjectSet<SampleDO>("Samples");
                }
                return this._samples;
            }
        }

        /// <summary>
        /// SeverityDefs is cached per context; a second context builds its own instance.
        /// </summary>
        public ObjectSet<SeverityDefDO> SeverityDefs
        {
            get
            {
                if (this._severityDefs == null)
                {
                    this._severityDefs = base.CreateObjectSet<SeverityDefDO>("SeverityDefs");
                }
                return this._severityDefs;
            }
        }

        /// <summary>
        /// Changes tracked through Simulators are written to the database by the context's
        /// SaveChanges.
        /// </summary>
        public ObjectSet<SimulatorDO> Simulators
        {
            get
            {
                if (this._simulators == null)
                {
                    this._simulators = base.CreateObjectSet<SimulatorDO>("Simulators");
                }
                return this._simulators;
            }
        }

        /// <summary>
        /// SimulatorAnalyteDefs is built once into its field and returned unchanged afterwards.
        /// </summary>
        public ObjectSet<SimulatorAnalyteDefDO> SimulatorAnalyteDefs
        {
            get
            {
                if (this._simulatorAnalyteDefs == null)
                {
                    this._simulatorAnalyteDefs = base.CreateObjectSet<SimulatorAnalyteDefDO>("SimulatorAnalyteDefs");
                }
                return this._simulatorAnalyteDefs;
            }
        }

        /// <summary>
        /// Each EntityContext builds its own SimulatorRecords instance on first use; the instances
        /// are not shared.
        /// </summary>
        public ObjectSet<SimulatorRecordDO> SimulatorRecords
        {
            get
            {
                if (this._simulatorRecords == null)
                {
                    this._simulatorRecords = base.CreateObjectSet<SimulatorRecordDO>("SimulatorRecords");
                }
                return this._simulatorRecords;
            }
        }

        /// <summary>
        /// The SimulatorRecordItems name string must match the model; a mismatch surfaces when this
        /// getter first runs.
        /// </summary>
        public ObjectSet<SimulatorRecordItemDO> SimulatorRecordItems
        {
            get
            {
                if (this._simulatorRecordItems == null)
                {
                    this._simulatorRecordItems = base.CreateObjectSet<SimulatorRecordItemDO>("SimulatorRecordItems");
                }
                return this._simulatorRecordItems;
            }
        }

        /// <summary>
        /// TestItemFlags is cached in _testItemFlags; entities from it get their context field
        /// during materialization.
        /// </summary>
        public ObjectSet<TestItemFlagDO> TestItemFlags
        {
            get
            {
                if (this._testItemFlags == null)
                {
                    this._testItemFlags = base.CreateObjectSet<TestItemFlagDO>("TestItemFlags");
                }
                return this._testItemFlags;
            }
        }

        /// <summary>
        /// TestItemImages is built the first time it is read; reading it alone does not query the
        /// database.
        /// </summary>
        public ObjectSet<TestItemImageDO> TestItemImages
        {
            get
            {
                if (this._testItemImages == null)
                {
                    this._testItemImages = base.CreateObjectSet<TestItemImageDO>("TestItemImages");
                }
                return this._testItemImages;
            }
        }

        /// <summary>
        /// TestItemReplicas follows the same create-once pattern with its own field, so it never
        /// touches the other sets.
        /// </summary>
        public ObjectSet<TestItemReplicaDO> TestItemReplicas
        {
            get
            {
                if (this._testItemReplicas == null)
                {
                    this._testItemReplicas = base.CreateObjectSet<TestItemReplicaDO>("TestItemReplicas");
                }
                return this._testItemReplicas;
            }
        }

        /// <summary>
        /// Entities read from TestRecords get their context field set as they are materialized.
        /// </summary>
        public ObjectSet<TestRecordDO> TestRecords
        {
            get
            {
                if (this._testRecords == null)
                {
                    this._testRecords = base.CreateObjectSet<TestRecordDO>("TestRecords");
                }
                return this._testRecords;
            }
        }

        /// <summary>
        /// TestRecordFlags is created on demand; objects added to it wait in the change tracker
        /// until SaveChanges.
        /// </summary>
        public ObjectSet<TestRecordFlagDO> TestRecordFlags
        {
            get
            {
                if (this._testRecordFlags == null)
                {
                    this._testRecordFlags = base.CreateObjectSet<TestRecordFlagDO>("TestRecordFlags");
                }
                return this._testRecordFlags;
            }
        }

        /// <summary>
        /// TestRecordStatuss is kept as written because it is the model's set name, looked up when
        /// this getter first runs.
        /// </summary>
        public ObjectSet<TestRecordStatusDO> TestRecordStatuss
        {
            get
            {
                if (this._testRecordStatuss == null)
                {
                    this._testRecordStatuss = base.CreateObjectSet<TestRecordStatusDO>("TestRecordStatuss");
                }
                return this._testRecordStatuss;
            }
        }

        /// <summary>
        /// TestTypes is cached per context; any MergeOption placed on it applies to every later
        /// query through it.
        /// </summary>
        public ObjectSet<TestTypeDO> TestTypes
        {
            get
            {
                if (this._testTypes == null)
                {
                    this._testTypes = base.CreateObjectSet<TestTypeDO>("TestTypes");
                }
                return this._testTypes;
            }
        }

        /// <summary>
        /// TrainingMaterials is lazily built; navigation properties on its entities load on access
        /// while the context is alive.
        /// </summary>
        public ObjectSet<TrainingMaterialDO> TrainingMaterials
        {
            get
            {
                if (this._trainingMaterials == null)
                {
                    this._trainingMaterials = base.CreateObjectSet<TrainingMaterialDO>("TrainingMaterials");
                }
                return this._trainingMaterials;
            }
        }

        /// <summary>
        /// UnitDO entities are held under the Units set in _units; queries run with the context's
        /// current timeout.
        /// </summary>
        public ObjectSet<UnitDO> Units
        {
            get
            {
                if (this._units == null)
                {
                    this._units = base.CreateObjectSet<UnitDO>("Units");
                }
                return this._units;
            }
        }

        /// <summary>
        /// UnitTypes is created on first read and reused afterwards.
        /// </summary>
        public ObjectSet<UnitTypeDO> UnitTypes
        {
            get
            {
                if (this._unitTypes == null)
                {
                    this._unitTypes = base.CreateObjectSet<UnitTypeDO>("UnitTypes");
                }
                return this._unitTypes;
            }
        }

        /// <summary>
        /// Navigation properties of TestItemDO objects from TestItems load on first access while
        /// the context is undisposed.
        /// </summary>
        public ObjectSet<TestItemDO> TestItems
        {
            get
            {
                if (this._testItems == null)
                {
                    this._testItems = base.CreateObjectSet<TestItemDO>("TestItems");
                }
                return this._testItems;
            }
        }

        /// <summary>
        /// TestAnnotations is cached in _testAnnotations; entities from it are linked to this
        /// context on materialization.
        /// </summary>
        public ObjectSet<TestAnnotationDO> TestAnnotations
        {
            get
            {
                if (this._testAnnotations == null)
                {
                    this._testAnnotations = base.CreateObjectSet<TestAnnotationDO>("TestAnnotations");
                }
                return this._testAnnotations;
            }
        }

        /// <summary>
        /// UnitDefs is built on demand; the literal must name a set in the EntityContext container.
        /// </summary>
        public ObjectSet<UnitDefDO> UnitDefs
        {
            get
            {
                if (this._unitDefs == null)
                {
                    this._unitDefs = base.CreateObjectSet<UnitDefDO>("UnitDefs");
                }
                return this._unitDefs;
            }
        }

        /// <summary>
        /// Methods is the entity set of MethodDO, created once per context and reused.
        /// </summary>
        public ObjectSet<MethodDO> Methods
        {
            get
            {
                if (this._methods == null)
                {
                    this._methods = base.CreateObjectSet<MethodDO>("Methods");
                }
                return this._methods;
            }
        }

        /// <summary>
        /// Cartridges is lazily created; reading the property sends nothing to the database.
        /// </summary>
        public ObjectSet<CartridgeDO> Cartridges
        {
            get
            {
                if (this._cartridges == null)
                {
                    this._cartridges = base.CreateObjectSet<CartridgeDO>("Cartridges");
                }
                return this._cartridges;
            }
        }

        /// <summary>
        /// CartridgeLots is held in _cartridgeLots; its entities share this context's change
        /// tracker with every other set.
        /// </summary>
        public ObjectSet<CartridgeLotDO> CartridgeLots
        {
            get
            {
                if (this._cartridgeLots == null)
                {
                    this._cartridgeLots = base.CreateObjectSet<CartridgeLotDO>("CartridgeLots");
                }
                return this._cartridgeLots;
            }
        }

        /// <summary>
        /// Queries on CartridgeTypes run through this context's connection and honour its current
        /// CommandTimeout.
        /// </summary>
        public ObjectSet<CartridgeTypeDO> CartridgeTypes
        {
            get
            {
                if (this._cartridgeTypes == null)
                {
                    this._cartridgeTypes = base.CreateObjectSet<CartridgeTypeDO>("CartridgeTypes");
                }
                return this._cartridgeTypes;
            }
        }

        /// <summary>
        /// AnalyteByOrders is cached after first use; the string must equal the model set name.
        /// </summary>
        public ObjectSet<AnalyteByOrderDO> AnalyteByOrders
        {
            get
            {
                if (this._analyteByOrders == null)
                {
                    this._analyteByOrders = base.CreateObjectSet<AnalyteByOrderDO>("AnalyteByOrders");
                }
                return this._analyteByOrders;
            }
        }

        /// <summary>
        /// CertAutoCriterias is the set name the model must define; the set is created lazily on
        /// first read.
        /// </summary>
        public ObjectSet<CertAutoCriteriaDO> CertAutoCriterias
        {
            get
            {
                if (this._certAutoCriterias == null)
                {
                    this._certAutoCriterias = base.CreateObjectSet<CertAutoCriteriaDO>("CertAutoCriterias");
                }
                return this._certAutoCriterias;
            }
        }

        /// <summary>
        /// There is one CertificationAuditLogs instance per context, so settings placed on it apply
        /// to every later query through it.
        /// </summary>
        public ObjectSet<CertificationAuditLogDO> CertificationAuditLogs
        {
            get
            {
                if (this._certificationAuditLogs == null)
                {
                    this._certificationAuditLogs = base.CreateObjectSet<CertificationAuditLogDO>("CertificationAuditLogs");
                }
                return this._certificationAuditLogs;
            }
        }

        /// <summary>
        /// OperatorGroups is built on first read; entities it returns receive a context reference
        /// from the hook.
        /// </summary>
        public ObjectSet<OperatorGroupDO> OperatorGroups
        {
            get
            {
                if (this._operatorGroups == null)
                {
                    this._operatorGroups = base.CreateObjectSet<OperatorGroupDO>("OperatorGroups");
                }
                return this._operatorGroups;
            }
        }

        /// <summary>
        /// OperatorUIPreferences is held in its field; objects added to it are saved only by
        /// SaveChanges.
        /// </summary>
        public ObjectSet<OperatorUIPreferenceDO> OperatorUIPreferences
        {
            get
            {
                if (this._operatorUIPreferences == null)
                {
                    this._operatorUIPreferences = base.CreateObjectSet<OperatorUIPreferenceDO>("OperatorUIPreferences");
                }
                return this._operatorUIPreferences;
            }
        }

        /// <summary>
        /// Privileges is lazily created and returned unchanged on every later read.
        /// </summary>
        public ObjectSet<PrivilegeDO> Privileges
        {
            get
            {
                if (this._privileges == null)
                {
                    this._privileges = base.CreateObjectSet<PrivilegeDO>("Privileges");
                }
                return this._privileges;
            }
        }

        /// <summary>
        /// WestgardDO entities are exposed through Westgards, cached per context.
        /// </summary>
        public ObjectSet<WestgardDO> Westgards
        {
            get
            {
                if (this._westgards == null)
                {
                    this._westgards = base.CreateObjectSet<WestgardDO>("Westgards");
                }
                return this._westgards;
            }
        }

        /// <summary>
        /// Orders is created once; the database is queried only when a query over it is enumerated.
        /// </summary>
        public ObjectSet<OrderDO> Orders
        {
            get
            {
                if (this._orders == null)
                {
                    this._orders = base.CreateObjectSet<OrderDO>("Orders");
                }
                return this._orders;
            }
        }

        /// <summary>
        /// The PatientADTs literal must match the model's set name, and it is checked at first
        /// access.
        /// </summary>
        public ObjectSet<PatientADTDO> PatientADTs
        {
            get
            {
                if (this._patientADTs == null)
                {
                    this._patientADTs = base.CreateObjectSet<PatientADTDO>("PatientADTs");
                }
                return this._patientADTs;
            }
        }

        /// <summary>
        /// ConnectionStatuss is passed unchanged as the set name; the getter builds the set once.
        /// </summary>
        public ObjectSet<ConnectionStatusDO> ConnectionStatuss
        {
            get
            {
                if (this._connectionStatuss == null)
                {
                    this._connectionStatuss = base.CreateObjectSet<ConnectionStatusDO>("ConnectionStatuss");
                }
                return this._connectionStatuss;
            }
        }

        /// <summary>
        /// DataDownLoads is cached in _dataDownLoads; using it after disposal of the context
        /// throws.
        /// </summary>
        public ObjectSet<DataDownLoadDO> DataDownLoads
        {
            get
            {
                if (this._dataDownLoads == null)
                {
                    this._dataDownLoads = base.CreateObjectSet<DataDownLoadDO>("DataDownLoads");
                }
                return this._dataDownLoads;
            }
        }

        /// <summary>
        /// OperatorGroupByOperators is built on demand; its entities must derive from BaseDO for
        /// the materialization hook to work.
        /// </summary>
        public ObjectSet<OperatorGroupByOperatorDO> OperatorGroupByOperators
        {
            get
            {
                if (this._operatorGroupByOperators == null)
                {
                    this._operatorGroupByOperators = base.CreateObjectSet<OperatorGroupByOperatorDO>("OperatorGroupByOperators");
                }
                return this._operatorGroupByOperators;
            }
        }

        /// <summary>
        /// SimulatorExtraItems is lazily created, with lazy loading available on its entities'
        /// navigation properties.
        /// </summary>
        public ObjectSet<SimulatorExtraItemDO> SimulatorExtraItems
        {
            get
            {
                if (this._simulatorExtraItems == null)
                {
                    this._simulatorExtraItems = base.CreateObjectSet<SimulatorExtraItemDO>("SimulatorExtraItems");
                }
                return this._simulatorExtraItems;
            }
        }

        /// <summary>
        /// LocationTypes is held per context; a separate context builds a separate set.
        /// </summary>
        public ObjectSet<LocationTypeDO> LocationTypes
        {
            get
            {
                if (this._locationTypes == null)
                {
                    this._locationTypes = base.CreateObjectSet<LocationTypeDO>("LocationTypes");
                }
                return this._locationTypes;
            }
        }

        /// <summary>
        /// The first read of AnalyteRanges builds the set; later reads skip CreateObjectSet.
        /// </summary>
        public ObjectSet<AnalyteRangeDO> AnalyteRanges
        {
            get
            {
                if (this._analyteRanges == null)
                {
                    this._analyteRanges = base.CreateObjectSet<AnalyteRangeDO>("AnalyteRanges");
                }
                return this._analyteRanges;
            }
        }

        /// <summary>
        /// AnalyteRangeLimits is cached in its field; changes through it are tracked by this
        /// context.
        /// </summary>
        public ObjectSet<AnalyteRangeLimitDO> AnalyteRangeLimits
        {
            get
            {
                if (this._analyteRangeLimits == null)
                {
                    this._analyteRangeLimits = base.CreateObjectSet<AnalyteRangeLimitDO>("AnalyteRangeLimits");
                }
                return this._analyteRangeLimits;
            }
        }

        /// <summary>
        /// Consumptions is lazily created; queries over it use this context's current timeout.
        /// </summary>
        public ObjectSet<ConsumptionDO> Consumptions
        {
            get
            {
                if (this._consumptions == null)
                {
                    this._consumptions = base.CreateObjectSet<ConsumptionDO>("Consumptions");
                }
                return this._consumptions;
            }
        }

        /// <summary>
        /// ConsumptionTypes is held in _consumptionTypes; the string must match the model.
        /// </summary>
        public ObjectSet<ConsumptionTypeDO> ConsumptionTypes
        {
            get
            {
                if (this._consumptionTypes == null)
                {
                    this._consumptionTypes = base.CreateObjectSet<ConsumptionTypeDO>("ConsumptionTypes");
                }
                return this._consumptionTypes;
            }
        }

        /// <summary>
        /// InventoryAdmins is built once per context and reused afterwards.
        /// </summary>
        public ObjectSet<InventoryAdminDO> InventoryAdmins
        {
            get
            {
                if (this._inventoryAdmins == null)
                {
                    this._inventoryAdmins = base.CreateObjectSet<InventoryAdminDO>("InventoryAdmins");
                }
                return this._inventoryAdmins;
            }
        }

        /// <summary>
        /// InventoryEvents is cached after first use; its entities are linked back to this context
        /// on load.
        /// </summary>
        public ObjectSet<InventoryEventDO> InventoryEvents
        {
            get
            {
                if (this._inventoryEvents == null)
                {
                    this._inventoryEvents = base.CreateObjectSet<InventoryEventDO>("InventoryEvents");
                }
                return this._inventoryEvents;
            }
        }

        /// <summary>
        /// LocationInventorys is the exact model set name and is used as written; the set is
        /// created lazily.
        /// </summary>
        public ObjectSet<LocationInventoryDO> LocationInventorys
        {
            get
            {
                if (this._locationInventorys == null)
                {
                    this._locationInventorys = base.CreateObjectSet<LocationInventoryDO>("LocationInventorys");
                }
                return this._locationInventorys;
            }
        }

        /// <summary>
        /// LocationInventoryByEvents is built on demand; reading the property runs no query.
        /// </summary>
        public ObjectSet<LocationInventoryByEventDO> LocationInventoryByEvents
        {
            get
            {
                if (this._locationInventoryByEvents == null)
                {
                    this._locationInventoryByEvents = base.CreateObjectSet<LocationInventoryByEventDO>("LocationInventoryByEvents");
                }
                return this._locationInventoryByEvents;
            }
        }

        /// <summary>
        /// Materials is cached per context; deletions through it are staged until SaveChanges.
        /// </summary>
        public ObjectSet<MaterialDO> Materials
        {
            get
            {
                if (this._materials == null)
                {
                    this._materials = base.CreateObjectSet<MaterialDO>("Materials");
                }
                return this._materials;
            }
        }

        /// <summary>
        /// Replenishs is used exactly as written as the set name for ReplenishDO.
        /// </summary>
        public ObjectSet<ReplenishDO> Replenishs
        {
            get
            {
                if (this._replenishs == null)
                {
                    this._replenishs = base.CreateObjectSet<ReplenishDO>("Replenishs");
                }
                return this._replenishs;
            }
        }

        /// <summary>
        /// TestItemNotes is lazily created; lazy loading lets its entities' related data load
        /// later.
        /// </summary>
        public ObjectSet<TestItemNoteDO> TestItemNotes
        {
            get
            {
                if (this._testItemNotes == null)
                {
                    this._testItemNotes = base.CreateObjectSet<TestItemNoteDO>("TestItemNotes");
                }
                return this._testItemNotes;
            }
        }

        /// <summary>
        /// AnalyteByCartridgeTypes is held in its field and returned unchanged on later reads.
        /// </summary>
        public ObjectSet<AnalyteByCartridgeTypeDO> AnalyteByCartridgeTypes
        {
            get
            {
                if (this._analyteByCartridgeTypes == null)
                {
                    this._analyteByCartridgeTypes = base.CreateObjectSet<AnalyteByCartridgeTypeDO>("AnalyteByCartridgeTypes");
                }
                return this._analyteByCartridgeTypes;
            }
        }

        /// <summary>
        /// The property and the set name are both RolePrivilegeDOes, keeping the DOes ending; the
        /// literal is what the model lookup uses.
        /// </summary>
        public ObjectSet<RolePrivilegeDO> RolePrivilegeDOes
        {
            get
            {
                if (this._rolePrivilegeDOes == null)
                {
                    this._rolePrivilegeDOes = base.CreateObjectSet<RolePrivilegeDO>("RolePrivilegeDOes");
                }
                return this._rolePrivilegeDOes;
            }
        }

        /// <summary>
        /// TempDatas is built on first read; entities from it get their context field during
        /// materialization.
        /// </summary>
        public ObjectSet<TempDataDO> TempDatas
        {
            get
            {
                if (this._tempDatas == null)
                {
                    this._tempDatas = base.CreateObjectSet<TempDataDO>("TempDatas");
                }
                return this._tempDatas;
            }
        }

        /// <summary>
        /// CommentDefs is cached per context; any MergeOption set on it persists across reads.
        /// </summary>
        public ObjectSet<CommentDefDO> CommentDefs
        {
            get
            {
                if (this._commentDefs == null)
                {
                    this._commentDefs = base.CreateObjectSet<CommentDefDO>("CommentDefs");
                }
                return this._commentDefs;
            }
        }

        /// <summary>
        /// CommentSets is lazily created; its name must exist in the EntityContext container.
        /// </summary>
        public ObjectSet<CommentSetDO> CommentSets
        {
            get
            {
                if (this._commentSets == null)
                {
                    this._commentSets = base.CreateObjectSet<CommentSetDO>("CommentSets");
                }
                return this._commentSets;
            }
        }

        /// <summary>
        /// DeviceModelByOperators is built once and shares this context's change tracker.
        /// </summary>
        public ObjectSet<DeviceModelByOperatorDO> DeviceModelByOperators
        {
            get
            {
                if (this._deviceModelByOperators == null)
                {
                    this._deviceModelByOperators = base.CreateObjectSet<DeviceModelByOperatorDO>("DeviceModelByOperators");
                }
                return this._deviceModelByOperators;
            }
        }

        /// <summary>
        /// PasswordPolicys is the model's set name as written; the set is cached after first use.
        /// </summary>
        public ObjectSet<PasswordPolicyDO> PasswordPolicys
        {
            get
            {
                if (this._passwordPolicys == null)
                {
                    this._passwordPolicys = base.CreateObjectSet<PasswordPolicyDO>("PasswordPolicys");
                }
                return this._passwordPolicys;
            }
        }

        /// <summary>
        /// QCVials is held in _qCVials; queries over it run on this context's connection.
        /// </summary>
        public ObjectSet<QCVialDO> QCVials
        {
            get
            {
                if (this._qCVials == null)
                {
                    this._qCVials = base.CreateObjectSet<QCVialDO>("QCVials");
                }
                return this._qCVials;
            }
        }

        /// <summary>
        /// WorkItems is created on demand; nothing reaches the database until a query is
        /// enumerated.
        /// </summary>
        public ObjectSet<WorkItemDO> WorkItems
        {
            get
            {
                if (this._workItems == null)
                {
                    this._workItems = base.CreateObjectSet<WorkItemDO>("WorkItems");
                }
                return this._workItems;
            }
        }

        /// <summary>
        /// QCFileDefByCartridgeTypes is lazily built; the literal must equal the model's set name.
        /// </summary>
        public ObjectSet<QCFileDefByCartridgeTypeDO> QCFileDefByCartridgeTypes
        {
            get
            {
                if (this._qCFileDefByCartridgeTypes == null)
                {
                    this._qCFileDefByCartridgeTypes = base.CreateObjectSet<QCFileDefByCartridgeTypeDO>("QCFileDefByCartridgeTypes");
                }
                return this._qCFileDefByCartridgeTypes;
            }
        }

        /// <summary>
        /// CommentSettings is cached per context; additions through it are saved by SaveChanges.
        /// </summary>
        public ObjectSet<CommentSettingDO> CommentSettings
        {
            get
            {
                if (this._commentSettings == null)
                {
                    this._commentSettings = base.CreateObjectSet<CommentSettingDO>("CommentSettings");
                }
                return this._commentSettings;
            }
        }

        /// <summary>
        /// CommentSettingByDevices is built on first read and reused afterwards.
        /// </summary>
        public ObjectSet<CommentSettingByDeviceDO> CommentSettingByDevices
        {
            get
            {
                if (this._commentSettingByDevices == null)
                {
                    this._commentSettingByDevices = base.CreateObjectSet<CommentSettingByDeviceDO>("CommentSettingByDevices");
                }
                return this._commentSettingByDevices;
            }
        }

        /// <summary>
        /// Disciplinarys is passed unchanged as the set name for DisciplinaryDO.
        /// </summary>
        public ObjectSet<DisciplinaryDO> Disciplinarys
        {
            get
            {
                if (this._disciplinarys == null)
                {
                    this._disciplinarys = base.CreateObjectSet<DisciplinaryDO>("Disciplinarys");
                }
                return this._disciplinarys;
            }
        }

        /// <summary>
        /// MethodCommentDefs is held in its field; its entities are linked to this context as they
        /// load.
        /// </summary>
        public ObjectSet<MethodCommentDefDO> MethodCommentDefs
        {
            get
            {
                if (this._methodCommentDefs == null)
                {
                    this._methodCommentDefs = base.CreateObjectSet<MethodCommentDefDO>("MethodCommentDefs");
                }
                return this._methodCommentDefs;
            }
        }

        /// <summary>
        /// MethodByDeviceModels is lazily created; lazy loading applies to its entities' navigation
        /// properties.
        /// </summary>
        public ObjectSet<MethodByDeviceModelDO> MethodByDeviceModels
        {
            get
            {
                if (this._methodByDeviceModels == null)
                {
                    this._methodByDeviceModels = base.CreateObjectSet<MethodByDeviceModelDO>("MethodByDeviceModels");
                }
                return this._methodByDeviceModels;
            }
        }

        /// <summary>
        /// MethodAnalytes is cached after first use; a second context keeps its own instance.
        /// </summary>
        public ObjectSet<MethodAnalyteDO> MethodAnalytes
        {
            get
            {
                if (this._methodAnalytes == null)
                {
                    this._methodAnalytes = base.CreateObjectSet<MethodAnalyteDO>("MethodAnalytes");
                }
                return this._methodAnalytes;
            }
        }

        /// <summary>
        /// MethodAnalyteByCartridgeTypes is built once per context; the name is resolved at first
        /// access.
        /// </summary>
        public ObjectSet<MethodAnalyteByCartridgeTypeDO> MethodAnalyteByCartridgeTypes
        {
            get
            {
                if (this._methodAnalyteByCartridgeTypes == null)
                {
                    this._methodAnalyteByCartridgeTypes = base.CreateObjectSet<MethodAnalyteByCartridgeTypeDO>("MethodAnalyteByCartridgeTypes");
                }
                return this._methodAnalyteByCartridgeTypes;
            }
        }

        /// <summary>
        /// DeviceCurrentInfoDOes keeps the DOes ending in both the property and the set name; the
        /// string must match the model.
        /// </summary>
        public ObjectSet<DeviceCurrentInfoDO> DeviceCurrentInfoDOes
        {
            get
            {
                if (this._deviceCurrentInfoDOes == null)
                {
                    this._deviceCurrentInfoDOes = base.CreateObjectSet<DeviceCurrentInfoDO>("DeviceCurrentInfoDOes");
                }
                return this._deviceCurrentInfoDOes;
            }
        }

        /// <summary>
        /// QCLockoutStatuses is lazily created into _qCLockoutStatuses; queries use the context's
        /// current timeout.
        /// </summary>
        public ObjectSet<QCLockoutStatusDO> QCLockoutStatuses
        {
            get
            {
                if (this._qCLockoutStatuses == null)
                {
                    this._qCLockoutStatuses = base.CreateObjectSet<QCLockoutStatusDO>("QCLockoutStatuses");
                }
                return this._qCLockoutStatuses;
            }
        }

        /// <summary>
        /// AnalyteByDeviceModels is cached per context; entities it returns must derive from
        /// BaseDO.
        /// </summary>
        public ObjectSet<AnalyteByDeviceModelDO> AnalyteByDeviceModels
        {
            get
            {
                if (this._analyteByDeviceModels == null)
                {
                    this._analyteByDeviceModels = base.CreateObjectSet<AnalyteByDeviceModelDO>("AnalyteByDeviceModels");
                }
                return this._analyteByDeviceModels;
            }
        }

        /// <summary>
        /// FlagByDeviceModels is built on demand; reading the property alone performs no query.
        /// </summary>
        public ObjectSet<FlagByDeviceModelDO> FlagByDeviceModels
        {
            get
            {
                if (this._flagByDeviceModels == null)
                {
                    this._flagByDeviceModels = base.CreateObjectSet<FlagByDeviceModelDO>("FlagByDeviceModels");
                }
                return this._flagByDeviceModels;
            }
        }

        /// <summary>
        /// TestRecordHistorys is used as written for the set name; the set is created once.
        /// </summary>
        public ObjectSet<TestRecordHistoryDO> TestRecordHistorys
        {
            get
            {
                if (this._testRecordHistorys == null)
                {
                    this._testRecordHistorys = base.CreateObjectSet<TestRecordHistoryDO>("TestRecordHistorys");
                }
                return this._testRecordHistorys;
            }
        }

        /// <summary>
        /// Physicians is lazily created; objects added to it stay pending until SaveChanges.
        /// </summary>
        public ObjectSet<PhysicianDO> Physicians
        {
            get
            {
                if (this._physicians == null)
                {
                    this._physicians = base.CreateObjectSet<PhysicianDO>("Physicians");
                }
                return this._physicians;
            }
        }

        /// <summary>
        /// Operators is held in _operators and returned unchanged on every later read.
        /// </summary>
        public ObjectSet<OperatorDO> Operators
        {
            get
            {
                if (this._operators == null)
                {
                    this._operators = base.CreateObjectSet<OperatorDO>("Operators");
                }
                return this._operators;
            }
        }

        /// <summary>
        /// RoleByOperators is cached after first read; its entities share this context's tracker.
        /// </summary>
        public ObjectSet<RoleByOperatorDO> RoleByOperators
        {
            get
            {
                if (this._roleByOperators == null)
                {
                    this._roleByOperators = base.CreateObjectSet<RoleByOperatorDO>("RoleByOperators");
                }
                return this._roleByOperators;
            }
        }

        /// <summary>
        /// CertificationByCartridgeTypes is built once; the literal must name a set in the model.
        /// </summary>
        public ObjectSet<CertificationByCartridgeTypeDO> CertificationByCartridgeTypes
        {
            get
            {
                if (this._certificationByCartridgeTypes == null)
                {
                    this._certificationByCartridgeTypes = base.CreateObjectSet<CertificationByCartridgeTypeDO>("CertificationByCartridgeTypes");
                }
                return this._certificationByCartridgeTypes;
            }
        }

        /// <summary>
        /// LocationAudits is lazily created; its entities receive their context reference during
        /// materialization.
        /// </summary>
        public ObjectSet<LocationAuditDO> LocationAudits
        {
            get
            {
                if (this._locationAudits == null)
                {
                    this._locationAudits = base.CreateObjectSet<LocationAuditDO>("LocationAudits");
                }
                return this._locationAudits;
            }
        }

        /// <summary>
        /// UIConfigs is cached in _uIConfigs; using it after disposal throws.
        /// </summary>
        public ObjectSet<UIConfigDO> UIConfigs
        {
            get
            {
                if (this._uIConfigs == null)
                {
                    this._uIConfigs = base.CreateObjectSet<UIConfigDO>("UIConfigs");
                }
                return this._uIConfigs;
            }
        }

        /// <summary>
        /// UnitTypeByDeviceModels is built on first use; settings placed on it persist for the
        /// context's life.
        /// </summary>
        public ObjectSet<UnitTypeByDeviceModelDO> UnitTypeByDeviceModels
        {
            get
            {
                if (this._unitTypeByDeviceModels == null)
                {
                    this._unitTypeByDeviceModels = base.CreateObjectSet<UnitTypeByDeviceModelDO>("UnitTypeByDeviceModels");
                }
                return this._unitTypeByDeviceModels;
            }
        }

        /// <summary>
        /// CertIntervals is held per context and created only when first read.
        /// </summary>
        public ObjectSet<CertIntervalDO> CertIntervals
        {
            get
            {
                if (this._certIntervals == null)
                {
                    this._certIntervals = base.CreateObjectSet<CertIntervalDO>("CertIntervals");
                }
                return this._certIntervals;
            }
        }

        /// <summary>
        /// EMailServices is lazily created; note the capital M, which must match the model's set
        /// name.
        /// </summary>
        public ObjectSet<EMailServiceDO> EMailServices
        {
            get
            {
                if (this._eMailServices == null)
                {
                    this._eMailServices = base.CreateObjectSet<EMailServiceDO>("EMailServices");
                }
                return this._eMailServices;
            }
        }

        /// <summary>
        /// QCAnalyteGroups is cached in its field; queries over it run with the current timeout.
        /// </summary>
        public ObjectSet<QCAnalyteGroupDO> QCAnalyteGroups
        {
            get
            {
                if (this._qCAnalyteGroups == null)
                {
                    this._qCAnalyteGroups = base.CreateObjectSet<QCAnalyteGroupDO>("QCAnalyteGroups");
                }
                return this._qCAnalyteGroups;
            }
        }

        /// <summary>
        /// RoleByDeviceModels is built on demand; deletions through it wait for SaveChanges.
        /// </summary>
        public ObjectSet<RoleByDeviceModelDO> RoleByDeviceModels
        {
            get
            {
                if (this._roleByDeviceModels == null)
                {
                    this._roleByDeviceModels = base.CreateObjectSet<RoleByDeviceModelDO>("RoleByDeviceModels");
                }
                return this._roleByDeviceModels;
            }
        }

        /// <summary>
        /// SysConfigs is lazily created; the database is contacted only when a query over it is
        /// enumerated.
        /// </summary>
        public ObjectSet<SysConfigDO> SysConfigs
        {
            get
            {
                if (this._sysConfigs == null)
                {
                    this._sysConfigs = base.CreateObjectSet<SysConfigDO>("SysConfigs");
                }
                return this._sysConfigs;
            }
        }

        /// <summary>
        /// SysConfigValues is cached per context; its entities are linked back to this context on
        /// load.
        /// </summary>
        public ObjectSet<SysConfigValueDO> SysConfigValues
        {
            get
            {
                if (this._sysConfigValues == null)
                {
                    this._sysConfigValues = base.CreateObjectSet<SysConfigValueDO>("SysConfigValues");
                }
                return this._sysConfigValues;
            }
        }

        /// <summary>
        /// SysConfigValueOptions is built once and reused; the name is checked against the model at
        /// first access.
        /// </summary>
        public ObjectSet<SysConfigValueOptionDO> SysConfigValueOptions
        {
            get
            {
                if (this._sysConfigValueOptions == null)
                {
                    this._sysConfigValueOptions = base.CreateObjectSet<SysConfigValueOptionDO>("SysConfigValueOptions");
                }
                return this._sysConfigValueOptions;
            }
        }

        /// <summary>
        /// DatePeriodTypes is held in its field; lazy loading applies to its entities.
        /// </summary>
        public ObjectSet<DatePeriodTypeDO> DatePeriodTypes
        {
            get
            {
                if (this._datePeriodTypes == null)
                {
                    this._datePeriodTypes = base.CreateObjectSet<DatePeriodTypeDO>("DatePeriodTypes");
                }
                return this._datePeriodTypes;
            }
        }

        /// <summary>
        /// AuditTrails is lazily created; additions through it are tracked alongside every other
        /// set.
        /// </summary>
        public ObjectSet<AuditTrailDO> AuditTrails
        {
            get
            {
                if (this._auditTrails == null)
                {
                    this._auditTrails = base.CreateObjectSet<AuditTrailDO>("AuditTrails");
                }
                return this._auditTrails;
            }
        }

        /// <summary>
        /// BDAlerts is cached in _bDAlerts; the literal is resolved in the EntityContext container.
        /// </summary>
        public ObjectSet<BDAlertDO> BDAlerts
        {
            get
            {
                if (this._bDAlerts == null)
                {
                    this._bDAlerts = base.CreateObjectSet<BDAlertDO>("BDAlerts");
                }
                return this._bDAlerts;
            }
        }

        /// <summary>
        /// BDAlertTypes is built on first read; its entities must derive from BaseDO.
        /// </summary>
        public ObjectSet<BDAlertTypeDO> BDAlertTypes
        {
            get
            {
                if (this._bDAlertTypes == null)
                {
                    this._bDAlertTypes = base.CreateObjectSet<BDAlertTypeDO>("BDAlertTypes");
                }
                return this._bDAlertTypes;
            }
        }

        /// <summary>
        /// AutoPanelConfigs is lazily created and then returned unchanged.
        /// </summary>
        public ObjectSet<AutoPanelConfigDO> AutoPanelConfigs
        {
            get
            {
                if (this._autoPanelConfigs == null)
                {
                    this._autoPanelConfigs = base.CreateObjectSet<AutoPanelConfigDO>("AutoPanelConfigs");
                }
                return this._autoPanelConfigs;
            }
        }

        /// <summary>
        /// DeviceStates is cached per context; a MergeOption placed on it affects all later queries
        /// through it.
        /// </summary>
        public ObjectSet<DeviceStateDO> DeviceStates
        {
            get
            {
                if (this._deviceStates == null)
                {
                    this._deviceStates = base.CreateObjectSet<DeviceStateDO>("DeviceStates");
                }
                return this._deviceStates;
            }
        }

        /// <summary>
        /// QCLevels is built on demand; reading the property sends no query.
        /// </summary>
        public ObjectSet<QCLevelDO> QCLevels
        {
            get
            {
                if (this._qCLevels == null)
                {
                    this._qCLevels = base.CreateObjectSet<QCLevelDO>("QCLevels");
                }
                return this._qCLevels;
            }
        }

        /// <summary>
        /// DMAlerts is held in _dMAlerts; its entities receive a context reference when
        /// materialized.
        /// </summary>
        public ObjectSet<DMAlertDO> DMAlerts
        {
            get
            {
                if (this._dMAlerts == null)
                {
                    this._dMAlerts = base.CreateObjectSet<DMAlertDO>("DMAlerts");
                }
                return this._dMAlerts;
            }
        }

        /// <summary>
        /// RepeatEvaluatorByLocations is lazily created; the string must match the model's set
        /// name.
        /// </summary>
        public ObjectSet<RepeatEvaluatorByLocationDO> RepeatEvaluatorByLocations
        {
            get
            {
                if (this._repeatEvaluatorByLocations == null)
                {
                    this._repeatEvaluatorByLocations = base.CreateObjectSet<RepeatEvaluatorByLocationDO>("RepeatEvaluatorByLocations");
                }
                return this._repeatEvaluatorByLocations;
            }
        }

        /// <summary>
        /// CompetencyDefs is cached after first use; changes through it go out with SaveChanges.
        /// </summary>
        public ObjectSet<CompetencyDefDO> CompetencyDefs
        {
            get
            {
                if (this._competencyDefs == null)
                {
                    this._competencyDefs = base.CreateObjectSet<CompetencyDefDO>("CompetencyDefs");
                }
                return this._competencyDefs;
            }
        }

        /// <summary>
        /// The TestRecordInfoes set is separate from the UpdateTestRecordInfo function call at the
        /// end of the class; that call does not refresh entities already tracked from this set.
        /// </summary>
        public ObjectSet<TestRecordInfoDO> TestRecordInfoes
        {
            get
            {
                if (this._testRecordInfoes == null)
                {
                    this._testRecordInfoes = base.CreateObjectSet<TestRecordInfoDO>("TestRecordInfoes");
                }
                return this._testRecordInfoes;
            }
        }

        /// <summary>
        /// CertPolicys is used as written for the set name; the set is created once.
        /// </summary>
        public ObjectSet<CertPolicyDO> CertPolicys
        {
            get
            {
                if (this._certPolicys == null)
                {
                    this._certPolicys = base.CreateObjectSet<CertPolicyDO>("CertPolicys");
                }
                return this._certPolicys;
            }
        }

        /// <summary>
        /// CertPolicyProfiles is lazily created; queries over it run on this context's connection.
        /// </summary>
        public ObjectSet<CertPolicyProfileDO> CertPolicyProfiles
        {
            get
            {
                if (this._certPolicyProfiles == null)
                {
                    this._certPolicyProfiles = base.CreateObjectSet<CertPolicyProfileDO>("CertPolicyProfiles");
                }
                return this._certPolicyProfiles;
            }
        }

        /// <summary>
        /// CompetencyByPolicys keeps its name as written and is cached per context.
        /// </summary>
        public ObjectSet<CompetencyByPolicyDO> CompetencyByPolicys
        {
            get
            {
                if (this._competencyByPolicys == null)
                {
                    this._competencyByPolicys = base.CreateObjectSet<CompetencyByPolicyDO>("CompetencyByPolicys");
                }
                return this._competencyByPolicys;
            }
        }

        /// <summary>
        /// CompetencyByPolicyProfiles is built once; its entities share this context's change
        /// tracker.
        /// </summary>
        public ObjectSet<CompetencyByPolicyProfileDO> CompetencyByPolicyProfiles
        {
            get
            {
                if (this._competencyByPolicyProfiles == null)
                {
                    this._competencyByPolicyProfiles = base.CreateObjectSet<CompetencyByPolicyProfileDO>("CompetencyByPolicyProfiles");
                }
                return this._competencyByPolicyProfiles;
            }
        }

        /// <summary>
        /// LabelStyles is held in its field and created only on first read.
        /// </summary>
        public ObjectSet<LabelStyleDO> LabelStyles
        {
            get
            {
                if (this._labelStyles == null)
                {
                    this._labelStyles = base.CreateObjectSet<LabelStyleDO>("LabelStyles");
                }
                return this._labelStyles;
            }
        }

        /// <summary>
        /// LabelUIs is lazily created; lazy loading applies to its entities' navigation properties.
        /// </summary>
        public ObjectSet<LabelUIDO> LabelUIs
        {
            get
            {
                if (this._labelUIs == null)
                {
                    this._labelUIs = base.CreateObjectSet<LabelUIDO>("LabelUIs");
                }
                return this._labelUIs;
            }
        }

        /// <summary>
        /// LabelUIByLabelStyles is cached after first read; the literal must match the model.
        /// </summary>
        public ObjectSet<LabelUIByLabelStyleDO> LabelUIByLabelStyles
        {
            get
            {
                if (this._labelUIByLabelStyles == null)
                {
                    this._labelUIByLabelStyles = base.CreateObjectSet<LabelUIByLabelStyleDO>("LabelUIByLabelStyles");
                }
                return this._labelUIByLabelStyles;
            }
        }

        /// <summary>
        /// TestRecordByLabelUIs is built on demand; its entities are linked to this context as they
        /// load.
        /// </summary>
        public ObjectSet<TestRecordByLabelUIDO> TestRecordByLabelUIs
        {
            get
            {
                if (this._testRecordByLabelUIs == null)
                {
                    this._testRecordByLabelUIs = base.CreateObjectSet<TestRecordByLabelUIDO>("TestRecordByLabelUIs");
                }
                return this._testRecordByLabelUIs;
            }
        }

        /// <summary>
        /// BDAlertReminderOptions is lazily created; reading the property runs no query.
        /// </summary>
        public ObjectSet<BDAlertReminderOptionDO> BDAlertReminderOptions
        {
            get
            {
                if (this._bDAlertReminderOptions == null)
                {
                    this._bDAlertReminderOptions = base.CreateObjectSet<BDAlertReminderOptionDO>("BDAlertReminderOptions");
                }
                return this._bDAlertReminderOptions;
            }
        }

        /// <summary>
        /// BDAlertTypeByReminderOptions is cached per context and reused on every read.
        /// </summary>
        public ObjectSet<BDAlertTypeByReminderOptionDO> BDAlertTypeByReminderOptions
        {
            get
            {
                if (this._bDAlertTypeByReminderOptions == null)
                {
                    this._bDAlertTypeByReminderOptions = base.CreateObjectSet<BDAlertTypeByReminderOptionDO>("BDAlertTypeByReminderOptions");
                }
                return this._bDAlertTypeByReminderOptions;
            }
        }

        /// <summary>
        /// BDAlertTypeConfigurations is built once; additions through it wait for SaveChanges.
        /// </summary>
        public ObjectSet<BDAlertTypeConfigurationDO> BDAlertTypeConfigurations
        {
            get
            {
                if (this._bDAlertTypeConfigurations == null)
                {
                    this._bDAlertTypeConfigurations = base.CreateObjectSet<BDAlertTypeConfigurationDO>("BDAlertTypeConfigurations");
                }
                return this._bDAlertTypeConfigurations;
            }
        }

        /// <summary>
        /// DeviceAlerts is held in _deviceAlerts; queries over it use the context's current
        /// timeout.
        /// </summary>
        public ObjectSet<DeviceAlertDO> DeviceAlerts
        {
            get
            {
                if (this._deviceAlerts == null)
                {
                    this._deviceAlerts = base.CreateObjectSet<DeviceAlertDO>("DeviceAlerts");
                }
                return this._deviceAlerts;
            }
        }

        /// <summary>
        /// DeviceAlertHistorys is used as written for the set name; the set is created on first
        /// use.
        /// </summary>
        public ObjectSet<DeviceAlertHistoryDO> DeviceAlertHistorys
        {
            get
            {
                if (this._deviceAlertHistorys == null)
                {
                    this._deviceAlertHistorys = base.CreateObjectSet<DeviceAlertHistoryDO>("DeviceAlertHistorys");
                }
                return this._deviceAlertHistorys;
            }
        }

        /// <summary>
        /// OperatorNotes is lazily created; its entities must derive from BaseDO.
        /// </summary>
        public ObjectSet<OperatorNoteDO> OperatorNotes
        {
            get
            {
                if (this._operatorNotes == null)
                {
                    this._operatorNotes = base.CreateObjectSet<OperatorNoteDO>("OperatorNotes");
                }
                return this._operatorNotes;
            }
        }

        /// <summary>
        /// SPSynchInfos is cached in _sPSynchInfos; the name is checked at first access.
        /// </summary>
        public ObjectSet<SPSynchInfoDO> SPSynchInfos
        {
            get
            {
                if (this._sPSynchInfos == null)
                {
                    this._sPSynchInfos = base.CreateObjectSet<SPSynchInfoDO>("SPSynchInfos");
                }
                return this._sPSynchInfos;
            }
        }

        /// <summary>
        /// CartridgeTypeByQCLevelDefs is built on first use and shared by all later reads.
        /// </summary>
        public ObjectSet<CartridgeTypeByQCLevelDefDO> CartridgeTypeByQCLevelDefs
        {
            get
            {
                if (this._cartridgeTypeByQCLevelDefs == null)
                {
                    this._cartridgeTypeByQCLevelDefs = base.CreateObjectSet<CartridgeTypeByQCLevelDefDO>("CartridgeTypeByQCLevelDefs");
                }
                return this._cartridgeTypeByQCLevelDefs;
            }
        }

        /// <summary>
        /// RCMCartridgeLots is lazily created; settings placed on it persist for this context.
        /// </summary>
        public ObjectSet<RCMCartridgeLotDO> RCMCartridgeLots
        {
            get
            {
                if (this._rCMCartridgeLots == null)
                {
                    this._rCMCartridgeLots = base.CreateObjectSet<RCMCartridgeLotDO>("RCMCartridgeLots");
                }
                return this._rCMCartridgeLots;
            }
        }

        /// <summary>
        /// CartridgeTypeByOperators is cached per context; a second context has its own instance.
        /// </summary>
        public ObjectSet<CartridgeTypeByOperatorDO> CartridgeTypeByOperators
        {
            get
            {
                if (this._cartridgeTypeByOperators == null)
                {
                    this._cartridgeTypeByOperators = base.CreateObjectSet<CartridgeTypeByOperatorDO>("CartridgeTypeByOperators");
                }
                return this._cartridgeTypeByOperators;
            }
        }

        /// <summary>
        /// RepeatRecordSets is built on demand; entities from it receive their context field on
        /// load.
        /// </summary>
        public ObjectSet<RepeatRecordSetDO> RepeatRecordSets
        {
            get
            {
                if (this._repeatRecordSets == null)
                {
                    this._repeatRecordSets = base.CreateObjectSet<RepeatRecordSetDO>("RepeatRecordSets");
                }
                return this._repeatRecordSets;
            }
        }

        /// <summary>
        /// CartridgeLotComments is held in its field; deletions through it are staged until
        /// SaveChanges.
        /// </summary>
        public ObjectSet<CartridgeLotCommentDO> CartridgeLotComments
        {
            get
            {
                if (this._cartridgeLotComments == null)
                {
                    this._cartridgeLotComments = base.CreateObjectSet<CartridgeLotCommentDO>("CartridgeLotComments");
                }
                return this._cartridgeLotComments;
            }
        }

        /// <summary>
        /// CertificateNotes is lazily created; lazy loading applies to its entities.
        /// </summary>
        public ObjectSet<CertificateNoteDO> CertificateNotes
        {
            get
            {
                if (this._certificateNotes == null)
                {
                    this._certificateNotes = base.CreateObjectSet<CertificateNoteDO>("CertificateNotes");
                }
                return this._certificateNotes;
            }
        }

        /// <summary>
        /// EMailHistorys is used as written for the set name, with the capital M.
        /// </summary>
        public ObjectSet<EMailHistoryDO> EMailHistorys
        {
            get
            {
                if (this._eMailHistorys == null)
                {
                    this._eMailHistorys = base.CreateObjectSet<EMailHistoryDO>("EMailHistorys");
                }
                return this._eMailHistorys;
            }
        }

        /// <summary>
        /// EmailTemplates uses a lowercase m, unlike EMailServices and EMailHistorys; each literal
        /// must match its own model set name.
        /// </summary>
        public ObjectSet<EmailTemplateDO> EmailTemplates
        {
            get
            {
                if (this._emailTemplates == null)
                {
                    this._emailTemplates = base.CreateObjectSet<EmailTemplateDO>("EmailTemplates");
                }
                return this._emailTemplates;
            }
        }

        /// <summary>
        /// Connectivitys is kept as written as the set name and is created lazily.
        /// </summary>
        public ObjectSet<ConnectivityDO> Connectivitys
        {
            get
            {
                if (this._connectivitys == null)
                {
                    this._connectivitys = base.CreateObjectSet<ConnectivityDO>("Connectivitys");
                }
                return this._connectivitys;
            }
        }

        /// <summary>
        /// ConnectivitySettings is lazily created; queries over it run on this context's
        /// connection.
        /// </summary>
        public ObjectSet<ConnectivitySettingDO> ConnectivitySettings
        {
            get
            {
                if (this._connectivitySettings == null)
                {
                    this._connectivitySettings = base.CreateObjectSet<ConnectivitySettingDO>("ConnectivitySettings");
                }
                return this._connectivitySettings;
            }
        }

        /// <summary>
        /// ConnSettingTypes is cached per context; the literal must name a set in the model.
        /// </summary>
        public ObjectSet<ConnSettingTypeDO> ConnSettingTypes
        {
            get
            {
                if (this._connSettingTypes == null)
                {
                    this._connSettingTypes = base.CreateObjectSet<ConnSettingTypeDO>("ConnSettingTypes");
                }
                return this._connSettingTypes;
            }
        }

        /// <summary>
        /// ConSettingOptions, spelled with a single n after Co, is the exact model set name.
        /// </summary>
        public ObjectSet<ConSettingOptionDO> ConSettingOptions
        {
            get
            {
                if (this._conSettingOptions == null)
                {
                    this._conSettingOptions = base.CreateObjectSet<ConSettingOptionDO>("ConSettingOptions");
                }
                return this._conSettingOptions;
            }
        }

        /// <summary>
        /// ConSettingOptionMaps is built on demand, with the same single-n spelling kept.
        /// </summary>
        public ObjectSet<ConSettingOptionMapDO> ConSettingOptionMaps
        {
            get
            {
                if (this._conSettingOptionMaps == null)
                {
                    this._conSettingOptionMaps = base.CreateObjectSet<ConSettingOptionMapDO>("ConSettingOptionMaps");
                }
                return this._conSettingOptionMaps;
            }
        }

        /// <summary>
        /// QCCLookups is lazily created; reading it alone does not touch the database.
        /// </summary>
        public ObjectSet<QCCLookupDO> QCCLookups
        {
            get
            {
                if (this._qCCLookups == null)
                {
                    this._qCCLookups = base.CreateObjectSet<QCCLookupDO>("QCCLookups");
                }
                return this._qCCLookups;
            }
        }

        /// <summary>
        /// CriticalNotifications is cached after first read; its entities share this context's
        /// tracker.
        /// </summary>
        public ObjectSet<CriticalNotificationDO> CriticalNotifications
        {
            get
            {
                if (this._criticalNotifications == null)
                {
                    this._criticalNotifications = base.CreateObjectSet<CriticalNotificationDO>("CriticalNotifications");
                }
                return this._criticalNotifications;
            }
        }

        /// <summary>
        /// ValidatorRules is built once; entities it yields are linked to this context.
        /// </summary>
        public ObjectSet<ValidatorRuleDO> ValidatorRules
        {
            get
            {
                if (this._validatorRules == null)
                {
                    this._validatorRules = base.CreateObjectSet<ValidatorRuleDO>("ValidatorRules");
                }
                return this._validatorRules;
            }
        }

        /// <summary>
        /// ValidatorRuleMaps is held in its field; the name is resolved on first access.
        /// </summary>
        public ObjectSet<ValidatorRuleMapDO> ValidatorRuleMaps
        {
            get
            {
                if (this._validatorRuleMaps == null)
                {
                    this._validatorRuleMaps = base.CreateObjectSet<ValidatorRuleMapDO>("ValidatorRuleMaps");
                }
                return this._validatorRuleMaps;
            }
        }

        /// <summary>
        /// DataFormContents is lazily created; additions through it are saved by SaveChanges.
        /// </summary>
        public ObjectSet<DataFormContentDO> DataFormContents
        {
            get
            {
                if (this._dataFormContents == null)
                {
                    this._dataFormContents = base.CreateObjectSet<DataFormContentDO>("DataFormContents");
                }
                return this._dataFormContents;
            }
        }

        /// <summary>
        /// DataFormContentDatas is used as written for the set name.
        /// </summary>
        public ObjectSet<DataFormContentDataDO> DataFormContentDatas
        {
            get
            {
                if (this._dataFormContentDatas == null)
                {
                    this._dataFormContentDatas = base.CreateObjectSet<DataFormContentDataDO>("DataFormContentDatas");
                }
                return this._dataFormContentDatas;
            }
        }

        /// <summary>
        /// DataFormEntrys is cached per context and created only when first read.
        /// </summary>
        public ObjectSet<DataFormEntryDO> DataFormEntrys
        {
            get
            {
                if (this._dataFormEntrys == null)
                {
                    this._dataFormEntrys = base.CreateObjectSet<DataFormEntryDO>("DataFormEntrys");
                }
                return this._dataFormEntrys;
            }
        }

        /// <summary>
        /// DataFormEntryDatas is built on first use; queries over it use the current timeout.
        /// </summary>
        public ObjectSet<DataFormEntryDataDO> DataFormEntryDatas
        {
            get
            {
                if (this._dataFormEntryDatas == null)
                {
                    this._dataFormEntryDatas = base.CreateObjectSet<DataFormEntryDataDO>("DataFormEntryDatas");
                }
                return this._dataFormEntryDatas;
            }
        }

        /// <summary>
        /// ConnSettingContents is lazily created; its entities must derive from BaseDO.
        /// </summary>
        public ObjectSet<ConnSettingContentDO> ConnSettingContents
        {
            get
            {
                if (this._connSettingContents == null)
                {
                    this._connSettingContents = base.CreateObjectSet<ConnSettingContentDO>("ConnSettingContents");
                }
                return this._connSettingContents;
            }
        }

        /// <summary>
        /// DBBackups is cached in _dBBackups; settings on it persist for the context's life.
        /// </summary>
        public ObjectSet<DBBackupDO> DBBackups
        {
            get
            {
                if (this._dBBackups == null)
                {
                    this._dBBackups = base.CreateObjectSet<DBBackupDO>("DBBackups");
                }
                return this._dBBackups;
            }
        }

        /// <summary>
        /// ReportViews is built on demand; reading the property runs no query.
        /// </summary>
        public ObjectSet<ReportViewDO> ReportViews
        {
            get
            {
                if (this._reportViews == null)
                {
                    this._reportViews = base.CreateObjectSet<ReportViewDO>("ReportViews");
                }
                return this._reportViews;
            }
        }

        /// <summary>
        /// QualityCheckCodes is lazily created; the literal must match the model.
        /// </summary>
        public ObjectSet<QualityCheckCodeDO> QualityCheckCodes
        {
            get
            {
                if (this._qualityCheckCodes == null)
                {
                    this._qualityCheckCodes = base.CreateObjectSet<QualityCheckCodeDO>("QualityCheckCodes");
                }
                return this._qualityCheckCodes;
            }
        }

        /// <summary>
        /// BDMaintenances is held per context; lazy loading applies to its entities.
        /// </summary>
        public ObjectSet<BDMaintenanceDO> BDMaintenances
        {
            get
            {
                if (this._bDMaintenances == null)
                {
                    this._bDMaintenances = base.CreateObjectSet<BDMaintenanceDO>("BDMaintenances");
                }
                return this._bDMaintenances;
            }
        }

        /// <summary>
        /// BDRegistrations is cached after first read; changes through it go out with SaveChanges.
        /// </summary>
        public ObjectSet<BDRegistrationDO> BDRegistrations
        {
            get
            {
                if (this._bDRegistrations == null)
                {
                    this._bDRegistrations = base.CreateObjectSet<BDRegistrationDO>("BDRegistrations");
                }
                return this._bDRegistrations;
            }
        }

        /// <summary>
        /// EmailAttachments is built once; its entities receive a context reference on load.
        /// </summary>
        public ObjectSet<EmailAttachmentDO> EmailAttachments
        {
            get
            {
                if (this._emailAttachments == null)
                {
                    this._emailAttachments = base.CreateObjectSet<EmailAttachmentDO>("EmailAttachments");
                }
                return this._emailAttachments;
            }
        }

        /// <summary>
        /// HandheldDevices is lazily created; using it after disposal throws.
        /// </summary>
        public ObjectSet<HandheldDeviceDO> HandheldDevices
        {
            get
            {
                if (this._handheldDevices == null)
                {
                    this._handheldDevices = base.CreateObjectSet<HandheldDeviceDO>("HandheldDevices");
                }
                return this._handheldDevices;
            }
        }

        /// <summary>
        /// DeviceTypes is cached in _deviceTypes; queries over it use this context's connection.
        /// </summary>
        public ObjectSet<DeviceTypeDO> DeviceTypes
        {
            get
            {
                if (this._deviceTypes == null)
                {
                    this._deviceTypes = base.CreateObjectSet<DeviceTypeDO>("DeviceTypes");
                }
                return this._deviceTypes;
            }
        }

        /// <summary>
        /// TablePartitions is built on demand; the name is checked at first access.
        /// </summary>
        public ObjectSet<TablePartitionDO> TablePartitions
        {
            get
            {
                if (this._tablePartitions == null)
                {
                    this._tablePartitions = base.CreateObjectSet<TablePartitionDO>("TablePartitions");
                }
                return this._tablePartitions;
            }
        }

        /// <summary>
        /// PartitionViews is lazily created and reused on every later read.
        /// </summary>
        public ObjectSet<PartitionViewDO> PartitionViews
        {
            get
            {
                if (this._partitionViews == null)
                {
                    this._partitionViews = base.CreateObjectSet<PartitionViewDO>("PartitionViews");
                }
                return this._partitionViews;
            }
        }

        /// <summary>
        /// UserByFacilitys is used as written for the set name.
        /// </summary>
        public ObjectSet<UserByFacilityDO> UserByFacilitys
        {
            get
            {
                if (this._userByFacilitys == null)
                {
                    this._userByFacilitys = base.CreateObjectSet<UserByFacilityDO>("UserByFacilitys");
                }
                return this._userByFacilitys;
            }
        }

        /// <summary>
        /// ProductRegs is cached per context; its entities share this context's tracker.
        /// </summary>
        public ObjectSet<ProductRegDO> ProductRegs
        {
            get
            {
                if (this._productRegs == null)
                {
                    this._productRegs = base.CreateObjectSet<ProductRegDO>("ProductRegs");
                }
                return this._productRegs;
            }
        }

        /// <summary>
        /// DMAlertByDeviceTypes is built once; the literal must name a set in the model.
        /// </summary>
        public ObjectSet<DMAlertByDeviceTypeDO> DMAlertByDeviceTypes
        {
            get
            {
                if (this._dMAlertByDeviceTypes == null)
                {
                    this._dMAlertByDeviceTypes = base.CreateObjectSet<DMAlertByDeviceTypeDO>("DMAlertByDeviceTypes");
                }
                return this._dMAlertByDeviceTypes;
            }
        }

        /// <summary>
        /// FunctionDOs keeps the DOs ending in both the property and the set name; the string is
        /// what the lookup uses.
        /// </summary>
        public ObjectSet<FunctionDO> FunctionDOs
        {
            get
            {
                if (this._functionDOs == null)
                {
                    this._functionDOs = base.CreateObjectSet<FunctionDO>("FunctionDOs");
                }
                return this._functionDOs;
            }
        }

        /// <summary>
        /// RoleByFunctionDOs also keeps DOs in its set name; the set is created lazily.
        /// </summary>
        public ObjectSet<RoleByFunctionDO> RoleByFunctionDOs
        {
            get
            {
                if (this._roleByFunctionDOs == null)
                {
                    this._roleByFunctionDOs = base.CreateObjectSet<RoleByFunctionDO>("RoleByFunctionDOs");
                }
                return this._roleByFunctionDOs;
            }
        }

        /// <summary>
        /// DMAutoTestResultDOs keeps DOs in its set name and is cached after first read.
        /// </summary>
        public ObjectSet<DMAutoTestResultDO> DMAutoTestResultDOs
        {
            get
            {
                if (this._dMAutoTestResultDOs == null)
                {
                    this._dMAutoTestResultDOs = base.CreateObjectSet<DMAutoTestResultDO>("DMAutoTestResultDOs");
                }
                return this._dMAutoTestResultDOs;
            }
        }

        /// <summary>
        /// DMCountryStateLookups is lazily created; reading it sends no query.
        /// </summary>
        public ObjectSet<DMCountryStateLookupDO> DMCountryStateLookups
        {
            get
            {
                if (this._dMCountryStateLookups == null)
                {
                    this._dMCountryStateLookups = base.CreateObjectSet<DMCountryStateLookupDO>("DMCountryStateLookups");
                }
                return this._dMCountryStateLookups;
            }
        }

        /// <summary>
        /// DMRegistrations is cached per context; additions through it wait for SaveChanges.
        /// </summary>
        public ObjectSet<DMRegistrationDO> DMRegistrations
        {
            get
            {
                if (this._dMRegistrations == null)
                {
                    this._dMRegistrations = base.CreateObjectSet<DMRegistrationDO>("DMRegistrations");
                }
                return this._dMRegistrations;
            }
        }

        /// <summary>
        /// SoftwareUpdates is built on first use; its entities must derive from BaseDO.
        /// </summary>
        public ObjectSet<SoftwareUpdateDO> SoftwareUpdates
        {
            get
            {
                if (this._softwareUpdates == null)
                {
                    this._softwareUpdates = base.CreateObjectSet<SoftwareUpdateDO>("SoftwareUpdates");
                }
                return this._softwareUpdates;
            }
        }

        /// <summary>
        /// AnalyteUniversalCodes is lazily created; lazy loading applies to its entities.
        /// </summary>
        public ObjectSet<AnalyteUniversalCodeDO> AnalyteUniversalCodes
        {
            get
            {
                if (this._analyteUniversalCodes == null)
                {
                    this._analyteUniversalCodes = base.CreateObjectSet<AnalyteUniversalCodeDO>("AnalyteUniversalCodes");
                }
                return this._analyteUniversalCodes;
            }
        }

        /// <summary>
        /// SpecimenTypes is cached per context; the literal is resolved at first access.
        /// </summary>
        public ObjectSet<SpecimenTypeDO> SpecimenTypes
        {
            get
            {
                if (this._specimenTypes == null)
                {
                    this._specimenTypes = base.CreateObjectSet<SpecimenTypeDO>("SpecimenTypes");
                }
                return this._specimenTypes;
            }
        }

        /// <summary>
        /// UniqueNumbers is built on demand; queries over it use the context's current timeout.
        /// </summary>
        public ObjectSet<UniqueNumberDO> UniqueNumbers
        {
            get
            {
                if (this._uniqueNumbers == null)
                {
                    this._uniqueNumbers = base.CreateObjectSet<UniqueNumberDO>("UniqueNumbers");
                }
                return this._uniqueNumbers;
            }
        }

        /// <summary>
        /// TestRecordLISs is used as written for the set name.
        /// </summary>
        public ObjectSet<TestRecordLISDO> TestRecordLISs
        {
            get
            {
                if (this._testRecordLISs == null)
                {
                    this._testRecordLISs = base.CreateObjectSet<TestRecordLISDO>("TestRecordLISs");
                }
                return this._testRecordLISs;
            }
        }

        /// <summary>
        /// MeterCOMServerDOes keeps the DOes ending in both names; the literal must match the
        /// model.
        /// </summary>
        public ObjectSet<MeterCOMServerDO> MeterCOMServerDOes
        {
            get
            {
                if (this._meterCOMServerDOes == null)
                {
                    this._meterCOMServerDOes = base.CreateObjectSet<MeterCOMServerDO>("MeterCOMServerDOes");
                }
                return this._meterCOMServerDOes;
            }
        }

        /// <summary>
        /// MeterCOMServerByFacilityDOes likewise keeps DOes and is created lazily.
        /// </summary>
        public ObjectSet<MeterCOMServerByFacilityDO> MeterCOMServerByFacilityDOes
        {
            get
            {
                if (this._meterCOMServerByFacilityDOes == null)
                {
                    this._meterCOMServerByFacilityDOes = base.CreateObjectSet<MeterCOMServerByFacilityDO>("MeterCOMServerByFacilityDOes");
                }
                return this._meterCOMServerByFacilityDOes;
            }
        }

        /// <summary>
        /// ReagentTypeDOes is cached per context under its DOes set name.
        /// </summary>
        public ObjectSet<ReagentTypeDO> ReagentTypeDOes
        {
            get
            {
                if (this._reagentTypeDOes == null)
                {
                    this._reagentTypeDOes = base.CreateObjectSet<ReagentTypeDO>("ReagentTypeDOes");
                }
                return this._reagentTypeDOes;
            }
        }

        /// <summary>
        /// ConfigItemGroupDOes is built on first read; its entities share this context's tracker.
        /// </summary>
        public ObjectSet<ConfigItemGroupDO> ConfigItemGroupDOes
        {
            get
            {
                if (this._configItemGroupDOes == null)
                {
                    this._configItemGroupDOes = base.CreateObjectSet<ConfigItemGroupDO>("ConfigItemGroupDOes");
                }
                return this._configItemGroupDOes;
            }
        }

        /// <summary>
        /// ConfigCategoryHeaderDOes is lazily created; reading it runs no query.
        /// </summary>
        public ObjectSet<ConfigCategoryHeaderDO> ConfigCategoryHeaderDOes
        {
            get
            {
                if (this._configCategoryHeaderDOes == null)
                {
                    this._configCategoryHeaderDOes = base.CreateObjectSet<ConfigCategoryHeaderDO>("ConfigCategoryHeaderDOes");
                }
                return this._configCategoryHeaderDOes;
            }
        }

        /// <summary>
        /// ConfigCategoryItemDOes is cached after first use; the string must name a model set.
        /// </summary>
        public ObjectSet<ConfigCategoryItemDO> ConfigCategoryItemDOes
        {
            get
            {
                if (this._configCategoryItemDOes == null)
                {
                    this._configCategoryItemDOes = base.CreateObjectSet<ConfigCategoryItemDO>("ConfigCategoryItemDOes");
                }
                return this._configCategoryItemDOes;
            }
        }

        /// <summary>
        /// ConfigProfileDOes is built once; its entities receive their context field on load.
        /// </summary>
        public ObjectSet<ConfigProfileDO> ConfigProfileDOes
        {
            get
            {
                if (this._configProfileDOes == null)
                {
                    this._configProfileDOes = base.CreateObjectSet<ConfigProfileDO>("ConfigProfileDOes");
                }
                return this._configProfileDOes;
            }
        }

        /// <summary>
        /// ConfigProfileCategoryDOes is lazily created; changes through it go out with SaveChanges.
        /// </summary>
        public ObjectSet<ConfigProfileCategoryDO> ConfigProfileCategoryDOes
        {
            get
            {
                if (this._configProfileCategoryDOes == null)
                {
                    this._configProfileCategoryDOes = base.CreateObjectSet<ConfigProfileCategoryDO>("ConfigProfileCategoryDOes");
                }
                return this._configProfileCategoryDOes;
            }
        }

        /// <summary>
        /// DeviceModelConfigItemDOes is cached per context; lazy loading applies to its entities.
        /// </summary>
        public ObjectSet<DeviceModelConfigItemDO> DeviceModelConfigItemDOes
        {
            get
            {
                if (this._deviceModelConfigItemDOes == null)
                {
                    this._deviceModelConfigItemDOes = base.CreateObjectSet<DeviceModelConfigItemDO>("DeviceModelConfigItemDOes");
                }
                return this._deviceModelConfigItemDOes;
            }
        }

        /// <summary>
        /// ConfigStatuses, unlike its neighbours, has no DO in its set name; the literal is used as
        /// written.
        /// </summary>
        public ObjectSet<ConfigStatusDO> ConfigStatuses
        {
            get
            {
                if (this._configStatuses == null)
                {
                    this._configStatuses = base.CreateObjectSet<ConfigStatusDO>("ConfigStatuses");
                }
                return this._configStatuses;
            }
        }

        /// <summary>
        /// ConfigCategoryValueDOes is built on demand; the name is checked at first access.
        /// </summary>
        public ObjectSet<ConfigCategoryValueDO> ConfigCategoryValueDOes
        {
            get
            {
                if (this._configCategoryValueDOes == null)
                {
                    this._configCategoryValueDOes = base.CreateObjectSet<ConfigCategoryValueDO>("ConfigCategoryValueDOes");
                }
                return this._configCategoryValueDOes;
            }
        }

        /// <summary>
        /// DeviceTypeConfigItemDOes is lazily created and reused on every later read.
        /// </summary>
        public ObjectSet<DeviceTypeConfigItemDO> DeviceTypeConfigItemDOes
        {
            get
            {
                if (this._deviceTypeConfigItemDOes == null)
                {
                    this._deviceTypeConfigItemDOes = base.CreateObjectSet<DeviceTypeConfigItemDO>("DeviceTypeConfigItemDOes");
                }
                return this._deviceTypeConfigItemDOes;
            }
        }

        /// <summary>
        /// ConfigItemOptionDOes is cached per context; its entities must derive from BaseDO.
        /// </summary>
        public ObjectSet<ConfigItemOptionDO> ConfigItemOptionDOes
        {
            get
            {
                if (this._configItemOptionDOes == null)
                {
                    this._configItemOptionDOes = base.CreateObjectSet<ConfigItemOptionDO>("ConfigItemOptionDOes");
                }
                return this._configItemOptionDOes;
            }
        }

        /// <summary>
        /// CartridgeLotByLocationDOes is built on first use; queries over it use the current
        /// timeout.
        /// </summary>
        public ObjectSet<CartridgeLotByLocationDO> CartridgeLotByLocationDOes
        {
            get
            {
                if (this._cartridgeLotByLocationDOes == null)
                {
                    this._cartridgeLotByLocationDOes = base.CreateObjectSet<CartridgeLotByLocationDO>("CartridgeLotByLocationDOes");
                }
                return this._cartridgeLotByLocationDOes;
            }
        }

        /// <summary>
        /// OperatorByLocations has no DO in its set name; the set is created lazily.
        /// </summary>
        public ObjectSet<OperatorByLocationDO> OperatorByLocations
        {
            get
            {
                if (this._operatorByLocations == null)
                {
                    this._operatorByLocations = base.CreateObjectSet<OperatorByLocationDO>("OperatorByLocations");
                }
                return this._operatorByLocations;
            }
        }

        /// <summary>
        /// DeviceCommLoggerDOes is cached after first read; additions through it wait for
        /// SaveChanges.
        /// </summary>
        public ObjectSet<DeviceCommLoggerDO> DeviceCommLoggerDOes
        {
            get
            {
                if (this._deviceCommLoggerDOes == null)
                {
                    this._deviceCommLoggerDOes = base.CreateObjectSet<DeviceCommLoggerDO>("DeviceCommLoggerDOes");
                }
                return this._deviceCommLoggerDOes;
            }
        }

        /// <summary>
        /// InternalSim4DFDO is used unchanged as the property name, the set name and the entity
        /// type name; the literal must match the model set.
        /// </summary>
        public ObjectSet<InternalSim4DFDO> InternalSim4DFDO
        {
            get
            {
                if (this._internalSim4DFDO == null)
                {
                    this._internalSim4DFDO = base.CreateObjectSet<InternalSim4DFDO>("InternalSim4DFDO");
                }
                return this._internalSim4DFDO;
            }
        }

        /// <summary>
        /// TestRecordStagingDOes is lazily created; its entities are linked to this context as they
        /// load.
        /// </summary>
        public ObjectSet<TestRecordStagingDO> TestRecordStagingDOes
        {
            get
            {
                if (this._testRecordStagingDOes == null)
                {
                    this._testRecordStagingDOes = base.CreateObjectSet<TestRecordStagingDO>("TestRecordStagingDOes");
                }
                return this._testRecordStagingDOes;
            }
        }

        /// <summary>
        /// OCMCriteriaByProfiles is cached per context; reading it sends no query.
        /// </summary>
        public ObjectSet<OCMCriteriaByProfileDO> OCMCriteriaByProfiles
        {
            get
            {
                if (this._oCMCriteriaByProfiles == null)
                {
                    this._oCMCriteriaByProfiles = base.CreateObjectSet<OCMCriteriaByProfileDO>("OCMCriteriaByProfiles");
                }
                return this._oCMCriteriaByProfiles;
            }
        }

        /// <summary>
        /// OCMProfileDOes is built once; the literal must match the model.
        /// </summary>
        public ObjectSet<OCMProfileDO> OCMProfileDOes
        {
            get
            {
                if (this._oCMProfileDOes == null)
                {
                    this._oCMProfileDOes = base.CreateObjectSet<OCMProfileDO>("OCMProfileDOes");
                }
                return this._oCMProfileDOes;
            }
        }

        /// <summary>
        /// DeviceEventDOes is lazily created; lazy loading applies to its entities.
        /// </summary>
        public ObjectSet<DeviceEventDO> DeviceEventDOes
        {
            get
            {
                if (this._deviceEventDOes == null)
                {
                    this._deviceEventDOes = base.CreateObjectSet<DeviceEventDO>("DeviceEventDOes");
                }
                return this._deviceEventDOes;
            }
        }

        /// <summary>
        /// OCMCriteriaAttributeValueDOes is cached after first use; its changes share this
        /// context's tracker.
        /// </summary>
        public ObjectSet<OCMCriteriaAttributeValueDO> OCMCriteriaAttributeValueDOes
        {
            get
            {
                if (this._oCMCriteriaAttributeValueDOes == null)
                {
                    this._oCMCriteriaAttributeValueDOes = base.CreateObjectSet<OCMCriteriaAttributeValueDO>("OCMCriteriaAttributeValueDOes");
                }
                return this._oCMCriteriaAttributeValueDOes;
            }
        }

        /// <summary>
        /// OCMCriteriaCategoryDOes is built on demand; the name is checked at first access.
        /// </summary>
        public ObjectSet<OCMCriteriaCategoryDO> OCMCriteriaCategoryDOes
        {
            get
            {
                if (this._oCMCriteriaCategoryDOes == null)
                {
                    this._oCMCriteriaCategoryDOes = base.CreateObjectSet<OCMCriteriaCategoryDO>("OCMCriteriaCategoryDOes");
                }
                return this._oCMCriteriaCategoryDOes;
            }
        }

        /// <summary>
        /// OCMCriteriaSubCatAttributeDOes is lazily created and reused on every later read.
        /// </summary>
        public ObjectSet<OCMCriteriaSubCatAttributeDO> OCMCriteriaSubCatAttributeDOes
        {
            get
            {
                if (this._oCMCriteriaSubCatAttributeDOes == null)
                {
                    this._oCMCriteriaSubCatAttributeDOes = base.CreateObjectSet<OCMCriteriaSubCatAttributeDO>("OCMCriteriaSubCatAttributeDOes");
                }
                return this._oCMCriteriaSubCatAttributeDOes;
            }
        }

        /// <summary>
        /// OCMCriteriaSubCatByCats has no DO in its set name, unlike the sets around it.
        /// </summary>
        public ObjectSet<OCMCriteriaSubCatByCatDO> OCMCriteriaSubCatByCats
        {
            get
            {
                if (this._oCMCriteriaSubCatByCats == null)
                {
                    this._oCMCriteriaSubCatByCats = base.CreateObjectSet<OCMCriteriaSubCatByCatDO>("OCMCriteriaSubCatByCats");
                }
                return this._oCMCriteriaSubCatByCats;
            }
        }

        /// <summary>
        /// OCMCriteriaSubCategoryDOes is cached per context; its entities must derive from BaseDO.
        /// </summary>
        public ObjectSet<OCMCriteriaSubCategoryDO> OCMCriteriaSubCategoryDOes
        {
            get
            {
                if (this._oCMCriteriaSubCategoryDOes == null)
                {
                    this._oCMCriteriaSubCategoryDOes = base.CreateObjectSet<OCMCriteriaSubCategoryDO>("OCMCriteriaSubCategoryDOes");
                }
                return this._oCMCriteriaSubCategoryDOes;
            }
        }

        /// <summary>
        /// OCMCriteriaDOes is built on first read; queries over it use this context's connection.
        /// </summary>
        public ObjectSet<OCMCriteriaDO> OCMCriteriaDOes
        {
            get
            {
                if (this._oCMCriteriaDOes == null)
                {
                    this._oCMCriteriaDOes = base.CreateObjectSet<OCMCriteriaDO>("OCMCriteriaDOes");
                }
                return this._oCMCriteriaDOes;
            }
        }

        /// <summary>
        /// ControlTypeDOes is lazily created; changes through it go out with SaveChanges.
        /// </summary>
        public ObjectSet<ControlTypeDO> ControlTypeDOes
        {
            get
            {
                if (this._controlTypeDOes == null)
                {
                    this._controlTypeDOes = base.CreateObjectSet<ControlTypeDO>("ControlTypeDOes");
                }
                return this._controlTypeDOes;
            }
        }

        /// <summary>
        /// ControlTypeByCartridgeTypeDOes is cached per context; its entities receive their context
        /// field on load.
        /// </summary>
        public ObjectSet<ControlTypeByCartridgeTypeDO> ControlTypeByCartridgeTypeDOes
        {
            get
            {
                if (this._controlTypeByCartridgeTypeDOes == null)
                {
                    this._controlTypeByCartridgeTypeDOes = base.CreateObjectSet<ControlTypeByCartridgeTypeDO>("ControlTypeByCartridgeTypeDOes");
                }
                return this._controlTypeByCartridgeTypeDOes;
            }
        }

        /// <summary>
        /// CertificationHstryDOes is used as written; the literal must match the model set name.
        /// </summary>
        public ObjectSet<CertificationHstryDO> CertificationHstryDOes
        {
            get
            {
                if (this._certificationHstryDOes == null)
                {
                    this._certificationHstryDOes = base.CreateObjectSet<CertificationHstryDO>("CertificationHstryDOes");
                }
                return this._certificationHstryDOes;
            }
        }

        /// <summary>
        /// RCMQCSetupDOes is built once; reading it performs no query.
        /// </summary>
        public ObjectSet<RCMQCSetupDO> RCMQCSetupDOes
        {
            get
            {
                if (this._rCMQCSetupDOes == null)
                {
                    this._rCMQCSetupDOes = base.CreateObjectSet<RCMQCSetupDO>("RCMQCSetupDOes");
                }
                return this._rCMQCSetupDOes;
            }
        }

        /// <summary>
        /// OCMOperatorEventDOes is lazily created; lazy loading applies to its entities.
        /// </summary>
        public ObjectSet<OCMOperatorEventDO> OCMOperatorEventDOes
        {
            get
            {
                if (this._oCMOperatorEventDOes == null)
                {
                    this._oCMOperatorEventDOes = base.CreateObjectSet<OCMOperatorEventDO>("OCMOperatorEventDOes");
                }
                return this._oCMOperatorEventDOes;
            }
        }

        /// <summary>
        /// OCMOperatorEventContentDOes is cached after first read and shares this context's
        /// tracker.
        /// </summary>
        public ObjectSet<OCMOperatorEventContentDO> OCMOperatorEventContentDOes
        {
            get
            {
                if (this._oCMOperatorEventContentDOes == null)
                {
                    this._oCMOperatorEventContentDOes = base.CreateObjectSet<OCMOperatorEventContentDO>("OCMOperatorEventContentDOes");
                }
                return this._oCMOperatorEventContentDOes;
            }
        }

        /// <summary>
        /// TestRecordStagingErrorDOes is built on demand; queries over it use the current timeout.
        /// </summary>
        public ObjectSet<TestRecordStagingErrorDO> TestRecordStagingErrorDOes
        {
            get
            {
                if (this._testRecordStagingErrorDOes == null)
                {
                    this._testRecordStagingErrorDOes = base.CreateObjectSet<TestRecordStagingErrorDO>("TestRecordStagingErrorDOes");
                }
                return this._testRecordStagingErrorDOes;
            }
        }

        /// <summary>
        /// RCMTrackingStatusDOes is lazily created; the name is resolved at first access.
        /// </summary>
        public ObjectSet<RCMTrackingStatusDO> RCMTrackingStatusDOes
        {
            get
            {
                if (this._rCMTrackingStatusDOes == null)
                {
                    this._rCMTrackingStatusDOes = base.CreateObjectSet<RCMTrackingStatusDO>("RCMTrackingStatusDOes");
                }
                return this._rCMTrackingStatusDOes;
            }
        }

        /// <summary>
        /// RCMHistoryDOes is cached per context; its entities must derive from BaseDO.
        /// </summary>
        public ObjectSet<RCMHistoryDO> RCMHistoryDOes
        {
            get
            {
                if (this._rCMHistoryDOes == null)
                {
                    this._rCMHistoryDOes = base.CreateObjectSet<RCMHistoryDO>("RCMHistoryDOes");
                }
                return this._rCMHistoryDOes;
            }
        }

        /// <summary>
        /// RCMQCRecordDOes is built on first use; additions through it wait for SaveChanges.
        /// </summary>
        public ObjectSet<RCMQCRecordDO> RCMQCRecordDOes
        {
            get
            {
                if (this._rCMQCRecordDOes == null)
                {
                    this._rCMQCRecordDOes = base.CreateObjectSet<RCMQCRecordDO>("RCMQCRecordDOes");
                }
                return this._rCMQCRecordDOes;
            }
        }

        /// <summary>
        /// LocationOCMProfiles has no DO in its set name; the set is created lazily.
        /// </summary>
        public ObjectSet<LocationOCMProfileDO> LocationOCMProfiles
        {
            get
            {
                if (this._locationOCMProfiles == null)
                {
                    this._locationOCMProfiles = base.CreateObjectSet<LocationOCMProfileDO>("LocationOCMProfiles");
                }
                return this._locationOCMProfiles;
            }
        }

        /// <summary>
        /// CertificationProfileHstryDOes is used as written and cached after first read.
        /// </summary>
        public ObjectSet<CertificationProfileHstryDO> CertificationProfileHstryDOes
        {
            get
            {
                if (this._certificationProfileHstryDOes == null)
                {
                    this._certificationProfileHstryDOes = base.CreateObjectSet<CertificationProfileHstryDO>("CertificationProfileHstryDOes");
                }
                return this._certificationProfileHstryDOes;
            }
        }

        /// <summary>
        /// OCMOperatorCompetencyes ends in yes, not DOes; the literal must match the model exactly.
        /// </summary>
        public ObjectSet<OCMOperatorCompetencyDO> OCMOperatorCompetencyes
        {
            get
            {
                if (this._oCMOperatorCompetencyes == null)
                {
                    this._oCMOperatorCompetencyes = base.CreateObjectSet<OCMOperatorCompetencyDO>("OCMOperatorCompetencyes");
                }
                return this._oCMOperatorCompetencyes;
            }
        }

        /// <summary>
        /// MeterCannedCommentDOes is lazily created; its entities are linked to this context on
        /// load.
        /// </summary>
        public ObjectSet<MeterCannedCommentDO> MeterCannedCommentDOes
        {
            get
            {
                if (this._meterCannedCommentDOes == null)
                {
                    this._meterCannedCommentDOes = base.CreateObjectSet<MeterCannedCommentDO>("MeterCannedCommentDOes");
                }
                return this._meterCannedCommentDOes;
            }
        }

        /// <summary>
        /// QCFileDefByLocationDOes is cached per context; reading it sends no query.
        /// </summary>
        public ObjectSet<QCFileDefByLocationDO> QCFileDefByLocationDOes
        {
            get
            {
                if (this._qCFileDefByLocationDOes == null)
                {
                    this._qCFileDefByLocationDOes = base.CreateObjectSet<QCFileDefByLocationDO>("QCFileDefByLocationDOes");
                }
                return this._qCFileDefByLocationDOes;
            }
        }

        /// <summary>
        /// DeviceOprIncreCacheDOes is built once; settings placed on it persist for the context's
        /// life.
        /// </summary>
        public ObjectSet<DeviceOprIncreCacheDO> DeviceOprIncreCacheDOes
        {
            get
            {
                if (this._deviceOprIncreCacheDOes == null)
                {
                    this._deviceOprIncreCacheDOes = base.CreateObjectSet<DeviceOprIncreCacheDO>("DeviceOprIncreCacheDOes");
                }
                return this._deviceOprIncreCacheDOes;
            }
        }

        /// <summary>
        /// SpecimenTypeByDevicemodelDOes keeps the lowercase m in Devicemodel, which the model's
        /// set name must match.
        /// </summary>
        public ObjectSet<SpecimenTypeByDevicemodelDO> SpecimenTypeByDevicemodelDOes
        {
            get
            {
                if (this._specimenTypeByDevicemodelDOes == null)
                {
                    this._specimenTypeByDevicemodelDOes = base.CreateObjectSet<SpecimenTypeByDevicemodelDO>("SpecimenTypeByDevicemodelDOes");
                }
                return this._specimenTypeByDevicemodelDOes;
            }
        }

        /// <summary>
        /// Calls the UpdateTestRecordInfo function import defined in the model and returns its rows
        /// as nullable ints. If retval is mapped as an output parameter, its Value is filled only
        /// after the returned result has been read through or disposed.
        /// </summary>
        public ObjectResult<int?> UpdateTestRecordInfo(ObjectParameter retval)
        {
            // ObjectParameters are matched by name, so retval's Name must match a parameter of the
            // function import.
            ObjectParameter[] parameters = new ObjectParameter[] { retval };
            // ExecuteFunction sends the call immediately, and the ObjectResult it returns can be
            // enumerated only once.
            return base.ExecuteFunction<int?>("UpdateTestRecordInfo", parameters);
        }
    }
}
