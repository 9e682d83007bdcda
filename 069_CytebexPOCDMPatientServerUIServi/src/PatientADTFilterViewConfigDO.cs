/*
 * Holds a patient ADT filter configuration together with the user's view headers, so both can be
 * returned in one response object; the properties are plain get/set wrappers over their backing
 * fields with no checks.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.PatientServerUIService
{
    public class PatientADTFilterViewConfigDO
    {
        private PatientADTFilterConfigDO _FilterConfigDO;
        private MyViewHeader[] _FilterViewConfigDO;

        public PatientADTFilterConfigDO FilterConfigDO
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
