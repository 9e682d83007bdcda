/*
 * Supplies the default filter configuration for certification data. Each default is taken from a
 * new CertificationFilterDef on first read and cached until replaced.
 * CertificationFilterViewConfigDO pairs such a configuration with view header data.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using System.Linq;

namespace Cytebex.POC.DM.TemplateService
{   

    public class CertificationFilterConfigDO : ComboFilterConfigDO
    {
        private List<FilterDO> _FilterList;
        private DateRangeFilterDO _DateRangeFilter;
        private FilterDO _GlobalLocation;
        
        /// <summary>
        /// Built once from the definition's combo filters minus any named RolePKID, then cached.
        /// Each read returns a new array over the same FilterDO objects, so replacing array slots
        /// changes nothing but editing a filter does. Assigning null throws from ToList.
        /// </summary>
        public override FilterDO[] CombFilters
        {
            get
            {
                if (_FilterList == null)
                {                    
                    CertificationFilterDef filtDef = new CertificationFilterDef();
                    _FilterList = filtDef.ComboFilters.Where(c => c.Name != "RolePKID").ToList();
                }
                return _FilterList.ToArray();
            }
            set
            {
                _FilterList = value.ToList();
            }
        }   
        
        /// <summary>
        /// Always reports true; assigned values are ignored.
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
        /// Defaults to the definition's month-range ExpirationDate; assigning null makes the next
        /// read rebuild that default.
        /// </summary>
        public override DateRangeFilterDO DateRangeFilter
        {
            get
            {
                if (_DateRangeFilter == null)
                {
                    CertificationFilterDef filtDef = new CertificationFilterDef();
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
                    CertificationFilterDef filtDef = new CertificationFilterDef();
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

    /// <summary>
    /// Plain holder with no defaults: both properties stay null until assigned.
    /// </summary>
    public class CertificationFilterViewConfigDO
    {
        private CertificationFilterConfigDO _FilterConfigDO;
        private MyViewHeader[] _FilterViewConfigDO;
        public CertificationFilterConfigDO FilterConfigDO
        {
            get { return _FilterConfigDO; }
            set { _FilterConfigDO = value; }
        }

        public MyViewHeader[] FilterViewConfigDO
        {
            get { return _FilterViewConfigDO; }
            set { _FilterViewConfigDO = value; }
        }
    }
}
