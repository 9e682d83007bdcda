/*
 * Pairs the device filter configuration with the column headers of its view; both properties are
 * plain get/set with no defaults, so either may be null until assigned.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class DeviceRecordFilterViewConfigDO 
    {
        private DeviceRecordFilterConfigDO _FilterConfigDO;
        public DeviceRecordFilterConfigDO FilterConfigDO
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
