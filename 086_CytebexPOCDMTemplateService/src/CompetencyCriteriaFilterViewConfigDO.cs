/*
 * Pairs a CompetencyCriteriaFilterConfigDO with the MyViewHeader array shown for it; both are
 * plain get/set properties with no defaults, so either stays null until assigned.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class CompetencyCriteriaFilterViewConfigDO
    {
        private CompetencyCriteriaFilterConfigDO _FilterConfigDO;
        private MyViewHeader[] _FilterViewConfigDO;

        public CompetencyCriteriaFilterConfigDO FilterConfigDO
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
