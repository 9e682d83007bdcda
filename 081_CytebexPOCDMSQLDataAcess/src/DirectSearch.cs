/*
 * Counts records by running a stored SQL text chosen by name rather than built from filters.
 * SearchCount takes the skeleton name and a '~'-separated value string from the request's filter
 * groups, looks the text up, fills its {n} placeholders with the values and runs it as an integer
 * query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.SQLDataAccess;
namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DirectSearch : ADOOtherRecordSearch
    {

        protected override string GetSelectCountSelectedPart()
        {
            return "";
        }

       
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }
        
      
        public override int SearchCount<T>(DataRequest<T> request)
        {
            string sql = "";
            string queryParams = "";
            // Only the first item of each cluster is read; other group names are ignored, and a
            // repeated name keeps its last value.
            foreach (List<BaseDO> filterClusters in request.FilterList)
            {
                FilterDO filterGroup = filterClusters.First() as FilterDO;

                switch (filterGroup.Name)
                {
                    case "QuerySkeleton":

                        sql = filterGroup.ItemValues;
                        break;
                    case "QueryParamList":

                        queryParams = filterGroup.ItemValues;
                        break;

                }
            }

            // For example, "A~B" fills {0} and {1}; a request with no QueryParamList group still
            // yields one empty value.
            var paramsInfo = queryParams.Split(new char[] { '~' });
            var sqlCmd = string.Format(_FindQueryContentByName(sql),paramsInfo);
            // each value is also given as the parameter @p<position>: a skeleton takes values through these, and only names (a column) through {n}
            return DirectDBQuery.QueryIntNum(sqlCmd, paramsInfo.Select((value, i) => new SqlParameter("@p" + i, value)).ToArray());
        }
      
        static string _FindQueryContentByName(string name)
        {
            // The dictionary indexer throws KeyNotFoundException for a name that has no stored
            // query.
            return StaticSQLDef.DirectSearchQuerySkeleton2QueryCmd[name];
        }

     

        public override List<T> Search<T>(DataRequest<T> request)
        {
            return null;
        }

    }
}
