/*
 * CompetencyTrackerFilterConfigDO holds the filter settings for the competency tracker. Each
 * overridden property lazily falls back to defaults taken from a fresh CompetencyTrackerFilterDef
 * when nothing has been assigned. Each getter creates its own CompetencyTrackerFilterDef, so the
 * defaults come from separate instances.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.TemplateService
{
    public class CompetencyTrackerFilterConfigDO : ComboFilterConfigDO
    {
        private List<FilterDO> _FilterList;
        private DateRangeFilterDO _DateRangeFilter;
        private FilterDO _GlobalLocation;

        public override FilterDO[] CombFilters
        {
            get
            {
                // On the first read with no assignment, the list comes from the definition's
                // ComboFilters, search filter included.
                if (_FilterList == null)
                {
                    // buildup field list from FilterDef
                    CompetencyTrackerFilterDef filterObj = new CompetencyTrackerFilterDef();
                    this._FilterList = filterObj.ComboFilters.ToList();
                }
                // Returns a new array, so changing its elements' order or length does not alter
                // the stored list.
                return _FilterList.ToArray();
            }
            set
            {
                // Copies the incoming array into a list, so value must be non-null for ToList to
                // succeed.
                this._FilterList = value.ToList();
            }
        }

        public override bool SupportUDAlert
        {
            get
            {              
                // Always reports true, and the setter below ignores assignments.
                return true;
            }
            set { }
        }

        public override DateRangeFilterDO DateRangeFilter
        {
            get
            {
                // Assigning null resets this, and the next read rebuilds the default from
                // UpdateTimeRange.
                if (_DateRangeFilter == null)
                {
                    // use default
                    CompetencyTrackerFilterDef filterObj = new CompetencyTrackerFilterDef();
                    _DateRangeFilter = filterObj.UpdateTimeRange;
                }
                return _DateRangeFilter;
            }
            set
            {
                _DateRangeFilter = value;
            }
        }

        public override FilterDO GlobalLocation
        {
            get
            {
                // Same lazy fallback as above, here using the definition's LocationPKID filter.
                if (_GlobalLocation == null)
                {
                    // use default
                    CompetencyTrackerFilterDef filterObj = new CompetencyTrackerFilterDef();
                    _GlobalLocation = filterObj.LocationPKID;
                }
                return _GlobalLocation;
            }
            set
            {
                _GlobalLocation = value;
            }
        }

    }
}
