using System.Data;
using System.Data.EntityClient;
using System.Data.SqlClient;
using Cytebex.POC.DM.SQLDataEntity;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class ADOUtil
    {
        /// <summary>
        /// Opens the store connection behind the entity model; an open failure is ignored here.
        /// </summary>
        public static SqlConnection GetSQLConnection()
        {
            // The entity context is never disposed, and the caller owns the returned connection.
            DMEntities entities = new DMEntities();
            IDbConnection storeConnection = ((EntityConnection)entities.Connection).StoreConnection;
            SqlConnection sqlConnection = (SqlConnection)storeConnection;
            try
            {
                // If Open fails, the connection is returned closed and the caller's first command
                // throws instead.
                sqlConnection.Open();
            }
            catch (SqlException)
            {
            }

            return sqlConnection;
        }
    }
}
