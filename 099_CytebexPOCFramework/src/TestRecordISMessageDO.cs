/*
 * Carries one test record with its patient ADT data and panel. The constructor fills every member,
 * so none starts null: empty record, ADT and panel objects; Loinc and Snomed set to the string
 * "FALSE"; and MessageType set to "ORUR31".
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class TestRecordISMessageDO : BaseISMessageDO
    {
        public TestRecordISMessageDO()
        {
            TestResult = new TestRecordDO();
            Adt = new PatientADTDO();
            Panel = new PanelDO();
            Loinc = "FALSE";
            Snomed = "FALSE";
            this.MessageType = "ORUR31";
        }

        public TestRecordDO TestResult { get; set; }

        public PatientADTDO Adt { get; set; }

        public string MessageType { get; set; }

        public PanelDO Panel { get; set; }

        public string Loinc { get; set; }

        public string Snomed { get; set; }
    }
}
