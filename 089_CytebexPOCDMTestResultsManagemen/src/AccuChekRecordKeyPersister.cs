using Cytebex.POC.DM.Framework;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class AccuChekRecordKeyPersister
    {
        public static string ComposeKey<T>(T dto) where T : BaseTestRecordInputDTO
        {
            // Date parts are joined without padding, so different times can give the same key,
            // e.g. 1 Nov 1:00:00 and 11 Jan 0:00:00 both give "1111000".
            string recordKey = dto.DeviceDTO.SerialID + "_" + dto.TestTime.Year + dto.TestTime.Month + dto.TestTime.Day + dto.TestTime.Hour + dto.TestTime.Minute + dto.TestTime.Second;
            return recordKey;
        }
    }
}
