/*
 * Chooses a result-detail reader from the record's device model name and returns that reader's
 * detail view configuration; it also copies extra items into DTOs. Several model names share one
 * reader instance. The map is static and is built by the first constructor call.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;


namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class TestRecordDetailViewFacade<T> where T:CommonTestRecordDDO
    {
        private static IDictionary<string, IResultDetailReader> _deviceModel2ResultDetailReader;
        public TestRecordDetailViewFacade()
        {
             _init();
        }

        /// <summary>
        /// Static fields in a generic class are separate for each T, so each closed type builds its
        /// own map once; _Inited stops later constructions from rebuilding it.
        /// </summary>
        private static bool _Inited=false;
        private static void _init()
        {
            if (_Inited)
                return;
            _deviceModel2ResultDetailReader= new Dictionary<string, IResultDetailReader>
                {
                    {"i-STAT300" , new iSTAT1ResultDetailReader()},
                    {"i-STATDL" , new iSTAT1ResultDetailReader()},
                    {"i-STAT500" , new DFResultDetailReader()},
                    {"Pegasus" , new EVVETIAResultDetailReader()},
                    {"Gemini" , new EVVETIAResultDetailReader()},
                    {"ACCU-CHEK2" , new EVVETIAResultDetailReader()},
                    {"piccolo xpress" , new PiccoloResultDetailReader()}

                };
            _Inited = true;
        }

        public DetailViewDTO GetViewConfigDTO(T ddo)
        {
            // Names are matched case-sensitively, e.g. "piccolo xpress"; a model the map does not
            // list (a managed POCT1 device's, 124 or Bulldog) is read as the i-STAT 1's.
            IResultDetailReader reader;
            if (!_deviceModel2ResultDetailReader.TryGetValue(ddo.DeviceModelName, out reader))
                reader = _deviceModel2ResultDetailReader["i-STAT300"];
            var result = reader.GetViewConfigDTO<T>(ddo);
            return result;
        }

        public List<TestRecordExtraItemDTO> ExtraItemDDODTO(List<ExtraItemDDO> extraitems)
        {
            List<TestRecordExtraItemDTO> extraitemDTOs = new List<TestRecordExtraItemDTO>();

            // A null list throws here, while an empty list yields an empty result. Order and
            // duplicates are kept, with one DTO per item.
            foreach (var item in extraitems)
            {
                var extraitemDTO = new TestRecordExtraItemDTO
                         {
                             Name = item.DisplayName,
                             Value = item.Value
                         };
                extraitemDTOs.Add(extraitemDTO);
            }

            return extraitemDTOs;
        }

    }
}
