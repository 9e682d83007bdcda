/*
 * Reports a device's current status inside a DST element. It holds the status time, the new
 * observation, event and DFE quantities, a condition code, and the update times of the
 * observation, event, operator, patient, DFE and lot lists. WriteXml writes all eleven values as
 * DST.-prefixed children in a fixed order, whether or not they validate. ReadXml fills them back
 * in by the same names until the closing DST tag. Validate checks only three core values.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    /// <summary>
    /// Device Status item for getting the status of a Measurement system device
    /// Contains the following tracking items:
    ///     1. Changes in the number of new observations
    ///     2. Total New Events
    ///     3. Changes in Condition of the Device
    ///     4. Observations List update time
    ///     5. Events List update time
    ///     6. Operator List update time
    ///     7. Patient List update time
    /// </summary>
    public class DeviceStatusItem : POCT1MessageItem
    {
        // Item tag
        private const string ITEM_TAG = "DST";

        // Attribute tag names
        private const string STATUS_TIME_TAG = "status_dttm";
        /// <summary>
        /// The torrelix_ tags below are custom extensions that are not validated.
        /// </summary>
        private const string NEW_OBSERVATION_QTY_TAG = "new_observations_qty";
        private const string NEW_EVENTS_QTY_TAG = "new_events_qty";
        private const string CONDITION_CODE_TAG = "condition_cd";
        private const string OBSERVATION_UPDATE_TIME_TAG = "observations_update_dttm";
        private const string EVENTS_UPDATE_TIME_TAG = "events_update_dttm";
        private const string OPERATOR_UPDATE_TIME_TAG = "operators_update_dttm";
        private const string PATIENT_UPDATE_TIME_TAG = "patients_update_dttm";
        private const string TORRELIX_NEW_DFE_QTY_TAG = "torrelix_new_DFE_qty";
        private const string TORRELIX_DFE_UPDATE_TIME_TAG = "torrelix_DFE_update_dttm";
        private const string TORRELIX_LOTLIST_UPDATE_TIME_TAG = "torrelix_lotlist_update_dttm";

        /// <summary>
        /// Every value starts as an empty instance, so a status built without setting the extension
        /// fields still writes an element for each of them.
        /// </summary>
        public DeviceStatusItem()
        {
            StatusTime = new HL7V3_TS();
            NewObservationsQty = new HL7V3_INT();
            NewEventsQty = new HL7V3_INT();
            ConditionCode = new HL7V3_CV();
            ObservationsUpdateTime = new HL7V3_TS();
            EventsUpdateTime = new HL7V3_TS();
            OperatorsUpdateTime = new HL7V3_TS();
            PatientsUpdateTime = new HL7V3_TS();
            TorrelixNewDFEQty = new HL7V3_INT();
            TorrelixDFEUpdateTime = new HL7V3_TS();
            TorrelixLotListUpdateTime = new HL7V3_TS();
        }

        public HL7V3_TS StatusTime { get; set; }
        public HL7V3_INT NewObservationsQty { get; set; }
        public HL7V3_INT NewEventsQty { get; set; }
        public HL7V3_CV ConditionCode { get; set; }
        public HL7V3_TS ObservationsUpdateTime { get; set; }
        public HL7V3_TS EventsUpdateTime { get; set; }
        public HL7V3_TS OperatorsUpdateTime { get; set; }
        public HL7V3_TS PatientsUpdateTime { get; set; }
        public HL7V3_INT TorrelixNewDFEQty { get; set; }
        public HL7V3_TS TorrelixDFEUpdateTime { get; set; }
        public HL7V3_TS TorrelixLotListUpdateTime { get; set; }

        /// <summary>
        /// Passes only when the status time, new-observation count and condition code all pass;
        /// &amp;= keeps evaluating after a failure. NewEventsQty and every update time are written
        /// but not checked here.
        /// </summary>
        public override bool Validate()
        {
            bool ok = StatusTime.Validate();

            ok &= NewObservationsQty.Validate();

            ok &= ConditionCode.Validate();
            
            return ok;
        }
        
        /// <summary>
        /// No field is filtered by its own Validate here, unlike the optional fields of DeviceItem,
        /// so empty values still produce elements. The order is status time, the two standard
        /// counts, condition code, the four standard update times, then the three extension values.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            writer.WriteStartElement(ITEM_TAG + "." + STATUS_TIME_TAG);
            StatusTime.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + NEW_OBSERVATION_QTY_TAG);
            NewObservationsQty.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + NEW_EVENTS_QTY_TAG);
            NewEventsQty.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + CONDITION_CODE_TAG);
            ConditionCode.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + OBSERVATION_UPDATE_TIME_TAG);
            ObservationsUpdateTime.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + EVENTS_UPDATE_TIME_TAG);
            EventsUpdateTime.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + OPERATOR_UPDATE_TIME_TAG);
            OperatorsUpdateTime.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + PATIENT_UPDATE_TIME_TAG);
            PatientsUpdateTime.WriteXml(writer);
            writer.WriteEndElement();

            // Custom POCT data
            writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_NEW_DFE_QTY_TAG);
            TorrelixNewDFEQty.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_DFE_UPDATE_TIME_TAG);
            TorrelixDFEUpdateTime.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_LOTLIST_UPDATE_TIME_TAG);
            TorrelixLotListUpdateTime.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Stops at the end element named DST. Input order does not matter because each child is
        /// dispatched by name, and a name that appears twice calls the same property's ReadXml
        /// again.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                if ((reader.NodeType == XmlNodeType.EndElement) && (reader.Name == ITEM_TAG))
                {
                    break;
                }
                // Read off the msg convention string, if present
                string tag = reader.LocalName;
                int index = tag.IndexOf('.');
                tag = tag.Substring(index + 1);
                string ignoredString;

                switch (tag)
                {
                    case STATUS_TIME_TAG:
                        StatusTime.ReadXml(reader);
                        break;

                    case NEW_OBSERVATION_QTY_TAG:
                        NewObservationsQty.ReadXml(reader);
                        break;

                    case NEW_EVENTS_QTY_TAG:
                        NewEventsQty.ReadXml(reader);
                        break;

                    case CONDITION_CODE_TAG:
                        ConditionCode.ReadXml(reader);
                        break;

                    case OBSERVATION_UPDATE_TIME_TAG:
                        ObservationsUpdateTime.ReadXml(reader);
                        break;

                    case EVENTS_UPDATE_TIME_TAG:
                        EventsUpdateTime.ReadXml(reader);
                        break;

                    case OPERATOR_UPDATE_TIME_TAG:
                        OperatorsUpdateTime.ReadXml(reader);
                        break;

                    case PATIENT_UPDATE_TIME_TAG:
                        PatientsUpdateTime.ReadXml(reader);
                        break;

                    // Extension names are matched after prefix stripping like the standard ones,
                    // so DST.torrelix_new_DFE_qty reaches TorrelixNewDFEQty. The string switch
                    // compares case-sensitively, so torrelix_new_dfe_qty would fall to the default
                    // branch.
                    case TORRELIX_NEW_DFE_QTY_TAG:
                        TorrelixNewDFEQty.ReadXml(reader);
                        break;

                    case TORRELIX_DFE_UPDATE_TIME_TAG:
                        TorrelixDFEUpdateTime.ReadXml(reader);
                        break;

                    case TORRELIX_LOTLIST_UPDATE_TIME_TAG:
                        TorrelixLotListUpdateTime.ReadXml(reader);
                        break;

                    // Unrecognised names are consumed, logged as a warning and skipped.
                    default:
                        ignoredString = ReadUnknownElement(reader);

                        TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Device Status item: " + ignoredString);

                        break;
                }
            }
        }
    }
}
