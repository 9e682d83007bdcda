/*
 * Returns the shared config manager or a new DMLogger, and any other requested kind also gets a
 * new DMLogger. Callers cast the returned object.
 */
namespace Cytebex.POC.Common.Utilities.Logger
{
    public static class DMLoggerFactory
    {
        public static object Create(DMLoggerObjectType objectType)
        {
            object result = null;

            switch (objectType)
            {
                case DMLoggerObjectType.ConfigManager:
                    result = DMLoggerConfigMgr.GetInstance();
                    break;

                case DMLoggerObjectType.DMLogger:
                    result = new DMLogger();
                    break;

                default:
                    result = new DMLogger();
                    break;
            }

            return result;
        }
    }
}
