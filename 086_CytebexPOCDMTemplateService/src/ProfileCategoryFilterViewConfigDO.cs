/*
 * Pairs a profile category filter configuration with an array of view headers. Both are plain
 * stored references that stay null until set.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class ProfileCategoryFilterViewConfigDO
    {
        private ProfileCategoryFilterConfigDO _FilterConfigDO;
        private MyViewHeader[] _FilterViewConfigDO;

        public ProfileCategoryFilterConfigDO FilterConfigDO
        {
            get { return _FilterConfigDO; }
            set { _FilterConfigDO = value; }
        }

        public MyViewHeader[] FilterViewConfigDO {
            get {return _FilterViewConfigDO; }
            set {_FilterViewConfigDO = value; }
        }
    }
}
