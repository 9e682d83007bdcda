/*
 * Lists reagent lot numbers from the [DM_V_Reagent4Conn] view under alias dev, with no ordering,
 * filters passed through unchanged and one string column, LotNum, per row.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class ReagentLotNum4ConnDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }
        protected override string GetSelectedTarget()
        {
            return "[DM_V_Reagent4Conn]";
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
            // In SQL, a count over a column skips NULLs, so rows without a LotNum are not counted.
            return "select count(" + GetFromClauseAlias() + ".LotNum)";
        }
        protected override SelectCmd[] GetSelectedColDef()
        {
            SelectCmd[] selectCmd = new SelectCmd[]
            {new SelectCmd() 
                { ColName="LotNum",  ColType= ColTypeDef.ST}
            } ;
            return selectCmd;
        }
    }
}
