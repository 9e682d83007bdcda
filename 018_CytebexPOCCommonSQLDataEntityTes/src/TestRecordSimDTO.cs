/*
 * Plain data carrier for one simulated test: specimen type, level, test time, test type, a flag
 * marker and its simulated items.
 */
using System.Collections.Generic;
using System;
namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class TestRecordSimDTO
    {
        public string SpecemenType { get; set; }
        public int Level { get; set; }
        public DateTimeOffset TestTime { get; set; }
        public string TestType { get; set; }
        public bool HasFlag { get; set; }
        public List<TestItemSimDTO> TestItemSimDTOList { get; set; }
    }
}
