/*
 * Searches the same [DM_V_PatientADT4ConnDDO] view as PatientADT4ConnDDOSearch, but selects only
 * PatientID, as a string.
 */
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class PatientADTID4ConnDDOSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "[DM_V_PatientADT4ConnDDO]";
        }


        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }

        /// <summary>
        /// Counts on dev.PatientID, the one selected column, rather than ID. COUNT of a column
        /// skips rows whose PatientID is NULL, so the total can be lower than the number of rows.
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".PatientID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            SelectCmd[] arrSelectCmd =
            {
                new SelectCmd() { ColName = "PatientID", ColType = ColTypeDef.ST}
            };
            return arrSelectCmd;
        }
    }
}
