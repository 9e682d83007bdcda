/*
 * Holds the outcome of one automated test: its input text and data, expected and actual results,
 * success, severity, duration and failure reason, plus the module path.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class AutoTestStatus
    {
        enum AutoTestSeverity
        {
            High = 0,
            Low = 1
        }
        public String TestInput { get; set; }
        public Boolean Success { get; set; }
        /// <summary>
        /// Stored as a plain Int32; the private enum above maps High to 0 and Low to 1.
        /// </summary>
        public Int32 Severity { get; set; }
        public Int32 Duration { get; set; }
        public String Expected { get; set; }
        public String Actual { get; set; }
        public String FailedReason { get; set; }
        public Object InputData { get; set; }

        public String ModuleFullPath { get; set; }
    }
}
