/*
 * Counts quality-check test records per cartridge type. It reads the view that
 * TestRecordViewRouter picks for QualityCheck, applies the request's filters as the WHERE clause,
 * and groups by CartridgeTypePKID, returning count(ID) as TotalCounts.
 */
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class ReagentUsage4QCCCountSearch : ADOOtherRecordSearch
    {
        public override List<T> Search<T>(DataRequest<T> request)
        {
            string viewName = TestRecordViewRouter.Instance().GetViewName(request, "QualityCheck");

            string whereCondition = "";
            DBFilterParser dbFilterParser = new TestRecordDBFilter();
            // The filter text is qualified with GetFromClauseAlias() but the from clause
            // hard-codes dev, so both must name the same alias.
            whereCondition = dbFilterParser.Parse(request.FilterList, this.GetFromClauseAlias(), request.LoginName);

            string aSQLCommandTxt = "select CartridgeTypePKID, "
                + " count(ID) TotalCounts "
                + " from " + viewName + "  " + "dev "
                + " where "
                + whereCondition
                + " group by CartridgeTypePKID";

            return this.Search(request, aSQLCommandTxt);
        }

        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override string GetSelectCountSelectedPart()
        {
            return null;
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // Unlike the data-log count search, CartridgeTypePKID has no DataFiller here, so only
            // the numeric id is defined.
            var cols = new SelectCmd[]
            {
                 new SelectCmd{ColName = "CartridgeTypePKID", ColType = ColTypeDef.BIGINT}
                ,new SelectCmd{ColName = "TotalCounts", ColType = ColTypeDef.BIGINT}
            };

            return cols;
        }
    }
}
