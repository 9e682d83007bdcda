/*
 * Searches the DM_V_TestAnnotation view under the alias dev, selecting eleven fixed columns per
 * annotation, including the owning TestRecordPKID. It adds no ordering and forwards filters as
 * given. Unlike the cartridge and certification searches, the target name here is written without
 * brackets.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class TestAnnotationDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }
        protected override string GetSelectedTarget()
        {
            return "DM_V_TestAnnotation";
        }

        /// <summary>
        /// Returns an empty ORDER BY part for every record type, so annotation rows are not sorted
        /// by this class.
        /// </summary>
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the filter groups unchanged, so no level-1 rewriting applies to annotation
        /// searches.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }
        /// <summary>
        /// Counts dev.TestRecordPKID rather than dev.ID, giving "select count(dev.TestRecordPKID)".
        /// Rows whose TestRecordPKID is NULL are left out of that count.
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".TestRecordPKID)";
        }

        /// <summary>
        /// No column has a DataFiller. Chartable and FromDevice are ColTypeDef.BL, CreateTime is
        /// DTOFFSET, and ID and TestRecordPKID are BIGINT.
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
                    ColName = "Code",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "Value",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "Chartable",
                    ColType = ColTypeDef.BL
                },
                new SelectCmd()
                {
                    ColName = "Source",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "Type",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "FromDevice",
                    ColType = ColTypeDef.BL
                },
                new SelectCmd()
                {
                    ColName = "InputPhase",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "CommentatorName",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "CreateTime",
                    ColType = ColTypeDef.DTOFFSET
                }                                          
            };
            return selectedCol;
        }
    }   
}
