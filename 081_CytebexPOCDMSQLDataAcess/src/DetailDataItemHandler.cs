/*
 * Pairs a detail function name with the static reader delegate that loads that detail kind. Only
 * the view-name overload of Handle does work, passing the record, view and connection straight to
 * the delegate; the other two overloads do nothing.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

using CRecords = Cytebex.POC.DM.Framework.CommonTestRecordDDO;
using RegFlagDDO = Cytebex.POC.DM.Framework.TestRecordFlagDDO;

using TestItemDDO = Cytebex.POC.DM.Framework.TestItemDDO;
using TestAnnotationDDO = Cytebex.POC.DM.Framework.TestAnnotationDDO;


namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DetailDataItemHandler : IDetailDataHandler
    {
        public string FuncName { get; set; }
        public string ViewName { get; set; }

        internal DetailDataReadController.ReadDataItem DataReader { get; set; }

        public void Handle(CRecords ddo, string schemaName, List<Cytebex.POC.Framework.DetailFunctionType> funcNames, SqlConnection conn)
        {
        }

        public void Handle(CRecords ddo, SqlConnection conn)
        {
        }
        public void Handle(CRecords ddo, string viewName, SqlConnection conn)
        {
            DataReader(ddo, viewName, conn);
        }
    }
}
