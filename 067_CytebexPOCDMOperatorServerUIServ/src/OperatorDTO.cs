/*
 * Defines the row shape of one operator as sent to the UI grid. Members marked DataMember are
 * written under the given lower-camel names and are all required. id and certificates carry no
 * DataMember attribute, so data contract serialization leaves them out. Most values, including
 * dates and flags, are held as strings.
 */
using Cytebex.POC.DM.Framework;
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    [DataContract]
    [Serializable]
    public class OperatorDTO : BaseDTO
    {
        /// <summary>
        /// No DataMember attribute, so this row id does not appear in the data contract output.
        /// </summary>
        public string id { get; set; }
        [DataMember(IsRequired = true, Name = "checkbox")]
        public bool checkbox { get; set; }
        [DataMember(IsRequired = true, Name = "alert")]
        public string alert { get; set; }
        [DataMember(IsRequired = true, Name = "firstName")]
        public string firstName { get; set; }
        [DataMember(IsRequired = true, Name = "middleName")]
        public string middleName { get; set; }
        [DataMember(IsRequired = true, Name = "lastName")]
        public string lastName { get; set; }
        [DataMember(IsRequired = true, Name = "operatorID")]
        public string OperatorID { get; set; }
        /// <summary>
        /// A numeric key, unlike the string OperatorID; the load handler reads it from the first
        /// row to fetch that operator's detail.
        /// </summary>
        [DataMember(IsRequired = true, Name = "operatorPKID")]
        public long OperatorPKID { get; set; }
        [DataMember(IsRequired = true, Name = "role")]
        public string role { get; set; }
        [DataMember(IsRequired = true, Name = "location")]
        public string location { get; set; }      
        [DataMember(IsRequired = true, Name = "email")]
        public string email { get; set; }
        [DataMember(IsRequired = true, Name = "certified")]
        public string certified { get; set; }
        [DataMember(IsRequired = true, Name = "expirationDate")]
        public string expirationDate { get; set; }
        [DataMember(IsRequired = true, Name = "lockout")]
        public string lockout { get; set; }
        [DataMember(IsRequired = true, Name = "active")]
        public string active { get; set; }
        /// <summary>
        /// Not part of the data contract, so it is available only to code that reads the object
        /// directly.
        /// </summary>
        public CertificateDTO[] certificates { get; set; }

        /// <summary>
        /// Produces a single text form of the row's values, mixing newline and tab separators.
        /// </summary>
        public override string ToString()
        {
            return string.Format("row.id={0}\nchecked={0}\t tag={1}\alert={2}\tfirstName={3}\tmiddleName={4}\tlastName={5}\tlocation={6}\temail={7}\tcert={8}\texpd={9}\tlock={10}"
                , id, alert, firstName, middleName, lastName, OperatorID, location, email, certified, expirationDate, location);
        }
    }
}
