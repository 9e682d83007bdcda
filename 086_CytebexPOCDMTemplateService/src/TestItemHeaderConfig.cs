/*
 * TestItemHeaderConfig supplies the column headers for a test-result table. Five static header
 * objects are created once and shared. Each call returns a new list of them in a fixed display
 * order.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class TestItemHeaderConfig
    {
        /// <summary>
        /// These static instances are reused by every list returned, so changing a field on one
        /// affects all later callers.
        /// </summary>
        private static TestItemHeaderDTO _Analyte = new TestItemHeaderDTO { ID = "Analyte", Title = TestRecordConstants.Analyte_Title, Align = "left" };
        private static TestItemHeaderDTO _Value = new TestItemHeaderDTO { ID = "Value", Title = TestRecordConstants.Value_Title, Align = "center" };
        private static TestItemHeaderDTO _Unit = new TestItemHeaderDTO { ID = "Unit", Title = TestRecordConstants.Unit_Title, Align = "left" };
        private static TestItemHeaderDTO _Range = new TestItemHeaderDTO { ID = "Range ", Title = TestRecordConstants.Range_Title, Align = "left" };
        private static TestItemHeaderDTO _Flag = new TestItemHeaderDTO { ID = "Flag ", Title = TestRecordConstants.Flag_Title, Align = "left" };

        public static List<TestItemHeaderDTO> GetTestItemHeader()
        {
            // Each call builds a new list, so callers may add, remove or reorder entries without
            // affecting other callers.
            return  TestResultHeader;
        }
        static List<TestItemHeaderDTO> TestResultHeader
        {
            get
            {
                // Display order differs from declaration order: Flag comes second, right after
                // Analyte, and Range comes last.
                return new List<TestItemHeaderDTO>() {    _Analyte, _Flag, _Value, _Unit , _Range  };
            }
        }


    }
}
