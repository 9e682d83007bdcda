/*
 * Patient filter configuration whose combo filters and global location default lazily to the
 * definitions in PatientFilterDef.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.PatientServerUIService
{
    public class PatientFilterConfigDO : ComboFilterConfigDO
    {
        private List<FilterDO> _FilterList;
        private FilterDO _GlobalLocation;

        public override FilterDO[] CombFilters
        {
            get
            {
                // On the first read with no list set, the defaults from PatientFilterDef are
                // copied into a list; each read returns a new array over the same filter objects.
                if (_FilterList == null)
                {
                    var def = new PatientFilterDef();
                    _FilterList = def.ComboFilters.ToList<FilterDO>();
                }
                return _FilterList.ToArray();

            }
            // Setting null throws from ToList.
            set { _FilterList = value.ToList<FilterDO>(); }
        }
        public override FilterDO GlobalLocation
        {
            get
            {
                // A null value, including one set explicitly, is replaced by the default
                // LocationPKID on the next read.
                if (_GlobalLocation == null)
                {
                    var def = new PatientFilterDef();
                    _GlobalLocation = def.LocationPKID;
                }
                return _GlobalLocation;
            }
            set { _GlobalLocation = value; }
        }
    }
}
