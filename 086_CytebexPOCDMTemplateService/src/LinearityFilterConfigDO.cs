/*
 * Supplies the linearity report's combo filters, built from a new LinearityFilterDef on first read
 * and cached after that. Unlike the device event and inventory configs, it overrides only the
 * combo filters and leaves the date range and location to ComboFilterConfigDO.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.TemplateService
{
    public class LinearityFilterConfigDO : ComboFilterConfigDO
    {
        private List<FilterDO> _FilterList;

        public override FilterDO[] CombFilters
        {
            get
            {
                if (this._FilterList == null)
                {
                    LinearityFilterDef filterDef = new LinearityFilterDef();
                    this._FilterList = filterDef.ComboFilters.ToList();
                }
                // Each read returns a new array copied from the cached list.
                return _FilterList.ToArray();
            }
            set
            {
                this._FilterList = value.ToList();
            }
        }
    }
}
