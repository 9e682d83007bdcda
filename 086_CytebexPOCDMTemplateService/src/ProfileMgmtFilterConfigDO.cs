/*
 * Holds the profile management filter setup. On the first get, each property fills a null field
 * from a new ProfileMgmtFilterDef, and a set replaces the field.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class ProfileMgmtFilterConfigDO : ComboFilterConfigDO
    {
        private List<FilterDO> _FilterList = null;
        private DateRangeFilterDO _DateRangeFilter = null;
        private FilterDO _GlobalLocation = null;

        /// <summary>
        /// Each get returns a new array over the cached list, so editing the result leaves the
        /// cache unchanged. Setting null throws from ToList.
        /// </summary>
        public override FilterDO[] CombFilters
        {
            set
            {
                this._FilterList = value.ToList();
            }
            get
            {
                if (_FilterList == null)
                {
                    ProfileMgmtFilterDef fDef = new ProfileMgmtFilterDef();
                    _FilterList = fDef.ComboFilters.ToList();
                }
                return _FilterList.ToArray();
            }
        }

        /// <summary>
        /// ProfileMgmtFilterDef.TestDateRange always gives null, so until a value is set this
        /// returns null and creates a new def on every call.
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
                    ProfileMgmtFilterDef fDef = new ProfileMgmtFilterDef();
                    _DateRangeFilter = fDef.TestDateRange;
                }
                return this._DateRangeFilter;
            }
        }

        /// <summary>
        /// The def's LocationPKID is also always null, so the same holds here.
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
                    ProfileMgmtFilterDef fDef = new ProfileMgmtFilterDef();
                    _GlobalLocation = fDef.LocationPKID;
                }

                return _GlobalLocation;
            }
        }

    }
}
