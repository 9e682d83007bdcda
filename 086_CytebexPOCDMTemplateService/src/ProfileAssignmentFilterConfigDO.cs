/*
 * Feeds the profile assignment filter settings to the combo filter framework by creating a
 * ProfileAssignmentFilterDef on the first read of each property and caching what it gives. Each
 * property makes its own definition instance, and any of them can be replaced through its setter.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework; 

namespace Cytebex.POC.DM.TemplateService
{
    public class ProfileAssignmentFilterConfigDO : ComboFilterConfigDO
    {
        
        private List<FilterDO> _FilterList = null;
       
        public override FilterDO[] CombFilters
        {
            get
            {
                if (_FilterList == null)
                {                    
                    ProfileAssignmentFilterDef filterDef = new ProfileAssignmentFilterDef();                    
                    _FilterList = filterDef.ComboFilters.ToList();                    
                }
                // A new array is returned on each read, so edits to it leave the cached list
                // unchanged.
                return _FilterList.ToArray();
            }
            // A null value makes ToList throw ArgumentNullException.
            set { _FilterList = value.ToList(); }
        }

       
        public override bool SupportUDAlert
        {
            get { return true; }
            set { return; }
        }

        private DateRangeFilterDO _DateRangeFilter = null;
       
        public override DateRangeFilterDO DateRangeFilter
        {
            get
            {
                // If TestDateRange gives null, nothing is cached and each read builds another
                // definition.
                if (_DateRangeFilter == null)
                {
                    ProfileAssignmentFilterDef filterDef = new ProfileAssignmentFilterDef();
                    _DateRangeFilter = filterDef.TestDateRange;
                    
                }
                return _DateRangeFilter;
            }
            set { _DateRangeFilter = value; }
        }


        private FilterDO _GlobalLocation = null;
      
        public override FilterDO GlobalLocation
        {
            get
            {
                if (_GlobalLocation == null)
                {
                    ProfileAssignmentFilterDef filterDef = new ProfileAssignmentFilterDef();
                    _GlobalLocation = filterDef.LocationPKID;

                }
                return _GlobalLocation;
            }
            set { _GlobalLocation = value; }
        }

    }


}
