/*
 * Holds the cartridge filter setup: combo filters, a date range filter and a location filter. Each
 * property fills its backing field lazily from a new CartridgeFilterDef on the first get that
 * finds the field null. A set replaces the field, so a value set before the first get takes the
 * place of the default.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class CartridgeFilterConfigDO : ComboFilterConfigDO
    {
        /// <summary>
        /// Cached combo filters. The getter returns a new array each time, so editing that array
        /// leaves this list unchanged, but the FilterDO objects inside are shared.
        /// </summary>
        private List<FilterDO> _FilterList = null;
        private DateRangeFilterDO _DateRangeFilter = null;
        private FilterDO _GlobalLocation = null;

        public override FilterDO[] CombFilters
        {
            set
            {
                // ToList copies the given array, and a null value makes ToList throw
                // ArgumentNullException.
                this._FilterList = value.ToList();
            }
            get
            {
                if (_FilterList == null)
                {
                    CartridgeFilterDef fDef = new CartridgeFilterDef();
                    _FilterList = fDef.ComboFilters.ToList();
                }
                return _FilterList.ToArray();
            }
        }

        /// <summary>
        /// Always reports true, and any value set is ignored.
        /// </summary>
        public override bool SupportUDAlert
        {
            get
            {
                return true;
            }
            set { }
        }

        public override DateRangeFilterDO DateRangeFilter
        {
            set
            {
                this._DateRangeFilter = value;
            }
            get
            {
                if (this._DateRangeFilter == null)
                {
                    CartridgeFilterDef fDef = new CartridgeFilterDef();
                    _DateRangeFilter = fDef.ExpirationDate;
                }
                return this._DateRangeFilter;
            }
        }

        public override FilterDO GlobalLocation
        {
            set
            {
                this._GlobalLocation = value;
            }
            get
            {
                if (this._GlobalLocation == null)
                {
                    CartridgeFilterDef fDef = new CartridgeFilterDef();
                    _GlobalLocation = fDef.LocationPKID;
                }

                return _GlobalLocation;
            }
        }
    }
}
