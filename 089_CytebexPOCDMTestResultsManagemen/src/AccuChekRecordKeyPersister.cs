/*
 * Builds a record key from the device serial ID and the test time. It writes the serial, an
 * underscore, a four-digit year, then two zero-padded digits each for month, day, hour, minute and
 * second.
 */
using Cytebex.POC.DM.Framework;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class AccuChekRecordKeyPersister
    {
        public static string ComposeKey<T>(T dto) where T : BaseTestRecordInputDTO
        {
            string recordKey = string.Format("{0}_{1:0000}{2:00}{3:00}{4:00}{5:00}{6:00}", dto.DeviceDTO.SerialID, dto.TestTime.Year, dto.TestTime.Month, dto.TestTime.Day, dto.TestTime.Hour, dto.TestTime.Minute, dto.TestTime.Second);
            return recordKey;
        }
    }
}
