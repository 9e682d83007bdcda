/*
 * Holds a competency certification filter configuration alongside an array of view headers; both
 * start null and are plain get/set properties with no defaults or checks.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class CompetencyCertificationFilterViewConfigDO
    {
        private CompetencyCertificationFilterConfigDO _FilterConfigDO;
        private MyViewHeader[] _FilterViewConfigDO;
        public CompetencyCertificationFilterConfigDO FilterConfigDO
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
