/*
 * Searches the DM_V_ControlLot view, aliased dev. Row queries select twelve columns in the listed
 * order, and count queries count dev.ID. Every filter is passed to DeviceFilterParser and no
 * ordering is applied.
 */
using System.Collections.Generic;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class ControlLotDDOSearch : ADOOtherRecordSearch
    {
        #region overriding base class methods

        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            // Bracketed, giving " from [DM_V_ControlLot] dev ".
            return "[DM_V_ControlLot]";
        }

        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            // Empty for both record types, so results are unordered.
            return "";
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            // Returns the filters unchanged, so Alert and AlertStatus filters also reach the
            // parser.
            return filters;
        }


        protected override string GetSelectCountSelectedPart()
        {
            // Gives "select count(dev.ID)", which skips rows with a null ID.
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // ExpirationDate and InServiceDate are DTOFFSET, parsed from text with
            // DateTimeOffset.Parse. The PKID columns and ID are BIGINT and are assigned as long.
            // The remaining ST columns become "" when null. The order here must match the property
            // mapping, since _FillRecord reads by position.
            SelectCmd[] selectionCmds =
                {
                        new SelectCmd 
                        {
                            ColName = "ID",
                            ColType = ColTypeDef.BIGINT,
                        },
                        new SelectCmd 
                        {
                            ColName = "LotNum",
                            ColType = ColTypeDef.ST,
                        },
                        new SelectCmd 
                        {
                            ColName = "QCLevel",
                            ColType = ColTypeDef.ST,
                        },
                        new SelectCmd 
                        {
                            ColName = "ExpirationDate",
                            ColType = ColTypeDef.DTOFFSET,
                        },
                        new SelectCmd 
                        {
                            ColName = "Manufacturer",
                            ColType = ColTypeDef.ST,
                        },
                        new SelectCmd 
                        {
                            ColName = "InServiceDate",
                            ColType = ColTypeDef.DTOFFSET,
                        },
                        new SelectCmd 
                        {
                            ColName = "DeviceModelPKID",
                            ColType = ColTypeDef.BIGINT,
                        },
                        new SelectCmd 
                        {
                            ColName = "DeviceModelDescription",
                            ColType = ColTypeDef.ST,
                        },
                        new SelectCmd 
                        {
                            ColName = "TestTypePKID",
                            ColType = ColTypeDef.BIGINT,
                        },
                        new SelectCmd
                        {
                            ColName = "TestTypeDescription",
                            ColType = ColTypeDef.ST,
                        },
                        new SelectCmd
                        {
                            ColName = "ControlTypePKID",
                            ColType = ColTypeDef.BIGINT,
                        },
                        new SelectCmd
                        {
                            ColName = "ControlTypeName",
                            ColType = ColTypeDef.ST,
                        },
                };
            // A new array on each call.
            return selectionCmds;
        }
        #endregion overriding base class methods

    }
}
