/*
 * Answers a search with one record that names the edition of the connected SQL Server instance.
 * The query-building hooks return empty strings or null, because Search does not use them and runs
 * its own query directly.
 */
using System.Collections.Generic;
using Cytebex.POC.Common.SQLDataAccess;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class SQLServerInfoDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "";
        }

        protected override string GetSelectedTarget()
        {
            return "";
        }

        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return null;
        }

        public override List<T> Search <T> (DataRequest<T> request)
        {
            var sQLServerEditionList = new List<T>();
            
            string commandstring = "SELECT  SERVERPROPERTY ('edition')";
            // Only the first space-delimited word of the edition text is kept. For example,
            // "Enterprise Edition (64-bit)" becomes "Enterprise".
            string result = DirectDBQuery.QueryString(commandstring).Split(' ')[0];
            // The dynamic cast lets a SQLServerInfoDO go into a List<T>. It fails at run time when
            // T cannot hold that type.
            sQLServerEditionList.Add((dynamic)new SQLServerInfoDO {SQLServerEdition = result});

            return sQLServerEditionList;
        }

        protected override string GetSelectCountSelectedPart()
        {
            return "";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            return null;
        }
    }

}
