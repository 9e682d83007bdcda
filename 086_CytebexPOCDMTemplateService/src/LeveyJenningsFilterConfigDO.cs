/*
 * Supplies the Levey-Jennings combo filters from a new LeveyJenningsFilterDef on first read and
 * returns a copy on each read; the other settings are not overridden here.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class LeveyJenningsFilterConfigDO : ComboFilterConfigDO
    {
        private List<FilterDO> _FilterList;
        public override FilterDO[] CombFilters
        {
            get
            {
                if (_FilterList == null)
                {
                    LeveyJenningsFilterDef defFilter = new LeveyJenningsFilterDef();
                    _FilterList = defFilter.ComboFilters.ToList();
                }
                return _FilterList.ToArray();
            }
            set
            {
                _FilterList = value.ToList();
            }
        }

    }
}
