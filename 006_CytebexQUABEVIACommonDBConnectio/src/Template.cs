/*
 * Turns the parsed profile into the connection strings that the rest of the program asks for by
 * name. LoadConnString reloads the profile into the public config field on every call and then
 * dispatches to a builder. Each private builder reads that field, so they only work after
 * LoadConnString has set it. The three Entity Framework strings start from the same plain SQL
 * Server string, add persist-security, pooling and multiple-result-set options, and wrap it with
 * provider and model metadata.
 */
using System.Data.SqlClient;
using System.Data.EntityClient;

namespace Cytebex.POC.Common.DBConnectionProfileMgr
{
    public class Template
    {
        public ConfigDO config;

        /// <summary>
        /// For example, with Source srv, InitialCatalog db, UserID u and Password p,
        /// ApplicationServices returns "Data Source=srv;Initial Catalog=db;User ID=u;Password=p";
        /// UserName and Password return the raw values, and unknown names an empty string.
        /// </summary>
        public string LoadConnString(string ProfileName)
        {
            ConfigPrfParser ConfigParser = new ConfigPrfParser();
            config = ConfigParser.LoadDBConfiguration();

            switch (ProfileName)
            {
                case Constants.ApplicationServices:
                    return SqlBuilder().ToString();
                case Constants.EntityContext:
                    return EntityBuilder().ToString();
                case Constants.IVISDM_BCKUP_RESTORE_MGREntities:
                    return BackupRestoreEntityBuilder().ToString();
                case Constants.DMEntities:
                    return DMEntitiesBuilder().ToString();
                case Constants.UserName:
                    return config.UserID;
                case Constants.Password:
                    return config.Password;
                default:
                    return string.Empty;
            }
        }

        private SqlConnectionStringBuilder SqlBuilder()
        {
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
            // Keyword indexers, not typed properties, set each value; the builder escapes values
            // where needed when producing ConnectionString.
            sqlBuilder[Constants.Data_Source] = config.Source;
            sqlBuilder[Constants.initial_catalog] = config.InitialCatalog;
            sqlBuilder[Constants.User_ID] = config.UserID;
            sqlBuilder[Constants.Password] = config.Password;

            return sqlBuilder;
        }

        private EntityConnectionStringBuilder EntityBuilder()
        {
            SqlConnectionStringBuilder sqlBuilder = SqlBuilder();
            sqlBuilder[Constants.persist_security_info] = config.PersistSecurityInfo;
            // Pool size and MARS are fixed here, not read from the profile.
            sqlBuilder[Constants.Max_Pool_Size] = "1000";
            sqlBuilder[Constants.multipleactiveresultsets] = "True";

            EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder();
            entityBuilder.Provider = @"System.Data.SqlClient";
            entityBuilder.ProviderConnectionString = sqlBuilder.ConnectionString;
            entityBuilder.Metadata = @"res://*/EntityContext.csdl|res://*/EntityContext.ssdl|res://*/EntityContext.msl";

            return entityBuilder;
        }
        private EntityConnectionStringBuilder BackupRestoreEntityBuilder()
        {
            SqlConnectionStringBuilder sqlBuilder = SqlBuilder();
            // Unlike the other builders, this replaces the profile's catalog with the fixed
            // IVISDM_BCKUP_RESTORE_MGR database.
            sqlBuilder[Constants.initial_catalog] = Constants.IVISDM_BCKUP_RESTORE_MGR;
            sqlBuilder[Constants.persist_security_info] = config.PersistSecurityInfo;
            sqlBuilder[Constants.Max_Pool_Size] = "1000";
            sqlBuilder[Constants.multipleactiveresultsets] = "True";
            sqlBuilder[Constants.App] = @"EntityFramework";

            EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder();
            entityBuilder.Provider = @"System.Data.SqlClient";
            entityBuilder.ProviderConnectionString = sqlBuilder.ConnectionString;
            entityBuilder.Metadata = @"res://*/IVISDM_BCKUP_RESTORE_MGR.csdl|res://*/IVISDM_BCKUP_RESTORE_MGR.ssdl|res://*/IVISDM_BCKUP_RESTORE_MGR.msl";

            return entityBuilder;
        }

        /// <summary>
        /// Same as BackupRestoreEntityBuilder, except that it keeps the profile's catalog and
        /// points at the DMModel metadata.
        /// </summary>
        private EntityConnectionStringBuilder DMEntitiesBuilder()
        {
            SqlConnectionStringBuilder sqlBuilder = SqlBuilder();
            sqlBuilder[Constants.persist_security_info] = config.PersistSecurityInfo;
            sqlBuilder[Constants.Max_Pool_Size] = "1000";
            sqlBuilder[Constants.multipleactiveresultsets] = "True";
            sqlBuilder[Constants.App] = @"EntityFramework";

            EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder();
            entityBuilder.Provider = @"System.Data.SqlClient";
            entityBuilder.ProviderConnectionString = sqlBuilder.ConnectionString;
            entityBuilder.Metadata = @"res://*/DMModel.csdl|res://*/DMModel.ssdl|res://*/DMModel.msl";

            return entityBuilder;
        }

    }
}
