/*
 * Supplies the competency-profile combo filters lazily, copying them from a new
 * CompetencyProfileFilterDef on first read unless they were set beforehand, and always reports
 * alert support as true.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class CompetencyProfileFilterConfigDO : ComboFilterConfigDO
    {
        List<FilterDO> _FilterList;

        public override FilterDO[] CombFilters
        {
            get
            {
                if (_FilterList == null)
                {
                    CompetencyProfileFilterDef def = new CompetencyProfileFilterDef();
                    _FilterList = def.ComboFilters.ToList();
                }
                // Each read hands back a new array copy of the cached list.
                return _FilterList.ToArray();
            }
            set
            {
                _FilterList = value.ToList();
            }
        }

        public override bool SupportUDAlert
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
    }
}
