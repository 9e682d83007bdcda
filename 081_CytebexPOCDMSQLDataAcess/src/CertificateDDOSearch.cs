/*
 * Searches the DM_V_certificate view, aliased dev, with every filter passed to the parser and no
 * ordering; count queries count dev.ID. The column list sets both the select order and the
 * ordinals _FillRecord reads, and each name must match a property on the record type.
 * CertificateExportDDOSearch reuses all of this against the DM_V_CertificateExport view, so that
 * view must expose the same columns.
 */
using System.Collections.Generic;

using System.Data.SqlClient;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class CertificateDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            // Alias used after the view name, passed to the parser and used in the count
            // expression.
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            // Bracketed view name, giving " from [DM_V_certificate] dev ".
            return "[DM_V_certificate]";
        }

        /// <summary>
        /// No ordering for either record type; row order is left to the server.
        /// </summary>
        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        /// <summary>
        /// Keeps every filter, including Alert and AlertStatus ones, instead of the base rules.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }


        protected override string GetSelectCountSelectedPart()
        {
            // Gives "select count(dev.ID)"; rows with a null ID are not counted.
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // IsManager and Active are ST, so they arrive as strings ("" when null), while Lockout
            // and OperatorLockout are BL and become false when null. The three date columns are
            // DTOFFSET values parsed from text. The Formated columns are plain strings taken as
            // stored.
            SelectCmd[] selectionCmds =
                {
                                new SelectCmd 
                                {
                                    // ID is read at ordinal 0 and assigned as long.
                                    ColName = "ID",
                                    ColType = ColTypeDef.BIGINT,
                                },
                                new SelectCmd
                                {
                                    ColName = "FirstName",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd
                                {
                                    ColName = "LastName",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd
                                {
                                    ColName = "MiddleName",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd 
                                {
                                    ColName = "OperatorID",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd 
                                {
                                    ColName = "MgrOperatorID",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd 
                                {
                                    ColName = "Email",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd 
                                {
                                    ColName = "IsManager",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd 
                                {
                                    ColName = "WorkPhone",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd 
                                {
                                    ColName = "DeviceModelName",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd 
                                {
                                    ColName = "DeviceModelPKID",
                                    ColType = ColTypeDef.BIGINT,
                                },
                                new SelectCmd 
                                {
                                    ColName = "Status",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd 
                                {
                                    ColName = "OriginalCertDate",
                                    ColType = ColTypeDef.DTOFFSET,
                                },
                                new SelectCmd 
                                {
                                    ColName = "StartDate",
                                    ColType = ColTypeDef.DTOFFSET,
                                },
                                new SelectCmd 
                                {
                                    ColName = "ExpirationDate",
                                    ColType = ColTypeDef.DTOFFSET,
                                },
                                new SelectCmd 
                                {
                                    ColName = "RoleName",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd 
                                {
                                    ColName = "RoleDescription",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd 
                                {
                                    ColName = "Lockout",
                                    ColType = ColTypeDef.BL,
                                },
                                new SelectCmd 
                                {
                                    ColName = "LocationPKID",
                                    ColType = ColTypeDef.BIGINT,
                                },
                                new SelectCmd 
                                {
                                    ColName = "HomeLocation",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd
                                {
                                    ColName = "OperatorPKID",
                                    ColType = ColTypeDef.BIGINT,
                                },
                                new SelectCmd 
                                {
                                    ColName = "RolePKID",
                                    ColType = ColTypeDef.BIGINT,
                                },
                                new SelectCmd 
                                {
                                    ColName = "OperatorLockout",
                                    ColType = ColTypeDef.BL,
                                },
                                
                                new SelectCmd 
                                {
                                    ColName = "InitialCertDateFormated",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd 
                                {
                                    ColName = "StartDateFormated",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd 
                                {
                                    ColName = "ExpirationDateFormated",
                                    ColType = ColTypeDef.ST,
                                },
                                new SelectCmd 
                                {
                                    ColName = "Active",
                                    ColType = ColTypeDef.ST,
                                },
                };
            // Built fresh on each call.
            return selectionCmds;
        }
    }

    /// <summary>
    /// Inherits alias, columns, count expression, ordering and filter handling; only the view
    /// changes.
    /// </summary>
    public class CertificateExportDDOSearch : CertificateDDOSearch
    {
        protected override string GetSelectedTarget()
        {
            // The count expression still uses dev.ID, so this view needs an ID column too.
            return "[DM_V_CertificateExport]";
        }
    }
}
