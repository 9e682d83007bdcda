/*
 * Configures an ADOOtherRecordSearch over the fixed DM_V_CartridgeStatus view, aliased dev, with
 * level-1 filters passed through unchanged. The target never varies because no view routing is
 * done. The count query counts dev.ID, and the column list maps thirteen view columns to their
 * type tags.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class CartridgeLotStatusDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            // The brackets quote the view name as a T-SQL identifier.
            return "[DM_V_CartridgeStatus]";
        }

        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            // No order clause is returned for any record type, so this class does not fix the row
            // order.
            return "";
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }

        protected override string GetSelectCountSelectedPart()
        {
            // Uses GetFromClauseAlias, so a change of alias carries through, giving select
            // count(dev.ID) now.
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // Each ColName has to match a column of DM_V_CartridgeStatus. The three dates are
            // DTOFFSET, DisplayOrder is INT and the keys are BIGINT.
            SelectCmd[] sCmds = new SelectCmd[] {
                new SelectCmd { ColName = "ID", ColType = ColTypeDef.BIGINT },
                new SelectCmd { ColName = "CartridgeLotPKID", ColType = ColTypeDef.BIGINT },
                new SelectCmd { ColName = "CartridgeTypePKID", ColType = ColTypeDef.BIGINT },
                new SelectCmd { ColName = "CatridgeName", ColType = ColTypeDef.ST },
                new SelectCmd { ColName = "DeviceModelName", ColType = ColTypeDef.ST },
                new SelectCmd { ColName = "DeviceModelPKID", ColType = ColTypeDef.BIGINT },
                new SelectCmd { ColName = "Description", ColType = ColTypeDef.ST },
                new SelectCmd { ColName = "LotNum", ColType = ColTypeDef.ST },
                new SelectCmd { ColName = "InitialPassDate", ColType = ColTypeDef.DTOFFSET },
                new SelectCmd { ColName = "ExpirationDate", ColType = ColTypeDef.DTOFFSET },
                new SelectCmd { ColName = "NextQCDueDate", ColType = ColTypeDef.DTOFFSET },
                new SelectCmd { ColName = "Status", ColType = ColTypeDef.ST },
                new SelectCmd { ColName = "DisplayOrder", ColType = ColTypeDef.INT }
            };

            return sCmds;
        }
    }
}
