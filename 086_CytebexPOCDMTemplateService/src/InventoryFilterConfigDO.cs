/*
 * Provides the inventory report's filter configuration, with the same three lazy getters as the
 * device event config. The date range slot defaults to the cartridge expiration date, not to an
 * event or test date. InventoryFilterViewConfigDO pairs the configuration with view headers and
 * gives neither of its properties a default.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.TemplateService
{

    /// <summary>
    /// Inventory version of the filter config. Its defaults come from CartridgeFilterDef, with the
    /// same lazy caching as the device event config.
    /// </summary>
    public class InventoryFilterConfigDO : ComboFilterConfigDO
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
                    CartridgeFilterDef filterRef = new CartridgeFilterDef();
                    this._FilterList = filterRef.ComboFilters.ToList();
                }
                // ToArray copies the cached list on each read: callers get a new array but the
                // same FilterDO objects.
                return _FilterList.ToArray();
            }
            set
            {
                // Copies the array into a new list, so later changes to the caller's array do not
                // reach the cache; a null array throws.
                this._FilterList = value.ToList<FilterDO>();
            }
        }

        /// <summary>
        /// Fixed at true; the setter ignores the value.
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
                // Assigning null to DateRangeFilter makes this default come back on the next read.
                if (this._DateRangeFilter == null)
                {
                    CartridgeFilterDef comFilterDef = new CartridgeFilterDef();
                    // The default is the ExpirationDate range from a CartridgeFilterDef separate
                    // from the one used for the combo filters.
                    this._DateRangeFilter = comFilterDef.ExpirationDate;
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
                    CartridgeFilterDef comFilterDef = new CartridgeFilterDef();
                    // Location comes from yet another new CartridgeFilterDef, so it is not the
                    // same object as any filter held in the combo list.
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

    /// <summary>
    /// Both properties read null until assigned.
    /// </summary>
    public class InventoryFilterViewConfigDO
    {
        private InventoryFilterConfigDO _FilterConfigDO;
        public InventoryFilterConfigDO FilterConfigDO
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
