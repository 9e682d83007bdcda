/*
 * Search result for one operator, derived from BaseDTO, with each property's serialized name set
 * explicitly. Name parts, full name and home location are kept as separate strings.
 */
using System.Runtime.Serialization;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorSearchDTO : BaseDTO
    {
        [DataMember(IsRequired = true, Name = "OperatorID")]
        public string id { get; set; }
        /// <summary>
        /// cell builds a new three-item array on every read, holding operator ID, full name and
        /// home location in that order; it has no setter.
        /// </summary>
        [DataMember(IsRequired = true, Name = "Cell")]
          public string[] cell { get { return new string[] { OperatorID, FullName, HomeLocation }; } }

        [DataMember(IsRequired = true, Name = "OperatorID")]
        public string OperatorID { get; set; }
        [DataMember(IsRequired = true, Name = "fullName")]
        public string FullName { get; set; }
        [DataMember(IsRequired = true, Name = "firstName")]
        public string FirstName { get; set; }
        [DataMember(IsRequired = true, Name = "middleName")]
        public string MiddleName { get; set; }
        [DataMember(IsRequired = true, Name = "lastName")]
        public string LastName { get; set; }
        [DataMember(IsRequired = true, Name = "homeLocation")]
        public string HomeLocation { get; set; }

        /// <summary>
        /// Returns the same three values comma-separated with a trailing newline, e.g. "7,Ann
        /// Lee,Main\n". When GridData.ToString lists such rows, it adds a further ",\n" after each
        /// one.
        /// </summary>
        public override string ToString()
        {
            string resp = string.Format("{0},{1},{2}\n", OperatorID, FullName, HomeLocation);
            return resp;
        }
    }
}
