/*
 * Models the SVC segment of a result. It holds scalar HL7 V3 fields (role code, observation time,
 * status, reason, sequence number, torrelix status), then either a patient (PT) or a
 * control/calibration (CTC) item, then optional operator, order, specimen, reagent, critical
 * notification, environment, result note and note items. The constructor flag decides whether PT
 * or CTC exists, and Validate and WriteXml follow that flag. ReadXml dispatches each child element
 * on the part of its name after the first dot and collects repeatable items into lists. Any
 * unrecognised element is kept as raw text in UnknownItems and a warning is logged.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Common.POCT1CustomMessageItems;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class ServiceItem : POCT1MessageItem
    {
        /// <summary>
        /// Child element names are ITEM_TAG, a dot and one of the suffixes below, for example
        /// SVC.observation_dttm; ReadXml matches on the suffix alone.
        /// </summary>
        private const string ITEM_TAG = "SVC";

        /// <summary>
        /// Picks the patient or the calibration branch in Validate and WriteXml. It is set by the
        /// constructor and changed by ReadXml when a PT or CTC element arrives.
        /// </summary>
        private bool _isPatientResult;

        private const string ROLE_CODE_TAG = "role_cd";
        private const string OBSERVATION_TIME_TAG = "observation_dttm";
        private const string STATUS_CODE_TAG = "status_cd";
        private const string REASON_CODE_TAG = "reason_cd";
        private const string SEQUENCE_NUMBER_TAG = "sequence_nbr";
        private const string TORRELIX_STATUS_CODE_TAG = "torrelix_status";

        public ServiceItem(bool patientResults)
        {
            _isPatientResult = patientResults;
            RoleCode = new HL7V3_CS();
            ObservationTime = new HL7V3_TS();
            StatusCode = new HL7V3_CS();
            ReasonCode = new HL7V3_CS();
            SequenceNumber = new HL7V3_INT();
            TorrelixStatus = new HL7V3_CS();
            Operator = new OperatorItem();
            Order = new OrderItem();
            Specimen = new SpecimenItem();
            // Lists start empty rather than null, so the Count checks and the Add calls in ReadXml
            // work on a freshly built item.
            Reagent = new List<ReagentItem>();
            Note = new List<NoteItem>();
            CriticalNotification = new CriticalNotificationItem();
            Environment = new EnvironmentItem();
            ResultNotes = new List<ResultNoteItem>();
            UnknownItems = new List<UnknownItem>();

            // Only the branch matching patientResults is created; the other property stays null,
            // so the same flag must be consulted before touching Patient or Calibration.
            if (patientResults)
            {
                Patient = new PatientItem();
            }
            else
            {
                Calibration = new ControlCalibrationItem();
            }
        }

        public HL7V3_CS RoleCode { get; set; }
        public HL7V3_TS ObservationTime { get; set; }
        public HL7V3_CS StatusCode { get; set; }
        public HL7V3_CS ReasonCode { get; set; }
        public HL7V3_INT SequenceNumber { get; set; }
        public HL7V3_CS TorrelixStatus { get; set; }
        public PatientItem Patient { get; set; }
        public ControlCalibrationItem Calibration { get; set; }
        public OperatorItem Operator { get; set; }
        public OrderItem Order { get; set; }
        public SpecimenItem Specimen { get; set; }
        public List<ReagentItem> Reagent { get; set; }
        public List<NoteItem> Note { get; set; }
        public CriticalNotificationItem CriticalNotification { get; set; }
        public EnvironmentItem Environment { get; set; }
        public List<ResultNoteItem> ResultNotes { get; set; }
        public List<UnknownItem> UnknownItems { get; set; }

        /// <summary>
        /// Role code, observation time and torrelix status are required; other scalar fields are
        /// optional and not checked here. Each check runs even after a failure because of the
        /// non-short-circuit &amp;=.
        /// </summary>
        public override bool Validate()
        {
            bool status = RoleCode.Validate();
            status &= ObservationTime.Validate();
            status &= TorrelixStatus.Validate();

            if (_isPatientResult)
            {
                status &= Patient.Validate();
            }
            else
            {
                status &= Calibration.Validate();
            }

            // Each reagent must validate; an empty list adds nothing and does not fail the item.
            if (Reagent.Count > 0)
            {
                foreach (ReagentItem item in Reagent)
                {
                    status &= item.Validate();
                }
            }

            if (Operator != null)
            {
                status &= Operator.Validate();
            }

            if (Note != null && Note.Count > 0)
            {
                foreach (NoteItem item in Note)
                {
                    status &= item.Validate();
                }
            }

            return status;
        }

        /// <summary>
        /// Emits child elements in a fixed order: required role code and observation time, optional
        /// status, reason and sequence number, required torrelix status, then PT or CTC, then optional
        /// segments and lists.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            writer.WriteStartElement(ITEM_TAG + "." + ROLE_CODE_TAG);
            RoleCode.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + OBSERVATION_TIME_TAG);
            ObservationTime.WriteXml(writer);
            writer.WriteEndElement();

            // Optional scalars are written only when they validate, so an unset status, reason or
            // sequence number produces no empty element.
            if (StatusCode.Validate() == true)
            {
                writer.WriteStartElement(ITEM_TAG + "." + STATUS_CODE_TAG);
                StatusCode.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (ReasonCode.Validate() == true)
            {
                writer.WriteStartElement(ITEM_TAG + "." + REASON_CODE_TAG);
                ReasonCode.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (SequenceNumber.Validate() == true)
            {
                writer.WriteStartElement(ITEM_TAG + "." + SEQUENCE_NUMBER_TAG);
                SequenceNumber.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_STATUS_CODE_TAG);
            TorrelixStatus.WriteXml(writer);
            writer.WriteEndElement();

            // Exactly one of PT or CTC is written, chosen by the same flag that decided which one
            // exists.
            if (_isPatientResult)
            {
                Patient.WriteXml(writer);
            }
            else
            {
                Calibration.WriteXml(writer);
            }

            // Each optional child segment is written only when its own Validate passes, so one
            // that fails its check leaves no element in the output.
            if (Operator.Validate() == true)
            {
                Operator.WriteXml(writer);
            }

            if (Order.Validate() == true)
            {
                Order.WriteXml(writer);
            }

            if (Specimen.Validate() == true)
            {
                Specimen.WriteXml(writer);
            }

            // Repeatable items become one element per list entry, in list order. Result notes
            // always come before notes, whatever order they were read in.
            if (Reagent.Count > 0)
            {
                foreach (ReagentItem item in Reagent)
                {
                    item.WriteXml(writer);
                }
            }

            if (CriticalNotification.Validate() == true)
            {
                CriticalNotification.WriteXml(writer);
            }

            if (Environment.Validate() == true)
            {
                Environment.WriteXml(writer);
            }

            if (ResultNotes.Count > 0)
            {
                foreach (ResultNoteItem item in ResultNotes)
                {
                    item.WriteXml(writer);
                }
            }

            if (Note.Count > 0)
            {
                foreach (NoteItem item in Note)
                {
                    item.WriteXml(writer);
                }
            }

            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
            // Consumes nodes until the closing SVC tag, so on return the reader sits on that end
            // element.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    break;
                }
                else
                {
                    // Drops everything up to the first dot, so SVC.role_cd becomes role_cd. A
                    // dotless name such as PT gives IndexOf -1 and Substring(0), so it stays whole
                    // and matches its case.
                    string elementId = reader.LocalName;

                    int pos = elementId.IndexOf('.');
                    elementId = elementId.Substring(pos + 1);

                    switch (elementId)
                    {
                        case ROLE_CODE_TAG:
                            RoleCode.ReadXml(reader);
                            break;

                        case OBSERVATION_TIME_TAG:
                            ObservationTime.ReadXml(reader);
                            break;

                        case STATUS_CODE_TAG:
                            StatusCode.ReadXml(reader);
                            break;

                        case REASON_CODE_TAG:
                            ReasonCode.ReadXml(reader);
                            break;

                        case SEQUENCE_NUMBER_TAG:
                            SequenceNumber.ReadXml(reader);
                            break;

                        case TORRELIX_STATUS_CODE_TAG:
                            TorrelixStatus.ReadXml(reader);
                            break;

                        // Reading PT or CTC also sets the flag, so a later WriteXml emits the
                        // branch that was actually received.
                        case "PT":
                            Patient.ReadXml(reader);
                            _isPatientResult = true;
                            break;

                        case "CTC":
                            Calibration.ReadXml(reader);
                            _isPatientResult = false;
                            break;

                        case "OPR":
                            Operator.ReadXml(reader);
                            break;

                        case "ORD":
                            Order.ReadXml(reader);
                            break;

                        case "SPC":
                            Specimen.ReadXml(reader);
                            break;

                        // RGT, NTE and RSN may repeat; each occurrence is parsed into a new item
                        // and appended, keeping document order.
                        case "RGT":
                            ReagentItem newReagent = new ReagentItem();
                            newReagent.ReadXml(reader);
                            Reagent.Add(newReagent);
                            break;

                        case "NTE":
                            NoteItem newNote = new NoteItem();
                            newNote.ReadXml(reader);
                            Note.Add(newNote);
                            break;

                        case "CRN":
                            CriticalNotification.ReadXml(reader);
                            break;

                        case "ENV":
                            Environment.ReadXml(reader);
                            break;

                        case "RSN":
                            ResultNoteItem item = new ResultNoteItem();
                            item.ReadXml(reader);
                            ResultNotes.Add(item);
                            break;

                        // Anything unrecognised is kept as raw XML text in UnknownItems and logged
                        // rather than rejected; WriteXml does not write these items back.
                        default:
                            string xmlText = ReadUnknownElement(reader);
                            UnknownItem unknownItem = new UnknownItem();
                            unknownItem.ItemText.V = xmlText;
                            UnknownItems.Add(unknownItem);

                            TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received: " + xmlText);
                            break;
                    }
                }
            }
        }
    }
}
