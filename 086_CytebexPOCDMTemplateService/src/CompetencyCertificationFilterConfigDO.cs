/*
 * Supplies the default filter configuration for competency certification data, in the same lazy
 * pattern as the certification configuration. Each default is taken from a new
 * CompetencyCertificationFilterDef on first read and cached until a value is assigned.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using System.Linq;

namespace Cytebex.POC.DM.TemplateService
{   

    public class CompetencyCertificationFilterConfigDO : ComboFilterConfigDO
    {  
        private List<FilterDO> _FilterList;
        private DateRangeFilterDO _DateRangeFilter;
        private FilterDO _GlobalLocation;
        
        /// <summary>
        /// Unlike the certification configuration, no filter is removed from the definition's combo
        /// list. Each read returns a new array over the cached list, and assigning null throws from
        /// ToList.
        /// </summary>
        public override FilterDO[] CombFilters
        {
            get
            {
                if (_FilterList == null)
                {
                    CompetencyCertificationFilterDef filtDef = new CompetencyCertificationFilterDef();
                    _FilterList = filtDef.ComboFilters.ToList();
                }
                return _FilterList.ToArray();
            }
            set
            {
                _FilterList = value.ToList();
            }
        }
        
        /// <summary>
        /// Fixed at true; the setter discards its value.
        /// </summary>
        public override Boolean SupportUDAlert 
        { 
            get
            {
                 return true;              
            }
            set
            {}
        }       
        
        /// <summary>
        /// Assigning null clears the cache, so the next read takes a fresh ExpirationDate from a
        /// new definition. GlobalLocation below works the same way with LocationPKID.
        /// </summary>
        public override DateRangeFilterDO DateRangeFilter
        {
            get
            {
                if (_DateRangeFilter == null)
                {
                    CompetencyCertificationFilterDef filtDef = new CompetencyCertificationFilterDef();
                    _DateRangeFilter = filtDef.ExpirationDate;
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
                    CompetencyCertificationFilterDef filtDef = new CompetencyCertificationFilterDef();
                    _GlobalLocation = filtDef.LocationPKID;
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
