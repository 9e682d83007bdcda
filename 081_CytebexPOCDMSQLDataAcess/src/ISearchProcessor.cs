/*
 * Contract for counting and fetching records for a request against a named table; fetching also
 * takes a from clause and a default sort column.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Data.SqlClient;

namespace Cytebex.POC.DM.SQLDataAcess
{
     public interface ISearchProcessor
    {
         int SearchCount<T>(DataRequest<T> request,String dbTableName) where T : BaseDO, new();
         List<T> Search<T>(DataRequest<T> request, String fromClause, string defaultOrderByCol,String dbTableName) where T : BaseDO, new();
     }
}
