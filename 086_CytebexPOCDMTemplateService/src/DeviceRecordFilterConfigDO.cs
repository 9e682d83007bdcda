/*
 * Holds the filter settings for the device screen. On first read it fills the combo filters, date
 * range and global location from DeviceFilterDef defaults and caches them for later reads. Each
 * getter creates its own DeviceFilterDef, and SupportUDAlert is fixed at true.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    public class DeviceRecordFilterConfigDO : ComboFilterConfigDO 
    {
        private List<FilterDO> _FilterList;
        
        public override FilterDO[] CombFilters
        {
            get
            {
                if (_FilterList == null)
                {
                    DeviceFilterDef defFilter = new DeviceFilterDef();
                    // The default list is copied once and then reused by later reads.
                    _FilterList = defFilter.ComboFilters.ToList();
                }
                // Returns a copy, so changes to the array are not stored back.
                return _FilterList.ToArray();
            }
            set 
            { 
                // A null value makes ToList throw ArgumentNullException.
                _FilterList = value.ToList();
            }
        }


        /// <summary>
        /// Flag for indicating UD Alert could be applied to this form
        /// </summary>
        public override bool SupportUDAlert
        {
            get
            {
                return true; //for this form the setting will always be True;
            }
            // Assigned values are dropped, so reading SupportUDAlert gives true no matter what was
            // set.
            set
            {
                //no-op
            }
        }

        private DateRangeFilterDO _DateRangeFilter;
        public override DateRangeFilterDO DateRangeFilter
        {
            get
            {
                if (_DateRangeFilter == null)
                {
                    DeviceFilterDef defFilter = new DeviceFilterDef();
                    // The date range named TestTime, with Display set, taken from a new
                    // DeviceFilterDef.
                    _DateRangeFilter = defFilter.TestDateRange;
                }
                return _DateRangeFilter;
            }
            set
            {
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
                    DeviceFilterDef defFilter = new DeviceFilterDef();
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
