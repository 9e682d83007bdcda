/*
 * Lazily creates one shared DMLogger through the factory; the first read of Instance creates it.
 */
namespace Cytebex.POC.Common.Utilities.Logger
{
    public  class DMLoggerSingleton
    {
        private static DMLogger _instance;

        public static DMLogger Instance
        {
            get 
            {
                return _instance ?? (_instance = (DMLogger)DMLoggerFactory.Create(DMLoggerObjectType.DMLogger));
            }
        }
    }
}
