/*
 * Returns the SQL Server connection under a new EntityContext by casting its entity connection's
 * store connection to SqlConnection, which throws InvalidCastException if the store provider is
 * not SqlClient.
 */
using System.Data.SqlClient;
using Cytebex.POC.Common.SQLDataEntity;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class ConnMgr
    {

        public SqlConnection GetConnection ( )
        {
            EntityContext _entityContext = new EntityContext ( ) ;
            System.Data.Common.DbConnection _dbConnection =
                ( ( System.Data.EntityClient.EntityConnection ) _entityContext.Connection ).StoreConnection ;

            SqlConnection _sqlConnection = ( SqlConnection ) _dbConnection ;
            return _sqlConnection ;
        }

    }
}
