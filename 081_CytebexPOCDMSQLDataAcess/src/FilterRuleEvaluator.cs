/*
 * Chooses a rule object by the filter's key and lets it produce the command text. The map is
 * filled by _Init at the start of each EvalFilter call. TestType~PATIENT and TestType~QC both use
 * a QCCTestTypeFilterRule, and PatientIDUpdated~Blank uses a PIDUpdatedFilterRule.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class FilterRuleEvaluator
    {
        IDictionary<string, FilterBaseRuleDef> _FilterRuleMap;

        bool _INITED = false;
        public string EvalFilter(FilterDO filter, string joinFromAlias,  bool isDBSQL)
        {
            _Init();
            // A filter whose key has no rule yields null, not an empty string.
            if (!_FilterRuleMap.ContainsKey(filter.GetKey()))
            {
                return null;
            }
            FilterBaseRuleDef rule = _FilterRuleMap[filter.GetKey()];
            // The join alias and the isDBSQL flag are passed to the rule unchanged.
            return rule.EvalCmd(filter, joinFromAlias,  isDBSQL);
            
        }

        void _Init()
        {
            if (_INITED)
            {
                return;
            }
            _FilterRuleMap = new Dictionary<string, FilterBaseRuleDef>(){{"TestType~PATIENT", new QCCTestTypeFilterRule()},
                                                                                                                        {"PatientIDUpdated~Blank", new PIDUpdatedFilterRule()},
                                                                                                                        {"TestType~QC", new QCCTestTypeFilterRule()}
                
            };
        }
         
     
        
    }








     
}
