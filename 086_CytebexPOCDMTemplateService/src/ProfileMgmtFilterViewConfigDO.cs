/*
 * Pairs a profile management filter configuration with an array of view headers. Both are plain
 * stored references that start null and have no defaults.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class ProfileMgmtFilterViewConfigDO
    {
        private ProfileMgmtFilterConfigDO _FilterConfigDO;
        private MyViewHeader[] _FilterViewConfigDO;

        public ProfileMgmtFilterConfigDO FilterConfigDO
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
