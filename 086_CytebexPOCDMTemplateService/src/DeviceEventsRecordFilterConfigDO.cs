/*
 * Supplies the device event report's filter configuration. Each piece is filled lazily from a new
 * DeviceEventsFilterDef on first read, unless a value was assigned earlier. Each of the three
 * getters creates its own DeviceEventsFilterDef, so the combo filters, date range and location
 * come from separate instances and share no FilterDO objects. DeviceEventsRecordFilterViewConfigDO
 * pairs that configuration with an array of view headers.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.TemplateService
{

    public class DeviceEventsRecordFilterConfigDO : ComboFilterConfigDO
    {
        private List<FilterDO> _FilterList;
        private DateRangeFilterDO _DateRangeFilter;
        private FilterDO _GlobalLocation;

        public override FilterDO[] CombFilters
        {
            get
            {
                if (this._FilterList == null)
                {
                    DeviceEventsFilterDef filterDef = new DeviceEventsFilterDef();
                    this._FilterList = filterDef.ComboFilters.ToList();
                }
                // The cached list is copied to a new array on every read. Replacing slots in the
                // returned array leaves the cache unchanged, but the FilterDO objects inside are
                // shared.
                return _FilterList.ToArray();
            }
            set
            {
                // Copies the incoming array into the cache list; a null value makes ToList throw
                // ArgumentNullException.
                this._FilterList = value.ToList();
            }
        }

        /// <summary>
        /// Always true; the empty setter discards any assigned value.
        /// </summary>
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
                // Because of this null check, assigning null brings the default back on the next
                // read; the same holds for GlobalLocation.
                if (this._DateRangeFilter == null)
                {
                    DeviceEventsFilterDef comFilterDef = new DeviceEventsFilterDef();
                    this._DateRangeFilter = comFilterDef.EventDateRange;
                }
                return this._DateRangeFilter;

            }
            set
            {
                this._DateRangeFilter = value;
            }
        }

        public override FilterDO GlobalLocation
        {
            get
            {
                if (this._GlobalLocation == null)
                {
                    DeviceEventsFilterDef comFilterDef = new DeviceEventsFilterDef();
                    this._GlobalLocation = comFilterDef.LocationPKID;
                }
                return this._GlobalLocation;

            }
            set
            {
                this._GlobalLocation = value;
            }
        }
    }

    public class DeviceEventsRecordFilterViewConfigDO
    {
        private DeviceEventsRecordFilterConfigDO _FilterConfigDO;
        /// <summary>
        /// Plain holder with no defaults; both properties read null until they are set.
        /// </summary>
        public DeviceEventsRecordFilterConfigDO FilterConfigDO
        {
            get
            {
                return this._FilterConfigDO;
            }
            set
            {
                this._FilterConfigDO = value;
            }
        }

        private MyViewHeader[] _FilterViewConfigDO;
        public MyViewHeader[] FilterViewConfigDO
        {
            get
            {
                return this._FilterViewConfigDO;
            }
            set
            {
                this._FilterViewConfigDO = value;
            }
        }

    }
}
