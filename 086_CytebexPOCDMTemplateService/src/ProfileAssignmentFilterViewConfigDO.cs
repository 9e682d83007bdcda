/*
 * Pairs a profile assignment filter configuration with an array of view headers, holding both as
 * plain get/set properties with no checks or defaults.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework; 

namespace Cytebex.POC.DM.TemplateService
{
    public class ProfileAssignmentFilterViewConfigDO
    {

        private ProfileAssignmentFilterConfigDO _FilterConfigDO;
        public ProfileAssignmentFilterConfigDO FilterConfigDO
        {
            get { return _FilterConfigDO; }
            set { _FilterConfigDO = value; }
        }
        private MyViewHeader[] _FilterViewConfigDO;
        public MyViewHeader[] FilterViewConfigDO
        {
            get { return _FilterViewConfigDO; }
            set { _FilterViewConfigDO = value; }
        }


    }
}
