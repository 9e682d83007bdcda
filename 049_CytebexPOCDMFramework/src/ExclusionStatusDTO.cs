using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Used to hold the exclusion status.
    /// </summary>
    public class ExclusionStatusDTO
    {
        /// <summary>
        /// If the result is "acknowledged."
        /// </summary>
        public bool Acknowledged { get; set; }

        /// <summary>
        /// Result status.
        /// </summary>
        public string ResultStatus { get; set; }
    }
}
