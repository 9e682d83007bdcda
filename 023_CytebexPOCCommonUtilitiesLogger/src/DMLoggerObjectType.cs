namespace Cytebex.POC.Common.Utilities.Logger
{
    /// <summary>
    /// Collection of DataMart objects for which logging can be enabled.
    /// </summary>
    public enum DMLoggerObjectType
    {
        ConfigManager,
        DMLogger
    }
}
