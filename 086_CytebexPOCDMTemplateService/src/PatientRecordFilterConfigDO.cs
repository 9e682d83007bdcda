/*
 * Supplies the patient test-record filter configuration by lazily copying defaults out of
 * PatientTestRecordFilterDef. Each getter builds a new definition the first time its backing field
 * is null and caches what it takes. Because each getter builds its own instance, CombFilters,
 * DateRangeFilter and GlobalLocation come from separate PatientTestRecordFilterDef objects.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// Patient Record specific: record filter configuration
    /// </summary>
    public class PatientRecordFilterConfigDO : ComboFilterConfigDO
    {
        private List<FilterDO> _FilterList;
        public override FilterDO[] CombFilters
        {
            get
            {
                if (_FilterList == null)
                {
                    PatientTestRecordFilterDef tRecordFilterDef = new PatientTestRecordFilterDef();
                    _FilterList = tRecordFilterDef.ComboFilters.ToList();
                }
                // The cached list is copied into a new array on every read, so reordering or
                // replacing entries in the result leaves the cache alone. The FilterDO objects
                // themselves are shared.
                return _FilterList.ToArray();
            }
            set
            {
                // ToList throws ArgumentNullException on a null value, so unlike the other setters
                // this one cannot reset to the default.
                _FilterList = value.ToList();
            }
        }

        public override bool SupportUDAlert
        {
            get
            {
                // Always reports true; the setter discards whatever is assigned.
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
                    PatientTestRecordFilterDef tRecordFilterDef = new PatientTestRecordFilterDef();
                    _DateRangeFilter = tRecordFilterDef.TestDateRange;
                }
                return _DateRangeFilter;
            }
            set
            {
                // Assigning null makes the next read rebuild the default from a new
                // PatientTestRecordFilterDef.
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
                    PatientTestRecordFilterDef tRecordFilterDef = new PatientTestRecordFilterDef();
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
