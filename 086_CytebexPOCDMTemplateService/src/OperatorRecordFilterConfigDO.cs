/*
 * Supplies the operator record filter configuration by reading an OperatorFilterDef on demand. The
 * combo list, the date range and the global location are each taken from their own new definition
 * instance on the first read and then cached, unless a value has been set first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class OperatorRecordFilterConfigDO : ComboFilterConfigDO
    {
        private List<FilterDO> _FilterList = null;

        public override FilterDO[] CombFilters
        {
            get
            {
                if (_FilterList == null)
                {
                    OperatorFilterDef opr = new OperatorFilterDef();

                    // Drops the filter whose Name is WorkLocationID. The cached list is copied to
                    // a new array on each read, so editing a returned array does not change the
                    // cache.
                    _FilterList = opr.ComboFilters.Where(c => c.Name != "WorkLocationID").ToList();
                }
                return _FilterList.ToArray();
            }
            set
            {
                // Enumerable.ToList throws ArgumentNullException when value is null.
                _FilterList = value.ToList();
            }
        }

        private DateRangeFilterDO _DateRangeFilter = null;

        public override DateRangeFilterDO DateRangeFilter
        {
            get
            {
                if (_DateRangeFilter == null)
                {
                    OperatorFilterDef opr = new OperatorFilterDef();

                    // OperatorFilterDef.TestDateRange returns null, so the cache stays null; each
                    // read repeats this step and yields null.
                    _DateRangeFilter = opr.TestDateRange;
                }
                return _DateRangeFilter;
            }
            set
            {
                _DateRangeFilter = value;
            }
        }

        private FilterDO _GlobalLocation = null;

        public override FilterDO GlobalLocation
        {
            get
            {

                if (_GlobalLocation == null)
                {
                    OperatorFilterDef opr = new OperatorFilterDef();

                    _GlobalLocation = opr.LocationPKID;
                }
                return _GlobalLocation;
            }
            set
            {
                _GlobalLocation = value;
            }
        }

        /// <summary>
        /// Always true; assignments are ignored.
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

    }
}
