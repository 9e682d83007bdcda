/*
 * Pairs the data-log filter configuration with the column headers of its view in one object; both
 * properties are plain get/set with no defaults, so either may be null.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class DataLogRecordFilterViewConfigDO 
    {
        private DataLogRecordFilterConfigDO _FilterConfigDO;
        public DataLogRecordFilterConfigDO FilterConfigDO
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
