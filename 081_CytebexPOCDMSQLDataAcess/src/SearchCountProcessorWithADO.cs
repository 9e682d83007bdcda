/*
 * Counts the rows of a database table or view that match a request's filters, using plain ADO.NET
 * over the store connection behind an Entity Framework context. GetRowCount composes the SQL from
 * DBFilterParser output and then runs it through _GetTotalRowCount.
 */
namespace Cytebex.POC.DM.SQLDataAcess
{
    using Cytebex.POC.DM.SQLDataEntity;
    using Cytebex.POC.Framework;
    using System;
    using System.Linq;
    using System.Data.SqlClient;
    using System.Data;
    using System.Data.EntityClient;

    public class SearchCountProcessorWithADO
    {
        public static int GetRowCount<T>(DataRequest<T> request, string DBTableName, DMEntities context) where T : BaseDO, new()
        {
            int totalCount = -1;


            string cmdText = _ComposeDBTotalCountCmd(request, DBTableName);

            totalCount = _GetTotalRowCount(context, cmdText);

            return totalCount;

        }

        protected static string _ComposeDBTotalCountCmd<T>(DataRequest<T> request, string DBTableName) where T : BaseDO, new()
        {
            string cmdTxt = "";
            cmdTxt = "select count(*) from " + DBTableName;
            // The table name doubles as the alias passed to the parser, so the conditions are
            // qualified with it.
            string dbFilterConditions = ParseDBDimCondition(request, DBTableName);

            // The where keyword is added only when the parsed conditions are not blank; for
            // dm_v_PatientDDO with no filters the text stays select count(*) from dm_v_PatientDDO.
            if (!string.IsNullOrEmpty(dbFilterConditions.Trim()))
            {
                cmdTxt += " where " + dbFilterConditions;
            }

            return cmdTxt;

        }

        protected static int _GetTotalRowCount(DMEntities context, string cmdText)
        {
            int totalCount = 0;

            // Unwraps the Entity Framework connection to its underlying SqlConnection; the store
            // connection must be closed here, because opening an already open SqlConnection
            // throws.
            IDbConnection conn0 = ((EntityConnection)(context.Connection)).StoreConnection;
            SqlConnection conn = (SqlConnection)conn0;
            conn.Open();


            // 构造SqlCommand对象
            SqlCommand comm = new SqlCommand();
            // 指定与SQL命令相关的连接SqlConnection对象
            comm.Connection = conn;
            // 指定将要执行的SQL命令
            comm.CommandText = cmdText;


            try
            {
                // 执行SQL命令，获取SqlDataReader类对象
                SqlDataReader reader = comm.ExecuteReader();


                // 在数据可读的情况下，从SqlDataReader中读取出所有列的值。
                // 当用户请求了数据集中的一行时，SqlDataReader每次仅将一行载入内存。
                while (reader.Read())
                {
                    // Reads the first column as a 32-bit integer; a count query returns one row,
                    // and with no rows the result stays 0.
                    totalCount = reader.GetInt32(0);
                }
            }
            catch (SqlException ex)
            {
                // 如果执行失败，关闭SqlConnection对象。
                conn.Close();
                throw ex;
            }

            conn.Close();

            return totalCount;

        }

        protected static string ParseDBDimCondition<T>(DataRequest<T> request, string selectedAlias) where T : BaseDO, new()
        {
            string whereConditions = "";
            FilterParser dbFilterParser = new DBFilterParser();
            whereConditions = dbFilterParser.Parse<T>(request, selectedAlias);

            return whereConditions;
        }

    }
}
