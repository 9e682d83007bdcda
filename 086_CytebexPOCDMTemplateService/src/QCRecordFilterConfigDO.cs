/*
 * Supplies the QC record filter configuration by lazily taking defaults from QCRecordFilterDef.
 * Each getter creates a new definition when its backing field is null and caches what it reads.
 * The three getters build separate instances, so the combo list, date range and location filter do
 * not come from one shared definition.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// QC Record specific: record filter configuration
    /// </summary>
    public class QCRecordFilterConfigDO : ComboFilterConfigDO
    {
        private List<FilterDO> _FilterList;
        public override FilterDO[] CombFilters
        {
            get
            {
                if (_FilterList == null)
                {
                    QCRecordFilterDef tRecordFilterDef = new QCRecordFilterDef();
                    // Read once; later reads hand out ToArray copies of this list, so a caller can
                    // reorder the result without touching the cache.
                    _FilterList = tRecordFilterDef.ComboFilters.ToList();
                }
                return _FilterList.ToArray();
            }
            set
            {
                // A null value makes ToList throw ArgumentNullException, so this property cannot
                // be reset to its default.
                _FilterList = value.ToList();
            }
        }

        public override bool SupportUDAlert
        {
            get
            {
                // Fixed at true; assignments are discarded.
                return true;
            }
            set
            {
                
            }
        }

        private DateRangeFilterDO _DateRangeFilter;
        public override DateRangeFilterDO DateRangeFilter
        {
            get
            {
                if (_DateRangeFilter == null)
                {
                    QCRecordFilterDef tRecordFilterDef = new QCRecordFilterDef();
                    _DateRangeFilter = tRecordFilterDef.TestDateRange;
                }
                return _DateRangeFilter;
            }
            set
            {
                // Assigning null here, as with GlobalLocation, makes the next read rebuild the
                // default from a new QCRecordFilterDef.
                _DateRangeFilter = value;
            }
        }

        private FilterDO _GlobalLocation;
        public override FilterDO GlobalLocation
        {
            get
            {
                if (_GlobalLocation == null)
                {
                    QCRecordFilterDef tRecordFilterDef = new QCRecordFilterDef();
                    _GlobalLocation = tRecordFilterDef.LocationPKID;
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
