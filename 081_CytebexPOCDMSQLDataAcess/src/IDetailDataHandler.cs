/*
 * Contract for loading a test record's detail data over a supplied connection, either by view name
 * or by schema plus detail functions.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using System.Data.SqlClient;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    interface IDetailDataHandler
    {
        void Handle(CommonTestRecordDDO ddo, String viewName, SqlConnection conn);

        void Handle(CommonTestRecordDDO ddo, String schemaName, List<DetailFunctionType> funcNames, SqlConnection conn);
    }

 
}
