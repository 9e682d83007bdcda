/*
 * Searches the [DM_V_OCMCertificationProfileHstry] view through the same overridable hooks:
 * target, alias dev, a count on dev.ID, unchanged filters, no ordering, and the typed column list.
 * Rows are keyed by CertificationHstryPKID and DeviceModelPKID, carry text fields such as Source,
 * Status, CriteriaDetails and Comment, and store EventTime as DTOFFSET.
 */
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class OCMCertificationProfileHstryDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "[DM_V_OCMCertificationProfileHstry]";
        }


        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        /// <summary>
        /// Hands back the caller's filter groups exactly as received, the same list object, with
        /// nothing added or removed.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }

        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // Version is typed ST here, a string, while OCMProfileDDOSearch reads its Version as
            // INT. Keep each type in line with its own view column.
            SelectCmd[] arrSelectCmd =
            {
                new SelectCmd() { ColName = "ID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "CertificationHstryPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "DeviceModelPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "Source", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "Name", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "Version", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "Status", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "CriteriaDetails", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "SuperUser", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "Comment", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "EventTime", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "Description", ColType = ColTypeDef.ST}
            };
            return arrSelectCmd;
        }
    }
}
