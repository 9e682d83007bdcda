/*
 * Searches the DM_V_TestRecordFlag view under the alias dev for flag rows. It selects ID,
 * TestRecordPKID, flag name and description, and the Acknowledged and Corrected flags. Ordering is
 * left empty and filters pass through.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class TestRecordFlagDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }
        protected override string GetSelectedTarget()
        {
            return "DM_V_TestRecordFlag";
        }

        /// <summary>
        /// No ORDER BY part is produced for any record type.
        /// </summary>
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return string.Empty;
        }

        /// <summary>
        /// Filter groups are returned untouched, so no level-1 rewriting applies to flag searches.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }
        /// <summary>
        /// Counts dev.TestRecordPKID, producing "select count(dev.TestRecordPKID)". NULLs in that
        /// column are not counted.
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".TestRecordPKID)";
        }

        /// <summary>
        /// Acknowledged and Corrected are ColTypeDef.BL, and no column here has a DataFiller.
        /// </summary>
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
                    ColName = "TestRecordPKID",
                    ColType = ColTypeDef.BIGINT
                },
                new SelectCmd()
                {
                    ColName = "FlagName",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "FlagDescription",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "Acknowledged",
                    ColType = ColTypeDef.BL
                },
                new SelectCmd()
                {
                    ColName = "Corrected",
                    ColType = ColTypeDef.BL
                }                 
            };
            return selectedCol;
        }
    }   
}
