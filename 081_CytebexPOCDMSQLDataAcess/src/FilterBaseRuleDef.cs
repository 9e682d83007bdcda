/*
 * Defines filter rules that turn a filter into a SQL condition. The one rule here matches rows
 * whose OriginalPatientID differs from patientID.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public abstract class FilterBaseRuleDef
    {
        public abstract string EvalCmd(FilterDO filterItem, string joinFromAlia, bool isTransactSQL);
    }
    
    public class PIDUpdatedFilterRule : FilterBaseRuleDef
    {
        public override string EvalCmd(FilterDO filter, string joinFromAlia, bool isTransactSQL)
        {
            return string.Format("  {0}.OriginalPatientID !={0}.patientID ", joinFromAlia);
        }
    }
}
