namespace Cytebex.POC.Common.Utilities.Logger
{
    /// <summary>
    /// Collection of DataMart objects for which logging can be enabled.
    /// </summary>
    public enum DMLoggerObjectType
    {
        ConfigManager,
        DMLogger,

        // the names the callers use for the same objects
        Config = ConfigManager, ConfigMgr = ConfigManager, DMLoggerConfigMgr = ConfigManager, DMLoggerconfigMgr = ConfigManager, DMLOGGER_CONFIG_MGR = ConfigManager,
        DMLOGGER = DMLogger, Logger = DMLogger
    }
}
