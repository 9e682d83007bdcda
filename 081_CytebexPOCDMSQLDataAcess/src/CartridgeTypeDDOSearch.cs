/*
 * Defines a lookup search over the [DM_V_CartridgeType] view under the alias dev. It returns only
 * ID and CartridgeName, adds no ordering and passes filters through unchanged.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class CartridgeTypeDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }
        protected override string GetSelectedTarget()
        {
            return "[DM_V_CartridgeType]";
        }

        /// <summary>
        /// Returns an empty ORDER BY part for every record type, so this class requests no sort.
        /// </summary>
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return string.Empty;
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }
        /// <summary>
        /// Builds "select count(dev.ID)" from the alias, so changing GetFromClauseAlias keeps the
        /// count in step. COUNT on a column skips rows where it is NULL.
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            var selectedCol = new SelectCmd[]
            {
                new SelectCmd()
                {
                    ColName = "ID",
                    ColType = ColTypeDef.BIGINT
                },
                new SelectCmd()
                {
                    ColName = "CartridgeName",
                    ColType = ColTypeDef.ST
                }
            };
            return selectedCol;
        }
    }  
}
