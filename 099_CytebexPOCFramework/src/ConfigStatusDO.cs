/*
 * Domain object for a configuration status, holding a byte code and the category headers and
 * profiles that refer to it. Both collection setters replace the stored collection only when a
 * different instance is given. The getters return that same instance, so callers that add to it
 * change what this status holds.
 */
namespace Cytebex.POC.Framework
{
    using System;
    using System.Collections.Generic;
    
    public class ConfigStatusDO : BaseDO
    {
        #region Domain Properties
        
        /// <summary>
        /// A single byte, so codes range from 0 to 255.
        /// </summary>
        public virtual byte Code { get; set; }
        
        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }

        public virtual ICollection<ConfigCategoryHeaderDO> TORRELIXConfigCategoryHeaders
        {
            get
            {
                return _torreLixConfigCategoryHeaders;
            }
            set
            {
                if (!object.ReferenceEquals(_torreLixConfigCategoryHeaders, value))
                {
                    _torreLixConfigCategoryHeaders = value;
                }
            }
        }

        public virtual ICollection<ConfigProfileDO> TORRELIXConfigProfiles
        {
            get
            {
                return _torreLixConfigProfiles;
            }
            set
            {
                if (!object.ReferenceEquals(_torreLixConfigProfiles, value))
                {
                    _torreLixConfigProfiles = value;
                }
            }
        }
        private ICollection<ConfigCategoryHeaderDO> _torreLixConfigCategoryHeaders;
        private ICollection<ConfigProfileDO> _torreLixConfigProfiles;
        #endregion
    }
}
