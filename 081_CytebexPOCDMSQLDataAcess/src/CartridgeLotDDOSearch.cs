/*
 * Searches the DM_V_CartridgeLot view, aliased dev, on top of ADOOtherRecordSearch. The column
 * list below sets both the select list and the order in which _FillRecord reads each row. Each
 * ColName must also match, case-sensitively, a property on the record type being filled. Count
 * queries count dev.CartridgeLotPKID, rows come back unordered, and every filter reaches the
 * parser.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class CartridgeLotDDOSearch : ADOOtherRecordSearch
    {
        /// <summary>
        /// The same alias follows the view in the from clause, is passed to the parser for its
        /// fragments, and qualifies the counted column, so all three stay consistent.
        /// </summary>
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            // Brackets quote the view name, giving " from [DM_V_CartridgeLot] dev ".
            return "[DM_V_CartridgeLot]";
        }

        /// <summary>
        /// Empty for both record types, so neither the count nor the row query is ordered and row
        /// order is left to the server.
        /// </summary>
        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        /// <summary>
        /// Passes every filter on unchanged, replacing ADOOtherRecordSearch's null. The parser
        /// therefore sees the full list, including the Alert and AlertStatus filters that the
        /// ADOCommonSearch rule would drop.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }


        protected override string GetSelectCountSelectedPart()
        {
            // Gives "select count(dev.CartridgeLotPKID)", so rows whose key is null are not
            // counted. Search runs it in a clone of the row query with the same where clause to
            // fill QueryCount before reading rows.
            return "select count(" + GetFromClauseAlias() + ".CartridgeLotPKID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // Each ColType chooses the reader conversion. INT columns use GetInt32 and must be SQL
            // int. DTOFFSET columns are parsed from their text with DateTimeOffset.Parse. The two
            // BL columns become false when null, and ST columns become "" when null. BIGINT
            // columns are assigned as long because no entry sets a DataFiller.
            SelectCmd[] selectionCmds =
                {
                    new SelectCmd
                    {
                                            // The key column comes first, read at ordinal 0, and
                                            // is also the column the count query counts.
                                            ColName = "CartridgeLotPKID",
                                            ColType = ColTypeDef.BIGINT,
                                        },
                                        new SelectCmd
                                        {
                                            ColName = "LotNum",
                                            ColType = ColTypeDef.ST,
                                        },
                                        new SelectCmd
                                        {
                                            ColName = "PurchaseVolume",
                                            ColType = ColTypeDef.INT,
                                        },
                                        new SelectCmd
                                        {
                                            ColName = "ScannedTestCount",
                                            ColType = ColTypeDef.INT,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "UnscannedTestCount",
                                            ColType = ColTypeDef.INT,
                                        },
                                        new SelectCmd
                                        {
                                            ColName = "Enabled",
                                            ColType = ColTypeDef.BL,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "ManufactureLocation",
                                            ColType = ColTypeDef.ST,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "RCMStatus",
                                            ColType = ColTypeDef.ST,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "RCMTrackingStatusPKID",
                                            ColType = ColTypeDef.BIGINT,
                                        },
                                        new SelectCmd
                                        {
                                            ColName = "ExpirationDate",
                                            ColType = ColTypeDef.DTOFFSET,
                                        },
                                        new SelectCmd
                                        {
                                            ColName = "UDExpirationDate",
                                            ColType = ColTypeDef.DTOFFSET,
                                        },
                                        new SelectCmd
                                        {
                                            ColName = "InitialPassDate",
                                            ColType = ColTypeDef.DTOFFSET,
                                        },
                                        new SelectCmd
                                        {
                                            ColName = "InServiceDate",
                                            ColType = ColTypeDef.DTOFFSET,
                                        },
                                        new SelectCmd
                                        {
                                            ColName = "LastQCPassDate",
                                            ColType = ColTypeDef.DTOFFSET,
                                        },
                                        new SelectCmd
                                        {
                                            ColName = "NextQCDueDate",
                                            ColType = ColTypeDef.DTOFFSET,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "ReceivingDate",
                                            ColType = ColTypeDef.DTOFFSET,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "RecerverName",
                                            ColType = ColTypeDef.ST,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "ReceivingLocation",
                                            ColType = ColTypeDef.ST,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "ReceivingTemperatureStrip",
                                            ColType = ColTypeDef.ST,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "CartridgeTypePKID",
                                            ColType = ColTypeDef.BIGINT,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "CartridgeTypeName",
                                            ColType = ColTypeDef.ST,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "LocalizeName",
                                            ColType = ColTypeDef.BL,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "DeviceModelPKID",
                                            ColType = ColTypeDef.BIGINT,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "WarningLevel",
                                            ColType = ColTypeDef.INT,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "TypeCreateTime",
                                            ColType = ColTypeDef.DTOFFSET,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "LotCreateTime",
                                            ColType = ColTypeDef.DTOFFSET,
                                        },
                                        new SelectCmd 
                                        {
                                            ColName = "FacilityPKID",
                                            ColType = ColTypeDef.BIGINT,
                                        },
                };
            // A new array is built on every call, so each search works from its own copy of the
            // definitions.
            return selectionCmds;
        }
    }
}
