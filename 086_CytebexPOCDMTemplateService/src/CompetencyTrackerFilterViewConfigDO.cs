/*
 * CompetencyTrackerFilterViewConfigDO pairs a competency tracker filter configuration with the
 * MyViewHeader array for a view. It is a plain holder with no defaults: both properties stay null
 * until they are assigned.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class CompetencyTrackerFilterViewConfigDO
    {
        private CompetencyTrackerFilterConfigDO _FilterConfigDO;
        
        public CompetencyTrackerFilterConfigDO FilterConfigDO
        {
            get
            {
                return this._FilterConfigDO;
            }
            set
            {
                this._FilterConfigDO = value;
            }
        }

        private MyViewHeader[] _FilterViewConfigDO;
        public MyViewHeader[] FilterViewConfigDO
        {
            get
            {
                return this._FilterViewConfigDO;
            }
            set
            {
                this._FilterViewConfigDO = value;
            }
        }
    }
}
