/*
 * Maps a QUERY element holding a query code and patient criteria: an ID, a name and a birth date.
 * Only the query code decides validity. On write the query code is always emitted. The criteria
 * follow a fallback: a patient ID that validates is written alone; otherwise the name and the
 * birth date are each written if they validate. Reading accepts any of the four children in any
 * order and throws on others.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1CustomMessageItems
{
    public class QueryItem : POCT1CustomMessageItem
    {
        #region Tags

        private const string ITEM_TAG = "QUERY";
        private const string QUERY_CODE_TAG = "query_cd";
        private const string PATIENT_ID_TAG = "patient_id";
        private const string PATIENT_NAME_TAG = "patient_name";
        private const string BIRTH_DATE_TAG = "patient_birth_date";

        #endregion

        #region Constructors

        public QueryItem() : base()
        {
            QueryCode = new HL7V3_CV();
            PatientID = new HL7V3_ST();
            PatientName = new HL7V3_PN();
            PatientBirthDate = new HL7V3_TS();
        }

        #endregion

        #region Properties

        public HL7V3_CV QueryCode { get; set; }
        public HL7V3_ST PatientID { get; set; }
        public HL7V3_PN PatientName { get; set; }
        public HL7V3_TS PatientBirthDate { get; set; }

        #endregion

        #region Operations

        public override bool Validate()
        {
            // Patient criteria do not affect validity, so a query with a valid code and no
            // criteria at all passes.
            bool isValid = QueryCode.Validate();
   
            return isValid;
        }

        #endregion

        #region Read/Write 

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);
            
            writer.WriteStartElement(ITEM_TAG + "." + QUERY_CODE_TAG);
            QueryCode.WriteXml(writer);
            writer.WriteEndElement();

            // With a valid ID and a valid name, only QUERY.patient_id follows the query code and
            // the name is dropped. With an invalid ID, a valid name and a failing birth date, only
            // QUERY.patient_name follows it.
            if (PatientID.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + PATIENT_ID_TAG);
                PatientID.WriteXml(writer);
                writer.WriteEndElement();
            }
            else
            {
                if (PatientName.Validate())
                {
                    writer.WriteStartElement(ITEM_TAG + "." + PATIENT_NAME_TAG);
                    PatientName.WriteXml(writer);
                    writer.WriteEndElement();
                }

                // The birth date is checked on its own, not tied to the name, so either one, both
                // or neither may appear.
                if (PatientBirthDate.Validate())
                {
                    writer.WriteStartElement(ITEM_TAG + "." + BIRTH_DATE_TAG);
                    PatientBirthDate.WriteXml(writer);
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                if ((reader.NodeType == XmlNodeType.EndElement) && (reader.Name == ITEM_TAG))
                {
                    return;
                }

                // "QUERY.patient_birth_date" has its period at index 5, so Substring(6) gives
                // "patient_birth_date".
                string tagName = reader.LocalName;
                int periodIndex = tagName.IndexOf('.');
                tagName = tagName.Substring(periodIndex + 1);
  
                switch (tagName)
                {
                    case QUERY_CODE_TAG:
                        QueryCode.ReadXml(reader);
                        break;

                    case PATIENT_ID_TAG:
                        PatientID.ReadXml(reader);
                        break;

                    case PATIENT_NAME_TAG:
                        PatientName.ReadXml(reader);
                        break;

                     case BIRTH_DATE_TAG:
                        PatientBirthDate.ReadXml(reader);
                        break;

                    // An unrecognized child throws. Values read before it stay set on the item.
                    default:
                        throw new Exception("Invalid Attribute: " + reader.LocalName);
                }
            }
        }

        #endregion
    }
}
