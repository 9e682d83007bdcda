namespace Cytebex.POC.DM.Scheduling
{
    using System.Data.Objects;
    using System.Data.EntityClient;
    using Cytebex.POC.Common.DBConnectionProfileMgr;

    /// <summary>
    /// Object context over the IVISDM_BCKUP_RESTORE_MGREntities container. Every entity set name
    /// passed to CreateObjectSet or AddObject below must match a set in that container, or the call
    /// throws at run time.
    /// </summary>
    public class IVISDM_BCKUP_RESTORE_MGREntities : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new IVISDM_BCKUP_RESTORE_MGREntities object using the connection string found in the 'IVISDM_BCKUP_RESTORE_MGREntities' section of the application configuration file.
        /// </summary>
        public IVISDM_BCKUP_RESTORE_MGREntities()
            : base(EnvironmentExpand("IVISDM_BCKUP_RESTORE_MGREntities"), "IVISDM_BCKUP_RESTORE_MGREntities")
        {
            // All three constructors turn on lazy loading, so navigation properties load on first
            // access. A new constructor should set it too, to keep behaviour the same.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new IVISDM_BCKUP_RESTORE_MGREntities object.
        /// </summary>
        public IVISDM_BCKUP_RESTORE_MGREntities(string connectionString)
            : base(connectionString, "IVISDM_BCKUP_RESTORE_MGREntities")
        {
            // The given string is used as is and skips the profile lookup done by the
            // parameterless constructor.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new IVISDM_BCKUP_RESTORE_MGREntities object.
        /// </summary>
        public IVISDM_BCKUP_RESTORE_MGREntities(EntityConnection connection)
            : base(connection, "IVISDM_BCKUP_RESTORE_MGREntities")
        {
            // The connection is used as given, without the profile lookup.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Resolves a configuration name through ConnProfileMgr. The result goes straight to the
        /// ObjectContext constructor, so it must be a valid entity connection string or a name=
        /// reference.
        /// </summary>
        public static string EnvironmentExpand(string connectionString)
        {
            return ConnProfileMgr.DBConnectionStringLookUp(connectionString);
        }
        #endregion

        #region ObjectSet Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<DM_V_Jobs> DM_V_Jobs
        {
            get
            {
                // Created on first access and cached for the life of this context, so every call
                // returns the same set. The string must equal the model's entity set name.
                if ((_DM_V_Jobs == null))
                {
                    _DM_V_Jobs = base.CreateObjectSet<DM_V_Jobs>("DM_V_Jobs");
                }
                return _DM_V_Jobs;
            }
        }
        private ObjectSet<DM_V_Jobs> _DM_V_Jobs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<DM_V_Scheduled_Jobs> DM_V_Scheduled_Jobs
        {
            get
            {
                if ((_DM_V_Scheduled_Jobs == null))
                {
                    _DM_V_Scheduled_Jobs = base.CreateObjectSet<DM_V_Scheduled_Jobs>("DM_V_Scheduled_Jobs");
                }
                return _DM_V_Scheduled_Jobs;
            }
        }
        private ObjectSet<DM_V_Scheduled_Jobs> _DM_V_Scheduled_Jobs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<APOCDMDBRestoreHistory> APOCDMDBRestoreHistories
        {
            get
            {
                if ((_APOCDMDBRestoreHistories == null))
                {
                    // The set name is plural here, unlike the entity type name
                    // APOCDMDBRestoreHistory.
                    _APOCDMDBRestoreHistories = base.CreateObjectSet<APOCDMDBRestoreHistory>("APOCDMDBRestoreHistories");
                }
                return _APOCDMDBRestoreHistories;
            }
        }
        private ObjectSet<APOCDMDBRestoreHistory> _APOCDMDBRestoreHistories;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<APOCDMDBackupHistory> APOCDMDBackupHistories
        {
            get
            {
                if ((_APOCDMDBackupHistories == null))
                {
                    _APOCDMDBackupHistories = base.CreateObjectSet<APOCDMDBackupHistory>("APOCDMDBackupHistories");
                }
                return _APOCDMDBackupHistories;
            }
        }
        private ObjectSet<APOCDMDBackupHistory> _APOCDMDBackupHistories;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<SysConfiguration> SysConfigurations
        {
            get
            {
                if ((_SysConfigurations == null))
                {
                    _SysConfigurations = base.CreateObjectSet<SysConfiguration>("SysConfigurations");
                }
                return _SysConfigurations;
            }
        }
        private ObjectSet<SysConfiguration> _SysConfigurations;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<DM_V_Job_History> DM_V_Job_History
        {
            get
            {
                if ((_DM_V_Job_History == null))
                {
                    _DM_V_Job_History = base.CreateObjectSet<DM_V_Job_History>("DM_V_Job_History");
                }
                return _DM_V_Job_History;
            }
        }
        private ObjectSet<DM_V_Job_History> _DM_V_Job_History;

        #endregion

        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the DM_V_Jobs EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDM_V_Jobs(DM_V_Jobs dM_V_Jobs)
        {
            // Only marks the object as Added in this context; nothing is written until SaveChanges
            // is called.
            base.AddObject("DM_V_Jobs", dM_V_Jobs);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the DM_V_Scheduled_Jobs EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDM_V_Scheduled_Jobs(DM_V_Scheduled_Jobs dM_V_Scheduled_Jobs)
        {
            base.AddObject("DM_V_Scheduled_Jobs", dM_V_Scheduled_Jobs);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the APOCDMDBRestoreHistories EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAPOCDMDBRestoreHistories(APOCDMDBRestoreHistory aPOCDMDBRestoreHistory)
        {
            base.AddObject("APOCDMDBRestoreHistories", aPOCDMDBRestoreHistory);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the APOCDMDBackupHistories EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAPOCDMDBackupHistories(APOCDMDBackupHistory aPOCDMDBackupHistory)
        {
            base.AddObject("APOCDMDBackupHistories", aPOCDMDBackupHistory);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the SysConfigurations EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSysConfigurations(SysConfiguration sysConfiguration)
        {
            base.AddObject("SysConfigurations", sysConfiguration);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the DM_V_Job_History EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDM_V_Job_History(DM_V_Job_History dM_V_Job_History)
        {
            base.AddObject("DM_V_Job_History", dM_V_Job_History);
        }

        #endregion

    }
}
