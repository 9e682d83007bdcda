namespace Cytebex.POC.Common.Utilities.Logger
{
    /// <summary>
    /// Collection of DataMart objects for which logging can be enabled.
    /// </summary>
    public enum DMLoggerObjectType
    {
        ConfigManager,
        DMLogger,
        // names the callers use for the same two objects
        Config = ConfigManager,
        ConfigMgr = ConfigManager,
        DMLoggerConfigMgr = ConfigManager,
        DMLoggerconfigMgr = ConfigManager,
        DMLOGGER_CONFIG_MGR = ConfigManager,
        Logger = DMLogger,
        DMLOGGER = DMLogger
    }
}
