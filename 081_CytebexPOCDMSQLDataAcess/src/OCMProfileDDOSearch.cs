/*
 * Searches the [DM_V_OCMProfile] view with the shared hook overrides: alias dev, a count on
 * dev.ID, filters returned as given, no ordering, and seventeen typed columns. Each row describes
 * a profile for a device model. It carries Name, Version, the settings CertPhase, CertInterval,
 * CreditWindow, AutoCertEnabled and IsOrganizationDefault, a LinkedProfileID, and update and
 * creation times.
 */
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class OCMProfileDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "[DM_V_OCMProfile]";
        }


        /// <summary>
        /// Returns an empty string for every record type, so no ordering comes from this class.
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
        /// Produces "select count(dev.ID)" from the alias method above.
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // Version, CertInterval and CreditWindow are INT, the two flags are BL, and CreateTime
            // and UpdateTime use DTOFFSET. Each type here should match what its view column holds.
            SelectCmd[] arrSelectCmd =
            {
                new SelectCmd() { ColName = "ID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "DeviceModelPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "Name", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "Version", ColType = ColTypeDef.INT},
                new SelectCmd() { ColName = "Description", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "Comment", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "CertPhase", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "CertInterval", ColType = ColTypeDef.INT},
                new SelectCmd() { ColName = "IsOrganizationDefault", ColType = ColTypeDef.BL},
                new SelectCmd() { ColName = "CreditWindow", ColType = ColTypeDef.INT},
                new SelectCmd() { ColName = "DeviceModelName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "DMDescription", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "AutoCertEnabled", ColType = ColTypeDef.BL},
                new SelectCmd() { ColName = "LinkedProfileID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "Updater", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "UpdateTime", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "CreateTime", ColType = ColTypeDef.DTOFFSET}				
			};
            return arrSelectCmd;
        }
    }
}
