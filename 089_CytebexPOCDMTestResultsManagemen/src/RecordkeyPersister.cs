/*
 * Builds a record key from the device serial and either the device's RecordKey or the test time.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class RecordkeyPersister
    {
        public static string ComposeKey<T>(T dto) where T : BaseTestRecordInputDTO
        {
            string valStr = string.Empty;
            // A RecordKey of "0" is treated like a missing one. For example, serial "S1" with key
            // "17" gives "S1_17".
            if (!string.IsNullOrEmpty(dto.RecordKey) && dto.RecordKey != "0")
            {
                valStr = dto.DeviceDTO.SerialID + "_" + dto.RecordKey;
            }
            else
            {
                // Otherwise the suffix is the test time as zero-padded year, month, day, hour,
                // minute and second.
                valStr = string.Format("{0}_{1:0000}{2:00}{3:00}{4:00}{5:00}{6:00}", dto.DeviceDTO.SerialID, dto.TestTime.Year, dto.TestTime.Month, dto.TestTime.Day, dto.TestTime.Hour, dto.TestTime.Minute, dto.TestTime.Second);
            }

            return valStr;
        }
    }
}
