using System;

using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class QCCTestTypeFilterRule : FilterBaseRuleDef
    {
        /// <summary>
        /// this filter is used to filter record test type. QC or PATIENT (we only have QC & PATIENT test type at this moment)
        /// </summary>
        /// <returns></returns>
        public override string EvalCmd(FilterDO filter, string joinFromAlia,bool isTransactSQL)
        {
            string ans = "";
            if (!isTransactSQL)
            {
                // The non-T-SQL form always excludes PATIENT, ignores ItemValues, and ends with a
                // ")" that the caller must balance.
                return "  " + joinFromAlia + "." + filter.Name + "!='PATIENT')";
            }

            if (filter.ItemValues.Equals("PATIENT"))
            {
                ans = joinFromAlia + "." + filter.Name + "='PATIENT' ";
            }
            else if (filter.ItemValues.Equals("QC"))
            {
                ans = joinFromAlia + "." + filter.Name + "!='PATIENT' ";
            }
            // Any value other than PATIENT or QC returns an empty condition.
            return ans;
        }
    }
}
