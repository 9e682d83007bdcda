/*
 * Configures ADOOtherRecordSearch to read the DM_V_LinearityQCRangeDDO view under alias "dev". It
 * uses no ORDER BY text, passes filters through unchanged and defines twelve typed columns.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Data.Objects;
using System.Diagnostics.Contracts;
using System.Linq;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class LinearityQCRangeDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetSelectedTarget()
        {
            return "DM_V_LinearityQCRangeDDO";
        }

        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        /// <summary>
        /// An empty string gives no ordering text for any record type.
        /// </summary>
        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        /// <summary>
        /// Filters are returned as given, with no level-1 reduction.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }

        /// <summary>
        /// Built from GetFromClauseAlias, so the count reads "select count(dev.ID)" and follows any
        /// change of alias.
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        ///DM_V_LinearityQCRangeDDO
        ///ID
        ///Name,
        ///AnalyteName,
        ///QCLevel, 
        ///ExpectedMean, 
        ///ExpectedLimitLow, 
        ///ExpectedLimitHigh, 
        ///Unit, 
        ///ControlSource, 
        ///DeviceModelPKID, 
        ///LotNum,  
        ///QCFileDefPKID 
        /// 
        protected override SelectCmd[] GetSelectedColDef()
        {
            // Same order as the view's column list above. The expected mean and both limits are
            // DOUBLE, the keys BIGINT and the other fields ST. The list is turned into an array to
            // match the return type.
            List<SelectCmd> resultCmd = new List<SelectCmd>()
            {
                    new SelectCmd() { ColName = "ID", ColType = ColTypeDef.BIGINT },
                    new SelectCmd() { ColName = "Name", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "AnalyteName", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "QCLevel", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "ExpectedMean", ColType = ColTypeDef.DOUBLE },
                    new SelectCmd() { ColName = "ExpectedLimitLow", ColType = ColTypeDef.DOUBLE },
                    new SelectCmd() { ColName = "ExpectedLimitHigh", ColType = ColTypeDef.DOUBLE },
                    new SelectCmd() { ColName = "Unit", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "ControlSource", ColType = ColTypeDef.ST }, 
                    new SelectCmd() { ColName = "DeviceModelPKID", ColType = ColTypeDef.BIGINT },
                    new SelectCmd() { ColName = "LotNum", ColType = ColTypeDef.ST }, 
                    new SelectCmd() { ColName = "QCFileDefPKID", ColType = ColTypeDef.BIGINT }
            };

            return resultCmd.ToArray();
        }



    }
}
