/*
 * Maps a TestRecordDO to a TestRecordExDTO and returns null when the record is null. It copies
 * only the device test count, the measurement time, the original IDs and the data input types. The
 * software, algorithm and load-time fields stay null.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class TestRecordExDTOConverter
    {
        public TestRecordExDTO TestRecordExDOtoDTO(TestRecordDO record)
        {
            TestRecordExDTO exDTO = null;

            if (record != null)
            {
                exDTO = new TestRecordExDTO();
                // Device and its DeviceTestCount may both be missing; in that case DeviceUseCount
                // keeps its default of 0.
                if(record.Device != null)
                {
                    if(record.Device.DeviceTestCount != null)
                    {
                        exDTO.DeviceUseCount = (int)record.Device.DeviceTestCount.Value;
                    }
                }
                
                // MeasurementStartTime is taken from MeasureEndTime, the record's only measurement
                // time; it stays null when that time is null (a failed test may have none).
                if (record.MeasureEndTime != null)
                {
                    exDTO.MeasurementStartTime = record.MeasureEndTime.Value.DateTime;
                }
                // The original IDs and input types are copied as they are, null values included.
                exDTO.OriginalPatientID = record.OriginalPatientID;
                exDTO.OriginalOperatorID = record.OriginalOperatorID;
                exDTO.PatientDataInputType = record.PatientDataInputType;
                exDTO.OperatorDataInputType = record.OperatorDataInputType;                
            }            

            return exDTO;
        }
    }
}
