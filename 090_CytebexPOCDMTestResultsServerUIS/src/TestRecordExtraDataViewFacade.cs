/*
 * Sends an extra-data view request to a reader chosen by the record's DeviceModelName. Each
 * construction calls _init, which fills a static model-to-reader map once. GetViewConfigDTO then
 * looks up the reader and forwards the record to it.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class TestRecordExtraDataViewFacade<T> 
        where T : CommonTestRecordDDO
    {
        #region Data Members
        /// <summary>
        /// Static in a generic class, so each closed type T has its own map and flag.
        /// </summary>
        static IDictionary<string, IResultExtraDataReader> _deviceModel2ResultExtraDataReader;
        static bool _Inited = false;
        #endregion

        #region Constructor
        public TestRecordExtraDataViewFacade()
        {
            _init();
        }
        #endregion

        #region Methods
        public DetailViewDTO GetViewConfigDTO(T ddo)
        {
            // The indexer throws KeyNotFoundException for any model not in the map; only
            // "i-STAT500" is registered.
            var reader = _deviceModel2ResultExtraDataReader[ddo.DeviceModelName];
            return reader.GetViewConfigDTO<T>(ddo);
        }
        #endregion

        #region Helpers
        static void _init()
        {
            // A later construction for the same T returns here and keeps the existing map.
            if (_Inited) return;
            _deviceModel2ResultExtraDataReader = new Dictionary<string, IResultExtraDataReader>{
               {"i-STAT500",  new DFResultExtraDataReader()},                 
            };

            _Inited = true;
        }
        #endregion

    }
}
