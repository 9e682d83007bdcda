/*
 * Searches the [DM_V_Reagent4Conn] view with the shared overrides: alias dev, filters as given, no
 * ordering, and sixteen typed columns keyed by CartridgeLotPKID rather than ID. Each row gives a
 * cartridge lot with its type, device model, ExpirationDate, UDExpirationDate, ManufactureDate,
 * NextQCDueDate, RCMStatus, four limit values, UpdateTime and CUDCode.
 */
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class Reagent4ConnDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "[DM_V_Reagent4Conn]";
        }


        /// <summary>
        /// Returns no ordering text, whatever the record type.
        /// </summary>
        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }

        protected override string GetSelectCountSelectedPart()
        {
            // Yields "select count(dev.CartridgeLotPKID)", counting on the key that heads the
            // column list, so rows with a NULL CartridgeLotPKID are not counted.
            return "select count(" + GetFromClauseAlias() + ".CartridgeLotPKID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // The four limit columns are typed ST, as text rather than numbers, and CUDCode is
            // INT. Every date column is DTOFFSET.
            SelectCmd[] arrSelectCmd =
            {
                new SelectCmd() { ColName = "CartridgeLotPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "LotNum", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "CartridgeTypePKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "CartridgeTypeName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "DeviceModelPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "ExpirationDate", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "UDExpirationDate", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "ManufactureDate", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "NextQCDueDate", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "RCMStatus", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "LowStartLimit", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "LowEndLimit", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "HighStartLimit", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "HighEndLimit", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "UpdateTime", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "CUDCode", ColType = ColTypeDef.INT}
            };
            return arrSelectCmd;
        }
    }
}
