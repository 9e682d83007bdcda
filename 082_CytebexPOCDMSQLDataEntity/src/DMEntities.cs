/*
 * Gives typed access to the entity sets of the DMEntities container through an Entity Framework
 * ObjectContext. Callers build the context in one of three ways: from the connection name resolved
 * by the profile lookup, from a given connection string, or from an existing EntityConnection.
 * Every constructor turns on lazy loading. Each entity set property creates its ObjectSet on first
 * read and then keeps returning that same instance.
 */
using System.Data.SqlClient;
using System.Data.EntityClient;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Data.Objects;
using System.Data.Objects.DataClasses;


namespace Cytebex.POC.DM.SQLDataEntity
{
    public partial class DMEntities : ObjectContext
    {
        #region constructors

        /// <summary>
        /// This is a name handed to EnvironmentExpand for lookup, not a literal connection string;
        /// the value it resolves to depends on the profile manager.
        /// </summary>
        public const string ConnectionString = "DMEntities";
        public const string ContainerName = "DMEntities";

        /// <summary>
        /// Returns whatever DBConnectionProfileMgr's lookup yields for the given name, unchanged;
        /// only the parameterless constructor calls it.
        /// </summary>
        public static string EnvironmentExpand(string connectionString)
        {
            return Cytebex.POC.Common.DBConnectionProfileMgr.ConnProfileMgr.DBConnectionStringLookUp(connectionString);
        }

        /// <summary>
        /// Only this constructor goes through the lookup; the other two pass their string or
        /// connection straight to the base context.
        /// </summary>
        public DMEntities() : 
            base(EnvironmentExpand(ConnectionString), ContainerName)
        {
            // With lazy loading on, navigation properties on returned entities load on first
            // access instead of having to be included in the query.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initialize a new DMEntities object.
        /// </summary>
        public DMEntities(string connectionString)
            : base(connectionString, ContainerName)
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initializes a new DMEntities object.
        /// </summary>
        public DMEntities(EntityConnection connection)
            : base(connection, ContainerName)
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion
        #region ObjectSet Properties

        public ObjectSet<ReportFilterDO> ReportFilters
        {
            // The ?? assigns on the first read and reuses the cached ObjectSet afterwards; the
            // string must match an entity set name in the container.
            get { return _reportFilters  ?? (_reportFilters = CreateObjectSet<ReportFilterDO>("ReportFilters")); }
        }

        public ObjectSet<ReportTemplateDO> ReportTemplates
        {
            get { return _reportTemplates  ?? (_reportTemplates = CreateObjectSet<ReportTemplateDO>("ReportTemplates")); }
        }

        public ObjectSet<SysConfigValueDO> SysConfigValues
        {
            get { return _sysConfigValues  ?? (_sysConfigValues = CreateObjectSet<SysConfigValueDO>("SysConfigValues")); }
        }

        public ObjectSet<SysConfigValueOptionDO> SysConfigValueOptions
        {
            get { return _sysConfigValueOptions  ?? (_sysConfigValueOptions = CreateObjectSet<SysConfigValueOptionDO>("SysConfigValueOptions")); }
        }

        public ObjectSet<DatePeriodTypeDO> DatePeriodTypes
        {
            get { return _datePeriodTypes  ?? (_datePeriodTypes = CreateObjectSet<DatePeriodTypeDO>("DatePeriodTypes")); }
        }

        public ObjectSet<LJQCRangeDDO> LJQCRangeDDOs
        {
            get { return _lJQCRangeDDOs  ?? (_lJQCRangeDDOs = CreateObjectSet<LJQCRangeDDO>("LJQCRangeDDOs")); }
        }

        public ObjectSet<PatientDDO> PatientDDOs
        {
            get { return _patientDDOs  ?? (_patientDDOs = CreateObjectSet<PatientDDO>("PatientDDOs")); }
        }

        public ObjectSet<DeviceAlertDDO> DeviceAlertDDOs
        {
            get { return _deviceAlertDDOs  ?? (_deviceAlertDDOs = CreateObjectSet<DeviceAlertDDO>("DeviceAlertDDOs")); }
        }

        public ObjectSet<LJQCRecordDDO> LJQCRecordDDOs
        {
            get { return _lJQCRecordDDOs  ?? (_lJQCRecordDDOs = CreateObjectSet<LJQCRecordDDO>("LJQCRecordDDOs")); }
        }

        /// <summary>
        /// The entity set name follows the property, CartridgeStatusDDOs, while the element type is
        /// CartridgeLotStatusDDO.
        /// </summary>
        public ObjectSet<CartridgeLotStatusDDO> CartridgeStatusDDOs
        {
            get { return _cartridgeStatusDDOs ?? (_cartridgeStatusDDOs = CreateObjectSet<CartridgeLotStatusDDO>("CartridgeStatusDDOs")); }
        }

        public ObjectSet<CartridgeTypeDDO> CartridgeTypeDDOs
        {
            get { return _cartridgeTypeDDOs ?? (_cartridgeTypeDDOs = CreateObjectSet<CartridgeTypeDDO>("CartridgeTypeDDOs")); }
        }

        public ObjectSet<OperatorCertificationDDO> OperatorCertifications
        {
            get { return _operatorCertifications ?? (_operatorCertifications = CreateObjectSet<OperatorCertificationDDO>("OperatorCertifications")); }
        }
        #endregion
    }
}
