/*
 * Describes a search over the dm_v_LJQCRangeDDO view for the ADOOtherRecordSearch base: the view
 * is aliased dev, no order-by text is added, level-1 filters pass through untouched, the count
 * query counts dev.ID, and fifteen typed column definitions are supplied.
 */
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class LJQCRangeDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetSelectedTarget()
        {
            return "dm_v_LJQCRangeDDO";
        }

        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        /// <summary>
        /// Returns an empty string for every record type, so this search contributes no ordering
        /// text of its own.
        /// </summary>
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }

        /// <summary>
        /// Hands back the same list object it received, unchanged.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }

        protected override string GetSelectCountSelectedPart()
        {
            // With the alias dev this gives the text select count(dev.ID).
            return "select count(" + GetFromClauseAlias() + ".ID" + ")";

        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // A new list is built and copied to an array on each call; identifier columns are
            // BIGINT, means and limits DOUBLE, AnalyteOrder INT, and everything else ST.
            var cols = new List<SelectCmd>
            {
                new SelectCmd{ColName = "ID", ColType = ColTypeDef.BIGINT}
                ,new SelectCmd{ColName = "Name", ColType = ColTypeDef.ST}
                ,new SelectCmd{ColName = "AnalyteName", ColType = ColTypeDef.ST}
                ,new SelectCmd{ColName = "AnalyteOrder", ColType = ColTypeDef.INT}
                ,new SelectCmd{ColName = "QCLevel", ColType = ColTypeDef.ST}
                ,new SelectCmd{ColName = "ExpectedMean", ColType = ColTypeDef.DOUBLE}
                ,new SelectCmd{ColName = "ExpectedLimitLow", ColType = ColTypeDef.DOUBLE}
                ,new SelectCmd{ColName = "ExpectedLimitHigh", ColType = ColTypeDef.DOUBLE}
                ,new SelectCmd{ColName = "UserMean", ColType = ColTypeDef.DOUBLE}
                ,new SelectCmd{ColName = "User2SD", ColType = ColTypeDef.DOUBLE}
                ,new SelectCmd{ColName = "Unit", ColType = ColTypeDef.ST}
                ,new SelectCmd{ColName = "ControlSource", ColType = ColTypeDef.ST}
                ,new SelectCmd{ColName = "DeviceModelPKID", ColType = ColTypeDef.BIGINT}
                ,new SelectCmd{ColName = "LotNum", ColType = ColTypeDef.ST}
                ,new SelectCmd{ColName = "QCFileDefPKID", ColType = ColTypeDef.BIGINT}
            };

            return cols.ToArray();
        }
    }
}
