/*
 * Serialises and parses the UPD segment: an action code followed by a list of either operator
 * (OPR) or patient (PT) items. The constructor flag fixes which list exists and which one Validate
 * and WriteXml use; the other list stays null. ReadXml consumes children until the closing UPD
 * tag, appends each OPR or PT element to its list in document order, and logs unknown children.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class UpdateActionItem : POCT1MessageItem
    {
        private const string ITEM_TAG = "UPD";

        private const string ACTION_CODE_TAG = "action_cd";

        /// <summary>
        /// Set only by the constructor and never changed by ReadXml, so the kind of list must be
        /// known before parsing.
        /// </summary>
        private bool updateOperatorList;
        public UpdateActionItem(bool operatorUpdate)
        {
            ActionCode = new HL7V3_CS();
            updateOperatorList = operatorUpdate;

            // Only the selected list is created, so Operators is null for a patient update and
            // Patients is null for an operator update.
            if (operatorUpdate)
            {
                Operators = new List<OperatorItem>();
            }
            else
            {
                Patients = new List<PatientItem>();
            }
        }

        public HL7V3_CS ActionCode { get; set; }
        public List<OperatorItem> Operators { get; set; }
        public List<PatientItem> Patients { get; set; }
        public override bool Validate()
        {
            bool status = ActionCode.Validate();

            // An update must carry at least one entry: an empty list forces false even when the
            // action code is valid. Otherwise every entry is validated.
            if (updateOperatorList)
            {
                if (Operators.Count > 0)
                {
                    foreach (OperatorItem item in Operators)
                    {
                        status &= item.Validate();
                    }
                }
                else
                {
                    // Assigns rather than combines, so the result is false whatever the action
                    // code check returned.
                    status = false;
                }
            }
            else
            {
                if (Patients.Count > 0)
                {
                    foreach (PatientItem item in Patients)
                    {
                        status &= item.Validate();
                    }
                }
                else
                {
                    status = false;
                }
            }

            return status;
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            writer.WriteStartElement(ITEM_TAG + "." + ACTION_CODE_TAG);
            ActionCode.WriteXml(writer);
            writer.WriteEndElement();

            // Writes one OPR or PT element per entry, in list order, after the action code; an
            // empty list writes only the action code.
            if (updateOperatorList)
            {
                foreach (OperatorItem item in Operators)
                {
                    item.WriteXml(writer);
                }
            }
            else
            {
                foreach (PatientItem item in Patients)
                {
                    item.WriteXml(writer);
                }
            }

            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    break;
                }
                else
                {
                    string elementId = reader.LocalName;

                    int pos = elementId.IndexOf('.');
                    // UPD.action_cd reduces to action_cd. OPR and PT contain no dot, so IndexOf
                    // gives -1 and Substring(0) keeps them whole to match their cases.
                    elementId = elementId.Substring(pos + 1);

                    switch (elementId)
                    {
                        case ACTION_CODE_TAG:
                            ActionCode.ReadXml(reader);
                            break;

                        // Each OPR or PT occurrence becomes a new entry appended to its list.
                        case "OPR":
                            OperatorItem op = new OperatorItem();
                            op.ReadXml(reader);
                            Operators.Add(op);
                            break;

                        case "PT":
                            PatientItem pt = new PatientItem();
                            pt.ReadXml(reader);
                            Patients.Add(pt);
                            break;

                        // Unknown children are logged and skipped, not stored.
                        default:
                            string xmlText = ReadUnknownElement(reader);
                            TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Update Action item: " + xmlText);
                            break;

                    }
                }

            }
        }
    }
}
