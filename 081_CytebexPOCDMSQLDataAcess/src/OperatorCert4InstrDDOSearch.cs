/*
 * Searches the [DM_V_OperatorCert4Instr] view through the shared overrides: alias dev, a count on
 * dev.ID, unchanged filters, no ordering, and fourteen typed columns. Each row pairs an operator
 * (ID, and full, first, middle-initial and last name) with an institution, department, permission,
 * start and end date, device model and facility location.
 */
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class OperatorCert4InstrDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "[DM_V_OperatorCert4Instr]";
        }


        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        /// <summary>
        /// Passes the filter groups on unchanged.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }

        /// <summary>
        /// Resolves to "select count(dev.ID)".
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // StartDate and EndDate are typed DT, a plain date-time, rather than DTOFFSET. A
            // change to either type should follow the view column.
            SelectCmd[] arrSelectCmd =
            {
                new SelectCmd() { ColName = "ID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "Institution", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "Dept", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "OperatorID", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "FullName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "FirstName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "MiddleInitial", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "LastName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "StartDate", ColType = ColTypeDef.DT},
                new SelectCmd() { ColName = "EndDate", ColType = ColTypeDef.DT},
                new SelectCmd() { ColName = "Permission", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "DeviceModelPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "DeviceModelName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "FacilityLocPKID", ColType = ColTypeDef.BIGINT}
            };
            return arrSelectCmd;
        }
    }
}
