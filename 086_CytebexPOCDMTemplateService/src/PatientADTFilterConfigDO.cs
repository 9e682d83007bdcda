/*
 * Supplies the patient ADT filter configuration from a PatientADTFilterDef. Each member is built
 * lazily from its own new definition instance and cached, unless a value was set first. Two combo
 * lists are kept: the full list, and a list without the FullName filter, each cached separately.
 */
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    public class PatientADTFilterConfigDO : ComboFilterConfigDO
    {
        private List<FilterDO> _FilterList = null;
        private List<FilterDO> _FullFilterList = null;

        public FilterDO[] FullComboFilters
        {
            get
            {
                // The full list keeps every combo filter. It comes from its own definition
                // instance, so its FilterDO objects come from a different build than those in
                // CombFilters.
                if (_FullFilterList == null)
                {
                    PatientADTFilterDef opr = new PatientADTFilterDef();

                    _FullFilterList = opr.ComboFilters.ToList();
                }
                return _FullFilterList.ToArray();
            }
            set
            {
                _FullFilterList = value.ToList();
            }
        }

        public override FilterDO[] CombFilters
        {
            get
            {
                if (_FilterList == null)
                {
                    PatientADTFilterDef opr = new PatientADTFilterDef();

                    // Leaves out only the filter named FullName; each read returns a new array
                    // copy of the cached list.
                    _FilterList = opr.ComboFilters.Where(c => c.Name != "FullName").ToList();
                }
                return _FilterList.ToArray();
            }
            set
            {
                // A null value makes ToList throw ArgumentNullException.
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
                    PatientADTFilterDef opr = new PatientADTFilterDef();

                    // If TestDateRange returns null, the cache stays null and the next read builds
                    // another definition.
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
                    PatientADTFilterDef opr = new PatientADTFilterDef();

                    // The global location is the definition's LocationPKID filter; unlike the
                    // operator configuration, this class does not override SupportUDAlert.
                    _GlobalLocation = opr.LocationPKID;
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
