/*
 * Queries the same DM_V_DeviceOperator view as DeviceOperatorDDOSearch but returns only the
 * OperatorID column, with alias dev, no ordering and filters passed on unchanged.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.SQLDataAccess;
namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DeviceOperatorIDDDOSearch : ADOOtherRecordSearch
    {

        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "[DM_V_DeviceOperator]";
        }

        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;

        }


        protected override string GetSelectCountSelectedPart()
        {
            // Counts dev.OperatorID, the only selected column; SQL count over a column skips rows
            // where it is NULL, so the result can be lower than the row count.
            return "select count(" + GetFromClauseAlias() + ".OperatorID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            SelectCmd[] selectedCol = {
                new SelectCmd() {ColName="OperatorID", ColType=ColTypeDef.ST }

            };
            return selectedCol;
        }

       

    }
}
