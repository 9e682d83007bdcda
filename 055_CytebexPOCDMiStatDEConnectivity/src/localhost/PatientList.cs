/*
 * Extends the partial PatientList with a DataSet holding the patient list data.
 */
namespace Cytebex.POC.DM.iStatDEConnectivity.localhost
{
    using System.Xml.Serialization;
    using System.Data;
    public partial class PatientList
    {
        public DataSet patientListNode { get; set; }
    }

}
