using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Feedback entry with its content rows. DFEContentList is null until assigned.
    /// </summary>
    public class DFEEntryDTO
    {
        public string Code { get; set; }
        /// <summary>
        /// PCDB C1 (or C2) S3 D0: PCDB: <b>PCDBOperatorID/C2..C/*</b> unchanged
        ///  C1: <b>sistaOperatorID/C1..C/BioNationalID/SUPL_A</b>
        ///  C2: <b>sistdOperatorID/C2..C/FTestedBy/SUPL_A</b>        
        /// </summary>
        public string CreatorID { get; set; }
        public string CreatorName { get; set; }

        public Nullable<DateTimeOffset> CreateTime { get; set; }
        public string VersionNum { get; set; }
        public List<DFEContentDTO> DFEContentList { get; set; }
        public ValidationCode Status { get; set; }
        public OperatorInputDTO OperatorInput { get; set; } 
        // the location whose operators' feedback the operator manager updates
        public string LocationID { get; set; }
    }
}
