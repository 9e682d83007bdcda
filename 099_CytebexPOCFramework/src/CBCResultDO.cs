using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Test results and flags are name, value and unit parameters. Both lists may be null.
    /// </summary>
    public class CBCResultDO : EventMessageDO 
    {
        /// <summary>
        /// Pass/FAIL Test
        /// </summary>
        public bool Passed { get; set; }

        /// <summary>
        /// Error Text
        /// </summary>
        public String ErrorText { get; set; }
        
        /// <summary>
        /// Patient ID
        /// </summary>
        public String PatientID { get; set; }
        
        /// <summary>
        /// Timestamp of test event
        /// </summary>
        public DateTime DateTimeOfTest { get; set; }

        /// <summary>
        /// CBC Results 
        /// IDs 1-24  and 41-53
        /// Others Pending
        /// /// </summary>
        public List<MessageParameterDO> CBCResultList { get; set; }

        /// <summary>
        /// If there are any flags to record 
        /// </summary>
        public List<MessageParameterDO> CBCFlagsList { get; set; }
    }
}
