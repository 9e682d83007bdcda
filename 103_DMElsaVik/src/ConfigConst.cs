/*
 * Constants naming the trace-log configuration file and the log source.
 */
namespace DM.ElsaVik
{
    public static class ConfigConst
    {
        public const string EVVETIAServiceHostLogConfig = "DMElsaVik.Log.config";
        public const string EVVETIAServiceHostName = "DMElsaVik";
    }
}
