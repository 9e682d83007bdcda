/*
 * Searches the [DM_V_OCMOprCertificationHstry] view through the overridable hooks of
 * ADOOtherRecordSearch. It returns the view name and alias dev, counts on dev.ID, leaves filters
 * untouched and supplies no ordering. Its eighteen typed columns cover the operator, home
 * location, device model, profile and certification dates.
 */
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class OCMOprCertificationHstryDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "[DM_V_OCMOprCertificationHstry]";
        }


        /// <summary>
        /// Returns an empty string regardless of record type, so no ordering is specified by this
        /// class.
        /// </summary>
        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        /// <summary>
        /// Returns the incoming filter groups untouched.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }

        /// <summary>
        /// Gives "select count(dev.ID)", so only rows with a non-null ID are counted.
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // Dates such as CertifiedDate and CertExpirationDate are DTOFFSET, and ProfileVersion
            // is INT. OperatorName is its own column from the view, alongside FirstName and
            // LastName.
            SelectCmd[] arrSelectCmd =
            {
                new SelectCmd() { ColName = "ID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "OperatorPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "OperatorID", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "FirstName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "LastName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "OperatorName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "CertExpirationDate", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "LocationPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "HomeLocationName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "CertifiedDate", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "ProfileVersion", ColType = ColTypeDef.INT},
                new SelectCmd() { ColName = "ProfileName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "Comment", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "DeviceModelPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "DMDescription", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "CertificationPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "CertifyBy", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "CertPhase", ColType = ColTypeDef.ST}
            };
            return arrSelectCmd;
        }
    }
}
