using System;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// An operator's certification for one method over a start and end time.
    /// </summary>
    public class OperatorCertificate
    {
        public string Institution { get; set; }
        public string Dept { get; set; }
        public string OperatorID { get; set; }
        public string OperatorName { get; set; }
        public string MethodID { get; set; }
        /// <summary>
        /// CertStart and CertEnd are plain DateTime values with no offset, unlike other time fields
        /// here.
        /// </summary>
        public DateTime CertStart { get; set; }
        public DateTime CertEnd { get; set; }
    }
}
