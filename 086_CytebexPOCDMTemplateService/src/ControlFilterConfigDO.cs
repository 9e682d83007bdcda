/*
 * Supplies control filter settings lazily: the combo filters, the expiration date range and the
 * global location each come from a separate new ControlFilterDef on first read, unless a setter
 * filled them first.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class ControlFilterConfigDO : ComboFilterConfigDO
    {
        List<FilterDO> _FilterList;
        DateRangeFilterDO _DateRangeFilter;
        FilterDO _GlobalLocation;

        public override FilterDO[] CombFilters
        {
            get
            {
                if (_FilterList == null)
                {
                    ControlFilterDef def = new ControlFilterDef();
                    _FilterList = def.ComboFilters.ToList();
                }
                // Returns a new array copy each time, so callers cannot change the cached list
                // through it.
                return _FilterList.ToArray();
            }
            set
            {
                _FilterList = value.ToList();
            }
        }

        public override DateRangeFilterDO DateRangeFilter
        {
            get
            {
                if (_DateRangeFilter == null)
                {
                    ControlFilterDef def = new ControlFilterDef();
                    _DateRangeFilter = def.ExpirationDateRange as DateRangeFilterDO;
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
                    ControlFilterDef def = new ControlFilterDef();
                    // ControlFilterDef.LocationPKID always returns null, so this field stays null
                    // and a new ControlFilterDef is built on every read until a value is set.
                    _GlobalLocation = def.LocationPKID;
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
