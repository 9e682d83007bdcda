/*
 * Holds the profile category filter setup. Each property fills its field lazily from a new
 * ProfileCategoryFilterDef when the field is null, and a set replaces the field.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class ProfileCategoryFilterConfigDO : ComboFilterConfigDO
    {
        private List<FilterDO> _FilterList = null;
        private DateRangeFilterDO _DateRangeFilter = null;
        private FilterDO _GlobalLocation = null;

        public override FilterDO[] CombFilters
        {
            set
            {
                // Copies the array, and a null value makes ToList throw.
                this._FilterList = value.ToList();
            }
            get
            {
                if (_FilterList == null)
                {
                    ProfileCategoryFilterDef fDef = new ProfileCategoryFilterDef();
                    _FilterList = fDef.ComboFilters.ToList();
                }
                return _FilterList.ToArray();
            }
        }
        

        /// <summary>
        /// ProfileCategoryFilterDef.TestDateRange always returns null, so until a value is set this
        /// getter returns null and builds a new def on every call.
        /// </summary>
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
                    ProfileCategoryFilterDef fDef = new ProfileCategoryFilterDef();
                    _DateRangeFilter = fDef.TestDateRange;
                }
                return this._DateRangeFilter;
            }
        }

        /// <summary>
        /// Works like DateRangeFilter: the def's LocationPKID is always null, so this stays null
        /// until a value is set.
        /// </summary>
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
                    ProfileCategoryFilterDef fDef = new ProfileCategoryFilterDef();
                    _GlobalLocation = fDef.LocationPKID;
                }

                return _GlobalLocation;
            }
        }

    }
}
