/*
 * Holds a patient filter configuration together with the user's view headers, so both travel in
 * one response object; the properties are plain get/set wrappers over their backing fields with no
 * checks or defaults.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.PatientServerUIService
{
    public class PatientFilterViewConfigDO
    {
        private PatientFilterConfigDO _FilterConfigDO;
        private MyViewHeader[] _FilterViewConfigDO;

        public PatientFilterConfigDO FilterConfigDO
        {
            get
            {
                return _FilterConfigDO;
            }
            set
            {
                _FilterConfigDO = value;
            }
        }

        public MyViewHeader[] FilterViewConfigDO
        {
            get
            {
                return _FilterViewConfigDO;
            }
            set
            {
                _FilterViewConfigDO = value;
            }
        }
    }
}
