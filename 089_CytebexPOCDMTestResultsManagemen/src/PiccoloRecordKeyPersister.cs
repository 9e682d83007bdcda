/*
 * Builds the record key for a test record from the test type, the device serial ID and the test
 * time to the second.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
	public class PiccoloRecordKeyPersister
	{
		/// <summary>
		/// Compose the record key by: [testType]_[deviceSerialID]_[year][month][day][hour][minute][second] of the test time
		/// </summary>
		/// <param name="dto"></param>
		public static string ComposeKey<T>(T dto) where T : BaseTestRecordInputDTO
		{
			// Any test type other than PATIENT or QC keeps this empty string as its key.
			string key = string.Empty;

			if (dto.TestTypeName == TestResultType.PATIENT)
			{
				// Each time part is zero-padded. For example, a time of 9:05:07 contributes
				// "090507" after the year, month and day.
				key = string.Format("P_{0}_{1:0000}{2:00}{3:00}{4:00}{5:00}{6:00}", dto.DeviceDTO.SerialID,
					dto.TestTime.Year, dto.TestTime.Month, dto.TestTime.Day,
					dto.TestTime.Hour, dto.TestTime.Minute, dto.TestTime.Second);
			}
			else if (dto.TestTypeName == TestResultType.QC)
			{
				key = string.Format("Q_{0}_{1:0000}{2:00}{3:00}{4:00}{5:00}{6:00}", dto.DeviceDTO.SerialID,
					dto.TestTime.Year, dto.TestTime.Month, dto.TestTime.Day,
					dto.TestTime.Hour, dto.TestTime.Minute, dto.TestTime.Second);
			}

		
			return key;
		}
	}
}
