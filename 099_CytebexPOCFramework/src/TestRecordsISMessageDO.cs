/*
 * Carries many test records. The constructor starts TestResults as an empty list, so adding to it
 * needs no null check.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class TestRecordsISMessageDO : BaseISMessageDO
    {
        public TestRecordsISMessageDO()
        {
            TestResults = new List<TestRecordDO>();
        }

        public List<TestRecordDO> TestResults { get; set; }
    }
}
