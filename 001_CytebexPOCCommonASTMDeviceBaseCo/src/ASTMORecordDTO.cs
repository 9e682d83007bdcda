using System;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    // The Order ASTM DTO
    public class ASTMORecordDTO : ASTMBaseRecordDTO
    {
        
        /// <summary>
        /// Gets or sets the Universal Test ID
        /// ASIC: O
        /// </summary>
        public string UniversalTestID { get; set; }

        /// <summary>
        /// Get or sets the condensed code
        /// And it records the assay name, the sample type, the defined lot, the defined result type. 
        /// </summary>
        public string LocalCode { get; set; }

        /// <summary>
        /// Gets or sets the ordered date and time
        /// </summary>
        public DateTime OrderedDateTime { get; set; }

        /// <summary>
        /// Gets or sets the collector id.
        /// ASIC: O
        /// </summary>
        public string CollectorID { get; set; }

        /// <summary>
        /// Gets or sets the ordering physician.
        /// ASIC: O
        /// </summary>
        public string OrderingPhysician { get; set; }

        /// <summary>
        /// Gets or sets the report type.
        /// ASIC: O
        /// </summary>
        public string ReportType { get; set; }

    }
}
