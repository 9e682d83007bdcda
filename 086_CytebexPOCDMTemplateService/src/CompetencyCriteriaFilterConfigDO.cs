/*
 * Supplies competency-criteria filter settings lazily. The combo filters and the update-time date
 * range are copied from a new CompetencyCriteriaFilterDef on first read, unless a setter filled
 * them first. Alert support is always true.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class CompetencyCriteriaFilterConfigDO:ComboFilterConfigDO
    {
        List<FilterDO> _FilterList;
        DateRangeFilterDO _DateRangeFilter;

        public override FilterDO[] CombFilters
        {
            get 
            {
                if (_FilterList == null)
                {
                    CompetencyCriteriaFilterDef def = new CompetencyCriteriaFilterDef();
                    _FilterList = def.ComboFilters.ToList();
                }
                // Each read returns a new array copy, so changing its slots leaves the cached list
                // untouched.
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

        public override DateRangeFilterDO DateRangeFilter
        {
            get
            {
                if (_DateRangeFilter == null)
                {
                    CompetencyCriteriaFilterDef def = new CompetencyCriteriaFilterDef();
                    // The as-cast yields null if UpdateTimeRange is not a DateRangeFilterDO; the
                    // null check above then rebuilds it on the next read.
                    _DateRangeFilter = def.UpdateTimeRange as DateRangeFilterDO;
                }
                return _DateRangeFilter;
            }
            set
            {
                _DateRangeFilter = value;
            }
        }
    }
}
