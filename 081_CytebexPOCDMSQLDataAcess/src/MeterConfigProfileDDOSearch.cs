/*
 * Searches the [DM_VCon_MeterConfigProfile] view by overriding the hooks of ADOOtherRecordSearch:
 * the view name, the alias dev, the count expression, filters passed through unchanged, an empty
 * ordering and a list of typed columns. Each row joins config profile, category header, attribute
 * name/value and device model fields. IDs are typed BIGINT, names and values ST, and update times
 * DTOFFSET.
 */
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class MeterConfigProfileDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "[DM_VCon_MeterConfigProfile]";
        }


        /// <summary>
        /// Returns an empty string for every record type, so this class supplies no ordering of its
        /// own.
        /// </summary>
        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }

        /// <summary>
        /// Builds the count select from the alias, giving "select count(dev.ID)". COUNT on a column
        /// skips rows where ID is NULL, and the alias here must match the one returned above.
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            SelectCmd[] arrSelectCmd =
            {
                new SelectCmd() { ColName = "ID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "ConfigProfilePKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "ConfigProfileName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "ConfigProfileUpdateTime", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "CategoryHeaderName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "CategoryHeaderUpdateTime", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "ConfigAttributeName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "ConfigAttributeValue", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "DeviceModelPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "DeviceModelName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "DevicePKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "DeviceProfileUpdateTime", ColType = ColTypeDef.DTOFFSET}
            };
            return arrSelectCmd;
        }
    }
}
