/*
 * Describes a search over the [DM_V_CompetencyCertification] view under the alias dev. It selects
 * a fixed set of certification, role, operator, device model, policy and location columns, adds no
 * ordering and forwards filters untouched. The count query is built from the same alias, so the
 * alias, the target and the column names all have to agree with the view.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class CompetencyCertificationDDOSearch : ADOOtherRecordSearch
    {
        /// <summary>
        /// The alias is also used to qualify the count column in GetSelectCountSelectedPart, so the
        /// two change together.
        /// </summary>
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }
        protected override string GetSelectedTarget()
        {
            return "[DM_V_CompetencyCertification]";
        }

        /// <summary>
        /// Returns no ORDER BY part whatever recordType is, so this class requests no sort order
        /// for either list or count queries.
        /// </summary>
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the incoming filter groups as they are, with no level-1 rewriting, so whatever
        /// groups the caller built reach the query unchanged.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }
        /// <summary>
        /// Builds the count prefix from the alias, e.g. "select count(dev.ID)". COUNT of a column
        /// skips rows where that column is NULL.
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        /// <summary>
        /// The array is returned as built, with no base columns in front. The six PKID columns are
        /// ColTypeDef.BIGINT, IsInitial and LockOut are BL, and both expiration dates are DTOFFSET.
        /// No column has a DataFiller.
        /// </summary>
        protected override SelectCmd[] GetSelectedColDef()
        {
            var selectedCol = new SelectCmd[]
            {
                new SelectCmd()
                {
                    ColName = "CertificationPKID",
                    ColType = ColTypeDef.BIGINT
                },
                new SelectCmd()
                {
                    ColName = "IsInitial",
                    ColType = ColTypeDef.BL
                },
                new SelectCmd()
                {
                    ColName = "LockOut",
                    ColType = ColTypeDef.BL
                },
                new SelectCmd()
                {
                    ColName = "GrantedExpirationDate",
                    ColType = ColTypeDef.DTOFFSET
                },
                new SelectCmd()
                {
                    ColName = "ExpirationDate",
                    ColType = ColTypeDef.DTOFFSET
                },
                new SelectCmd()
                {
                    ColName = "RolePKID",
                    ColType = ColTypeDef.BIGINT
                },
                new SelectCmd()
                {
                    ColName = "RoleDescription",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "OperatorPKID",
                    ColType = ColTypeDef.BIGINT
                },
                new SelectCmd()
                {
                    ColName = "FirstName",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "MiddleName",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "LastName",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "OperatorID",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "DeviceModelPKID",
                    ColType = ColTypeDef.BIGINT
                },
                new SelectCmd()
                {
                    ColName = "DeviceModelDescription",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "CompetencyStatus",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "PolicyPKID",
                    ColType = ColTypeDef.BIGINT
                },
                new SelectCmd()
                {
                    ColName = "HomeLocation",
                    ColType = ColTypeDef.ST
                },
                new SelectCmd()
                {
                    ColName = "LocationPKID",
                    ColType = ColTypeDef.BIGINT
                }
            };
            return selectedCol;
        }
    }  
}
