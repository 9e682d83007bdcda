/*
 * Holds a lot's RCM status and QC dates, keyed by id, with a list of RCMProfileDTO entries that
 * may be null.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public class CartridgeLotRCMStatusDTO
    {
        public string id { get; set; }
        public string RCMStatus { get; set; }
        public string InServiceDate { get; set; }
        public string InitialQCPassDate { get; set; }
        public string LastQCPassDate { get; set; }
        public string NextQCDueDate { get; set; }
        public List<RCMProfileDTO> RCMProfileList { get; set; }
    }
}
