/*
 * Provides one shared DMDataToDeviceXfer through GetInstance. It also holds a private Accessor
 * property that fetches the shared DataAccessor on its first read and reuses it on later reads.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using System.Data.Entity;

namespace Cytebex.POC.DM.DataDownload
{
    public class DMDataToDeviceXfer
    {
        private static DMDataToDeviceXfer _instance = null;
        private Cytebex.POC.Common.DataProvider.DataAccessor _accessor;
        private Cytebex.POC.Common.DataProvider.DataAccessor Accessor
        {
            get
            {
                if (_accessor == null)
                {
                    _accessor = DataAccessor.GetInstance();
                }
                return _accessor;
            }
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static DMDataToDeviceXfer GetInstance()
        {
            if (_instance == null)
            {
                _instance = new DMDataToDeviceXfer();
            }
            return _instance;
        }

        /// <summary>
        /// The constructor is public, so callers can still create instances other than the one
        /// GetInstance hands out.
        /// </summary>
        public DMDataToDeviceXfer()
        {
        }
    }
}
