/*
 * Searches the DM_VCon_DeviceAndProfileMap view, aliased dev. Row queries select the eight columns
 * listed, and count queries count dev.ID. Every filter reaches DeviceFilterParser unchanged and no
 * ordering is applied.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DeviceAndProfileMapDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            // Unbracketed, giving " from DM_VCon_DeviceAndProfileMap dev ".
            return "DM_VCon_DeviceAndProfileMap";
        }

        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            // Passes all filters through, so none are dropped by the base Alert rule.
            return filters;
        }


        protected override string GetSelectCountSelectedPart()
        {
            // Gives "select count(dev.ID)".
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }
        protected override SelectCmd[] GetSelectedColDef()
        {
            // Property lookup is case-sensitive, so "Devicepkid" must match a property spelled the
            // same way. MeterCOMID is INT and read with GetInt32. ProfileUpdateTime is DTOFFSET
            // and parsed from text. The other keys are BIGINT and assigned as long.
            SelectCmd[] selectionCmds =
                {
                        new SelectCmd 
                        {
                            ColName = "ID",
                            ColType = ColTypeDef.BIGINT,
                        },
                        new SelectCmd 
                        {
                            ColName = "FacilityPKID",
                            ColType = ColTypeDef.BIGINT,
                        },
                        new SelectCmd 
                        {
                            ColName = "ConfigProfilePKID",
                            ColType = ColTypeDef.BIGINT,
                        },
                        new SelectCmd 
                        {
                            ColName = "DeviceModelPKID",
                            ColType = ColTypeDef.BIGINT,
                        },
                        new SelectCmd 
                        {
                            ColName = "Devicepkid",
                            ColType = ColTypeDef.BIGINT,
                        },
                        new SelectCmd 
                        {
                            ColName = "SerialID",
                            ColType = ColTypeDef.ST,
                        },
                        new SelectCmd
                        {
                            ColName = "ProfileUpdateTime",
                            ColType = ColTypeDef.DTOFFSET,
                        },
                        new SelectCmd
                        {
                            ColName = "MeterCOMID",
                            ColType = ColTypeDef.INT,
                        },
                };
            return selectionCmds;
        }
    }
}
