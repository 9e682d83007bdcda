/*
 * Configures ADOOtherRecordSearch to read canned comment text from the
 * DM_V_MeterCannedComment4Conn view under alias "dev". Each row carries language, device model,
 * test type and cartridge type keys and names. The search uses no ORDER BY text, passes filters
 * through unchanged and defines twelve typed columns.
 */
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Data.Objects;

namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// Search DM_V_MeterCannedComment4Conn 
    /// </summary>
    public class MeterCannedComment4ConnDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            // The view name is wrapped in square brackets, SQL Server's quoting for identifiers,
            // unlike the unbracketed names in the other searches here.
            return "[DM_V_MeterCannedComment4Conn]";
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

        protected override string GetSelectCountSelectedPart()
        {
            // Produces "select count(dev.ID)" from the alias, so a change of alias carries into
            // the count.
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        /// <summary>
        /// DM_V_MeterCannedComment4Conn
        ///ID,
        ///Text,
        ///SortOrder,
        ///LanguagePKID,
        ///DeviceModelPKID,
        ///DeviceModelName,
        ///TestTypePKID,
        ///TestTypeName,
        ///CartridgeTypePKID,
        ///CartridgeTypeName,
        ///UpdateTime,
        ///CUDCode 
        /// </summary>
        /// <returns></returns>
        protected override SelectCmd[] GetSelectedColDef()
        {
            // Order follows the view list above. SortOrder is INT, CUDCode SMALLINT and UpdateTime
            // DTOFFSET, alongside the BIGINT keys and the ST text fields.
            SelectCmd[] resultCmd = {
                    new SelectCmd() { ColName = "ID", ColType = ColTypeDef.BIGINT },
                    new SelectCmd() { ColName = "Text", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "SortOrder", ColType = ColTypeDef.INT },
                    new SelectCmd() { ColName = "LanguagePKID", ColType = ColTypeDef.BIGINT },
                    new SelectCmd() { ColName = "DeviceModelPKID", ColType = ColTypeDef.BIGINT },
                    new SelectCmd() { ColName = "DeviceModelName", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "TestTypePKID", ColType = ColTypeDef.BIGINT },
                    new SelectCmd() { ColName = "TestTypeName", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "CartridgeTypePKID", ColType = ColTypeDef.BIGINT },
                    new SelectCmd() { ColName = "CartridgeTypeName", ColType = ColTypeDef.ST },
                    new SelectCmd() { ColName = "UpdateTime", ColType = ColTypeDef.DTOFFSET },
                    new SelectCmd() { ColName = "CUDCode", ColType = ColTypeDef.SMALLINT }
            };

            return resultCmd;

        }



    }
}
