using System.Collections.Generic;
using System.ServiceModel;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TestManagement;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Returns the config values for one config item name.
    /// </summary>
    public interface ISystemConfigMgr
    {
        /// <summary>
        /// Load the System Configs's config value
        /// </summary>
        /// <param name="configName"></param>
        /// <returns>List of Configs</returns>
        List<ConfigDTO> LoadConfigValuesByConfigItem(string configName);
    }
}
