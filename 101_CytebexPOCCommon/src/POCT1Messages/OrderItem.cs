/*
 * Describes a POCT1 order (ORD) item, which can fill itself from a TestRecordDO before being
 * written. Populate takes the universal service id from the record's order (either a LOINC code or
 * the device's own id). When the record has no order, it uses the order number with fixed coding
 * values instead. In both cases it appends one translation carrying the panel name. WriteXml
 * writes all four fields unconditionally, while Validate checks only the universal service id.
 * ReadXml fills the same four fields from "ORD."-prefixed children until the closing ORD tag and
 * logs any other child.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.ConnectivityServicesEx;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class OrderItem : POCT1MessageItem
    {
        private const string ITEM_TAG = "ORD";
        private const string UNIVERSAL_SERVICE_ID_TAG = "universal_service_id";
        private const string ORDERING_PROVIDER_ID_TAG = "ordering_provider_id";
        private const string ORDER_ID_TAG = "order_id";
        private const string TORRELIX_ORDERING_PROVIDER_NAME_TAG = "torrelix_ordering_provider_name";
        /// <summary>
        /// This becomes the display name of the universal service id when the record has no order.
        /// </summary>
        private const String BULLDOG_CBC_CARTRIDGE = "CBC+";

        public OrderItem()
        {
            this.UniversalServiceId = new HL7V3_CE();
            this.OrderingProviderId = new HL7V3_ST();
            this.OrderId = new HL7V3_CV();
            this.TorrelixOrderProviderName = new HL7V3_ST();
        }

        public HL7V3_CE UniversalServiceId { get; set; }
        public HL7V3_ST OrderingProviderId { get; set; }
        public HL7V3_CV OrderId { get; set; }
        public HL7V3_ST TorrelixOrderProviderName { get; set; }

        /// <summary>
        /// Validates the Order item to make sure it has the required fields
        /// </summary>
        public override bool Validate()
        {
            // Only the universal service id is checked. The order id and provider fields do not
            // affect the result.
            bool validated = this.UniversalServiceId.Validate();
            return validated;
        }

        /// <summary>
        /// Populate the structure with data passed in as parameter
        /// </summary>
        /// <param name="testRecord">Contains the test data to be populated in the structure</param>
        /// <param name="loincSupport">Specifies if POCT1A supports LOINC codes or not</param>
        public void Populate(TestRecordDO testRecord, bool loincSupport)
        {
            // There are two paths. A record with an Order supplies the service id and provider
            // details from it, and a record without one falls through to the else branch further
            // down.
            if (testRecord.Order != null)
            {
                // A null or empty service id ends the method with a logged error and an exception.
                // In that case the service id, its translations and the provider and order id
                // fields are all left untouched.
                if (!String.IsNullOrEmpty(testRecord.Order.UniversalServiceID))
                {
                    // The LOINC code is used only when loincSupport is true and a code is found.
                    // Otherwise the device's own service id is sent under the "QUASALIA" system.
                    String loincCode = LoincManager.GetLOINCCode(testRecord.DeviceModelPKID,
                        testRecord.Order.UniversalServiceID, testRecord.SpecimenType);
                    // Both conditions must hold. For example, loincSupport true with no code found
                    // takes the else branch, and so does loincSupport false with a code found.
                    if (loincSupport && !loincCode.IsNullOrEmpty())
                    {
                        this.UniversalServiceId.V =
                            LoincManager.GetLOINCCode(testRecord.DeviceModelPKID,
                                                      testRecord.Order.UniversalServiceID, testRecord.SpecimenType);
                        this.UniversalServiceId.SN = "LN";
                    }
                    else
                    {
                        this.UniversalServiceId.V = testRecord.Order.UniversalServiceID;
                        this.UniversalServiceId.SN = "QUASALIA";
                    }
                    // Each call to Populate adds one more translation, so calling it twice on the
                    // same OrderItem leaves two entries in TRANSLTN.
                    var translation = new HL7V3_CV();
                    translation.V = testRecord.PanelName;
                    translation.SN = "QUASALIA";
                    translation.SV = "1.0";
                    this.UniversalServiceId.TRANSLTN.Add(translation);
                }
                else
                {
                    TraceLog.LogError(ObjectName.POCT1_TRACE,
                                     "MISSING TEST INFORMATION: Universal Service ID");
                    // The exception is thrown after logging, so the caller sees the missing
                    // service id. By this point the call has set nothing on the OrderItem.
                    throw new Exception("MISSING TEST INFORMATION: Universal Service ID");
                }

                // Each of these fields is set only when its source value is non-null. Otherwise it
                // keeps the object created in the constructor.
                if (testRecord.Order.OrderProviderID != null)
                    this.OrderingProviderId.V = testRecord.Order.OrderProviderID;

                if (testRecord.Order.AccessionNum != null)
                    this.OrderId.V = testRecord.Order.AccessionNum;

                if (testRecord.Order.OrderProviderID != null)
                    this.TorrelixOrderProviderName.V = testRecord.Order.ServiceProviderName;
            }
            else
            {
                // Without an order, the order id comes from the record's OrderNumber and the
                // service id gets fixed values. V is a single space, SN follows loincSupport ("LN"
                // or "QUASALIA"), SV is "1.0" and DN is the CBC+ constant.
                this.OrderId.V = testRecord.OrderNumber;
                this.UniversalServiceId.V = " ";
                this.UniversalServiceId.SN = loincSupport ? "LN" : "QUASALIA";
                this.UniversalServiceId.SV = "1.0";
                this.UniversalServiceId.DN = BULLDOG_CBC_CARTRIDGE;

                // This is the same translation as in the order path: the panel name under
                // "QUASALIA", version "1.0".
                var translation = new HL7V3_CV();
                translation.V = testRecord.PanelName;
                translation.SN = "QUASALIA";
                translation.SV = "1.0";
                this.UniversalServiceId.TRANSLTN.Add(translation);
            }
        }

        /// <summary>
        /// Writes the Order item out in XML for message transfer to the device
        /// </summary>
        /// <param name="writer">Output stream to write to</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Unlike most items, every field here is written without a Validate check, in the
            // order service id, order id, provider id, provider name.
            writer.WriteStartElement(ITEM_TAG);

            //Write required fields
            writer.WriteStartElement(ITEM_TAG + "." + UNIVERSAL_SERVICE_ID_TAG);
            this.UniversalServiceId.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + ORDER_ID_TAG);
            this.OrderId.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + ORDERING_PROVIDER_ID_TAG);
            this.OrderingProviderId.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_ORDERING_PROVIDER_NAME_TAG);
            this.TorrelixOrderProviderName.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads/parses Order details from the XML Stream
        /// </summary>
        /// <param name="reader">XML Reader object holding object XML stream</param>
        public override void ReadXml(XmlReader reader)
        {
            // The reader is expected to be on the ORD opening element, and the loop stops at the
            // matching end tag.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    break; //Return when done - sender expects it
                }

                String name = reader.LocalName;

                // "ORD.order_id" has its dot at index 3, so Substring(4) gives "order_id".
                int offset = name.IndexOf('.');
                name = name.Substring(offset + 1);

                switch (name)
                {
                    case UNIVERSAL_SERVICE_ID_TAG:
                        this.UniversalServiceId.ReadXml(reader);
                        break;
                    case ORDERING_PROVIDER_ID_TAG:
                        this.OrderingProviderId.ReadXml(reader);
                        break;
                    case ORDER_ID_TAG:
                        this.OrderId.ReadXml(reader);
                        break;
                    case TORRELIX_ORDERING_PROVIDER_NAME_TAG:
                        this.TorrelixOrderProviderName.ReadXml(reader);
                        break;

                    // Unknown children are logged under "Alert" with the text from
                    // ReadUnknownElement, and reading goes on.
                    default:
                        {
                            String elementXml = ReadUnknownElement(reader);
                            TraceLog.LogWarning(
                                "Alert",
                                "Unknown POCT1 message segment received in Order item: " + elementXml);
                        }
                        break;
                }
            }
        }
    }
}
