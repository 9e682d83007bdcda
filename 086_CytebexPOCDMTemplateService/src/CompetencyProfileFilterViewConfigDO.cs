/*
 * Pairs a CompetencyProfileFilterConfigDO with the MyViewHeader array describing its view; both
 * are plain properties with no defaults and remain null until a caller assigns them.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class CompetencyProfileFilterViewConfigDO
    {
        private CompetencyProfileFilterConfigDO _FilterConfigDO;
        private MyViewHeader[] _FilterViewConfigDO;

        public CompetencyProfileFilterConfigDO FilterConfigDO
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
