/*
 * Supplies the ADOOtherRecordSearch hooks for reading the DM_V_LOINCCodeByDeviceModelName view. It
 * gives the source name with alias "dev", no ORDER BY text, filters passed through unchanged, a
 * DBFilterParser, the count clause and five typed columns.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Data.Objects;
using System.Diagnostics.Contracts;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class LOINCodeSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "DM_V_LOINCCodeByDeviceModelName";
        }

        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }

        /// <summary>
        /// Unlike the other searches here, this one picks its own filter parser, returning a new
        /// DBFilterParser on each call.
        /// </summary>
        protected override FilterParser GetFilterParser()
        {
            return new DBFilterParser();
        }

        /// <summary>
        /// The counted column is not prefixed with the alias, unlike the other searches here, which
        /// build "dev." into the count.
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(ID) ";
        }

        /// <summary>
        /// Column order and types follow the view's column list below: the model key is BIGINT and
        /// the other four are ST.
        /// </summary>
        protected override SelectCmd[] GetSelectedColDef()
        {
            ///DM_V_LOINCCodeByDeviceModelName
            /// {
            ///     ModelPKID
            ///     , AnalyteName
            ///     , SpecimenTypeCode
            ///     , Code 
            ///     , ModelName
            /// }
            SelectCmd[] resultCmd =  {
                    new SelectCmd() { ColName = "ModelPKID", ColType = ColTypeDef.BIGINT },
                    new SelectCmd() { ColName = "AnalyteName", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "SpecimenTypeCode", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "Code", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "ModelName", ColType = ColTypeDef.ST }
            };

            return resultCmd;
        }

    }
}
