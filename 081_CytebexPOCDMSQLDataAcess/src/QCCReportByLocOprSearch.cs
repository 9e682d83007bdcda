/*
 * Lists the distinct location and operator PKID pairs among quality-check test records that match
 * the request's filters. TestRecordViewRouter picks the view for the QualityCheck function, and
 * the finished SQL goes to the base Search.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    class QCCReportByLocOprSearch : ADOOtherRecordSearch
    {
        public override List<T> Search<T>(DataRequest<T> request)
        {
            string viewName = TestRecordViewRouter.Instance().GetViewName(request, "QualityCheck");

            string whereCondition = "";
            DBFilterParser dbFilterParser = new TestRecordDBFilter();
            // The filter is qualified with GetFromClauseAlias() while the from clause below
            // hard-codes dev, so the two must stay the same.
            whereCondition = dbFilterParser.Parse(request.FilterList, this.GetFromClauseAlias(), request.LoginName);

            string aSQLCommandTxt = "select distinct "
                + " LocationPKID "
                + ", OperatorPKID "
                + " from " + viewName + "  " + "dev "
                + " where "
                + whereCondition
                ;

            return this.Search(request, aSQLCommandTxt);
        }

        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override string GetSelectCountSelectedPart()
        {
            // No count query is defined for this search.
            return null;
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // Two columns, matching the select list in the same order.
            var cols = new SelectCmd[]
            {
                 new SelectCmd{ColName = "LocationPKID", ColType = ColTypeDef.BIGINT}
                ,new SelectCmd{ColName = "OperatorPKID", ColType = ColTypeDef.BIGINT}
            };

            return cols;
        }
    }
}
