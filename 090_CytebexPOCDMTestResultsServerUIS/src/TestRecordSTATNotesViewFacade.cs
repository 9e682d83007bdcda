/*
 * Sends a STAT-notes view request to a reader chosen by the record's DeviceModelName. Construction
 * calls _init, which fills a static model-to-reader map on first use. GetViewConfigDTO looks up
 * that reader and passes the record to DFResultSTATNotesReader or whichever other reader is
 * registered.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class TestRecordSTATNotesViewFacade<T> 
        where T : CommonTestRecordDDO
    {
        #region Data Members
        /// <summary>
        /// Each closed generic type T gets its own copy of this map and of _Inited.
        /// </summary>
        static IDictionary<string, IResultSTATNotesReader> _deviceModel2ResultSTATNotesReader;
        static bool _Inited = false;
        #endregion

        #region Constructor
        public TestRecordSTATNotesViewFacade()
        {
            _init();
        }
        #endregion

        #region Methods
        public DetailViewDTO GetViewConfigDTO(T ddo)
        {
            // Throws KeyNotFoundException for unregistered models; the map holds only "i-STAT500".
            var reader = _deviceModel2ResultSTATNotesReader[ddo.DeviceModelName];
            return reader.GetViewConfigDTO<T>(ddo);
        }
        #endregion

        #region Helpers
        static void _init()
        {
            // Returns at once after the first initialisation for this T, so the same reader
            // instance is reused.
            if (_Inited) return;
            _deviceModel2ResultSTATNotesReader = new Dictionary<string, IResultSTATNotesReader>{
               {"i-STAT500",  new DFResultSTATNotesReader()},                 
            };

            _Inited = true;
        }
        #endregion

    }
}
