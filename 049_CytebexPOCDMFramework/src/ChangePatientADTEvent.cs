/*
 * Serializable event carrying one patient ADT primary key, named PatientADT_PKID.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class ChangePatientADTEvent
    {
        public ChangePatientADTEvent()
        { }
        [DataMember]
        public long PatientADT_PKID { get; set; }
    }
}
