/*
 * Creates one patient-type record through the record resource bound to the shared data accessor
 * and saves it through that same accessor.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class TestCreateRrecord
    {
        public static void CreatePatientRecord()
        {
            var test = RecordDataResource.Instance(DataAccessor.GetInstance());

            // The record comes back untyped and is cast to BaseDO for saving, so a non-BaseDO
            // result throws InvalidCastException here.
            DataAccessor.GetInstance().SaveChanges((BaseDO)test.GetRecord(TestConstants.TESTTYPE_PATIENT, 1));
        }
        
        public static void CreateQCRecord()
        { 
            
        }

        public static void CreateAncillaryRecord()
        {

        }
    }

}
