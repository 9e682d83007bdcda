/*
 * Configures ADOOtherRecordSearch to read the DM_V_LinearityQCRecordDDO view under alias "dev". It
 * uses no ORDER BY text and passes filters through unchanged. Its twenty typed columns cover
 * record, lot, analyte, operator, device and cartridge fields.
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
    public class LinearityQCRecordSearch : ADOOtherRecordSearch
    {
        protected override string GetSelectedTarget()
        {
            return "DM_V_LinearityQCRecordDDO";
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
        /// Counts dev.PKID, building the prefix from GetFromClauseAlias so the alias stays in step.
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".PKID)";
        }

        ///DM_V_LinearityQCRecordDDO
        ///RecordPKID,
        ///LotNum, 
        ///QCLevel, 
        ///QCFileDefPKID,
        ///TestTime, 
        ///AnalyteName, 
        ///Value,
        ///UnitLabel,
        ///OperatorName, 
        ///OperatorID, 
        ///DeviceModelName, 
        ///DeviceName,
        ///CartridgeLotNum,
        ///CartridgeTypeName, 
        ///Excluded,
        ///CartridgeLotPKID,
        ///CartridgeTypePKID,
        ///DeviceModelPKID, 
        ///DevicePKID,
        ///TestRecordPKID
        protected override SelectCmd[] GetSelectedColDef()
        {
            // Order matches the view list above. TestTime is DTOFFSET, Value DOUBLE and Excluded
            // BL, and the key columns are BIGINT. OperatorID is read as ST, not as a key.
            List<SelectCmd> resultCmd = new List<SelectCmd>()
            {
                    new SelectCmd() { ColName = "RecordPKID", ColType = ColTypeDef.BIGINT },
                    new SelectCmd() { ColName = "LotNum", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "QCLevel", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "QCFileDefPKID", ColType = ColTypeDef.BIGINT },
                    new SelectCmd() { ColName = "TestTime", ColType = ColTypeDef.DTOFFSET },
                    new SelectCmd() { ColName = "AnalyteName", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "Value", ColType = ColTypeDef.DOUBLE },
                    new SelectCmd() { ColName = "UnitLabel", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "OperatorName", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "OperatorID", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "DeviceModelName", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "DeviceName", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "CartridgeLotNum", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "CartridgeTypeName", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "Excluded", ColType = ColTypeDef.BL }, 
                    new SelectCmd() { ColName = "CartridgeLotPKID", ColType = ColTypeDef.BIGINT },
                    new SelectCmd() { ColName = "CartridgeTypePKID", ColType = ColTypeDef.BIGINT }, 
                    new SelectCmd() { ColName = "DeviceModelPKID", ColType = ColTypeDef.BIGINT },
                    new SelectCmd() { ColName = "DevicePKID", ColType = ColTypeDef.BIGINT },
                    new SelectCmd() { ColName = "TestRecordPKID", ColType = ColTypeDef.BIGINT }
            };

            return resultCmd.ToArray();
        }



    }
}
