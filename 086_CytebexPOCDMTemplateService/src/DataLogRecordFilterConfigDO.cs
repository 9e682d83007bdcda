/*
 * Holds the filter settings for the data-log screen. On the first read of each property it falls
 * back to a default from DataLogRecordFilterDef, then caches that value for later reads. Each
 * getter builds its own DataLogRecordFilterDef, so the three defaults come from separate
 * instances.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    public class DataLogRecordFilterConfigDO : ComboFilterConfigDO 
    {
        private List<FilterDO> _FilterList;
        private DateRangeFilterDO _DateRangeFilter;
        private FilterDO _GlobalLocation;

        public override FilterDO[] CombFilters
        {
            get
            {
                if (_FilterList == null)
                {
                    DataLogRecordFilterDef defFilter = new DataLogRecordFilterDef();
                    _FilterList = defFilter.ComboFilters.ToList();
                }
                // ToArray hands out a copy of the list, so editing the returned array leaves the
                // stored filters unchanged, though the FilterDO objects themselves are shared.
                return _FilterList.ToArray();
            }
            set
            {
                // The incoming array is copied into a new list; a null value makes ToList throw
                // ArgumentNullException.
                _FilterList = value.ToList();
            }
        }

        public override DateRangeFilterDO DateRangeFilter
        {
            get
            {
                if (_DateRangeFilter == null)
                {
                    DataLogRecordFilterDef defFilter = new DataLogRecordFilterDef();
                    _DateRangeFilter = defFilter.TestDateRange;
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
                if (_GlobalLocation == null)
                {
                    DataLogRecordFilterDef defFilter = new DataLogRecordFilterDef();
                    _GlobalLocation = defFilter.LocationPKID;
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
