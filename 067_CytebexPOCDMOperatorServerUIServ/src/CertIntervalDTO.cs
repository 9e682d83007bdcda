/*
 * Data contract for one certification interval choice, with camel-case serialized names. Each
 * entry holds a display name plus both a day count and a month count for the same interval, and
 * all three members are required when serialized.
 */
using System.Runtime.Serialization;
namespace Cytebex.POC.DM.OperatorServerUIService
{
    [DataContract]
    public class CertIntervalDTO
    {
        /// <summary>
        /// cert Interval name, e.g. "1 year", "90 days"
        /// </summary>
        [DataMember(IsRequired = true, Name = "name")]
        public string Name { get; set; }
        /// <summary>
        /// interval in days, used to calculate date
        /// </summary>
        [DataMember(IsRequired = true, Name = "intervalByDay")]
        public int intervalByDay { get; set; }
        /// <summary>
        /// interval in months
        /// </summary>
        [DataMember(IsRequired = true, Name = "intervalByMonth")]
        public int intervalByMonth { get; set; }
    }
}
