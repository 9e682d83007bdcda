/*
 * Represents the reagent segment of a POCT1 message and maps it between XML and the application's
 * QC records, test records and RCM cartridge lots. WriteXml emits an "RGT" element with seven
 * children that are always present and five more that appear only when they pass their own
 * Validate. ReadXml routes each child by the part of its name after the first dot. The static
 * methods build a ReagentItem from a record for the OBSR01, OBSR02 and RGLR01 mappings, and the
 * reverse methods copy a parsed reagent back into a record. In every mapping a missing date
 * travels as the "UNK" null marker instead of a value.
 */
namespace Cytebex.POC.Common.POCT1Messages
{
    using System;
    using System.Xml;

    using Cytebex.POC.Framework;

    using HL7V3DataTypes;

    public class ReagentItem : POCT1MessageItem
    {
        /// <summary>
        /// Name of the enclosing element. Children are named with this tag, a dot and a field tag,
        /// so the lot number becomes "RGT.lot_number".
        /// </summary>
        private const string ITEM_TAG = "RGT";

        private const string NAME_TAG = "name";
        private const string LOT_NUMBER_TAG = "lot_number";
        private const string EXPIRATION_DATE_TAG = "expiration_date";
        private const string TORRELIX_MANUFACTURER_ID_TAG = "torrelix_manufacturer_id";
        private const string TORRELIX_PRODUCT_ID_TAG = "torrelix_product_id";
        private const string TORRELIX_EXPIRATION_DATE_TAG = "torrelix_custom_exp_date";
        private const string TORRELIX_VALIDATION_TAG = "torrelix_validation_code";
        private const string TORRELIX_FLUID_TAG = "torrelix_fluid_code";
        private const string TORRELIX_SENSOR_TAG = "torrelix_sensor_code";
        private const string TORRELIX_QC_DIRECTIVE_TAG = "torrelix_qc_directive";
        private const string TORRELIX_QC_METHOD_TAG = "torrelix_qc_method";
        private const string TORRELIX_QC_DATE_TAG = "torrelix_qc_date";

        /// <summary>
        /// All fields start as empty typed values, so the mapping methods can set V, NULL or SN on
        /// them without creating them first.
        /// </summary>
        public ReagentItem()
        {
            Name = new HL7V3_ST();
            LotNumber = new HL7V3_CS();
            ExpirationDate = new HL7V3_TS();
            TorrelixManufactureId = new HL7V3_CE();
            TorrelixProductId = new HL7V3_CE();
            TorrelixExpirationDate = new HL7V3_TS();
            TorrelixValidationCode = new HL7V3_CS();
            TorrelixFluidCode = new HL7V3_ST();
            TorrelixSensorCode = new HL7V3_ST();
            TorrelixQCDirective = new HL7V3_ST();
            TorrelixQCMethod = new HL7V3_ST();
            TorrelixQCDate = new HL7V3_TS();
        }

        public HL7V3_ST Name { get; set; }
        public HL7V3_CS LotNumber { get; set; }
        public HL7V3_TS ExpirationDate { get; set; }
        public HL7V3_CE TorrelixManufactureId { get; set; }
        public HL7V3_CE TorrelixProductId { get; set; }
        public HL7V3_TS TorrelixExpirationDate { get; set; }
        public HL7V3_CS TorrelixValidationCode { get; set; }
        public HL7V3_ST TorrelixFluidCode { get; set; }
        public HL7V3_ST TorrelixSensorCode { get; set; }
        public HL7V3_ST TorrelixQCDirective { get; set; }
        public HL7V3_ST TorrelixQCMethod { get; set; }
        public HL7V3_TS TorrelixQCDate { get; set; }

        /// <summary>
        /// Requires name, lot number and expiration date to pass. The &amp;= form calls all three
        /// Validate methods rather than stopping at the first failure.
        /// </summary>
        public override bool Validate()
        {
            bool valid = Name.Validate();
            valid &= LotNumber.Validate();
            valid &= ExpirationDate.Validate();

            return valid;
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            // Name, lot number, expiration date, manufacturer id, product id, validation code and
            // custom expiration date are written in this order with no Validate check.
            writer.WriteStartElement(ITEM_TAG + "." + NAME_TAG);
            Name.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + LOT_NUMBER_TAG);
            LotNumber.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + EXPIRATION_DATE_TAG);
            ExpirationDate.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_MANUFACTURER_ID_TAG);
            TorrelixManufactureId.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_PRODUCT_ID_TAG);
            TorrelixProductId.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_VALIDATION_TAG);
            TorrelixValidationCode.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_EXPIRATION_DATE_TAG);
            TorrelixExpirationDate.WriteXml(writer);
            writer.WriteEndElement();

            // The last five fields are emitted only when their Validate call returns true. The
            // OBSR01 and OBSR02 mappings leave the QC directive, method and date at their
            // constructor defaults.
            if (TorrelixFluidCode.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_FLUID_TAG);
                TorrelixFluidCode.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (TorrelixSensorCode.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_SENSOR_TAG);
                TorrelixSensorCode.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (TorrelixQCDirective.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_QC_DIRECTIVE_TAG);
                TorrelixQCDirective.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (TorrelixQCMethod.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_QC_METHOD_TAG);
                TorrelixQCMethod.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (TorrelixQCDate.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_QC_DATE_TAG);
                TorrelixQCDate.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
            // Reads until the "RGT" end tag, as the other items do. There is no nested element
            // case here, so every unrecognized child goes to the logged default branch.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    break;
                }
                string str = reader.LocalName;
                // For "RGT.torrelix_qc_date" the dot is at index 3 and the switch sees
                // "torrelix_qc_date". A name without a dot is used whole.
                int idx = str.IndexOf('.');
                str = str.Substring(idx + 1);

                switch (str)
                {
                    case NAME_TAG:
                        Name.ReadXml(reader);
                        break;
                    case LOT_NUMBER_TAG:
                        LotNumber.ReadXml(reader);
                        break;
                    case EXPIRATION_DATE_TAG:
                        ExpirationDate.ReadXml(reader);
                        break;
                    case TORRELIX_MANUFACTURER_ID_TAG:
                        TorrelixManufactureId.ReadXml(reader);
                        break;
                    case TORRELIX_PRODUCT_ID_TAG:
                        TorrelixProductId.ReadXml(reader);
                        break;
                    case TORRELIX_EXPIRATION_DATE_TAG:
                        TorrelixExpirationDate.ReadXml(reader);
                        break;
                    case TORRELIX_VALIDATION_TAG:
                        TorrelixValidationCode.ReadXml(reader);
                        break;
                    case TORRELIX_FLUID_TAG:
                        TorrelixFluidCode.ReadXml(reader);
                        break;
                    case TORRELIX_SENSOR_TAG:
                        TorrelixSensorCode.ReadXml(reader);
                        break;
                    case TORRELIX_QC_DIRECTIVE_TAG:
                        TorrelixQCDirective.ReadXml(reader);
                        break;
                    case TORRELIX_QC_METHOD_TAG:
                        TorrelixQCMethod.ReadXml(reader);
                        break;
                    case TORRELIX_QC_DATE_TAG:
                        TorrelixQCDate.ReadXml(reader);
                        break;
                    default:
                        string unknownTag = ReadUnknownElement(reader);
                        Framework.TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Reagent item: " + unknownTag);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the reagent for OBSR02 from a QC record's test record. The cartridge type name is
        /// copied when it is non-empty. Every lot-derived field, including the fixed "P" validation
        /// code and the "ABT" SN on both coded ids, is filled only when the lot number is
        /// non-empty. A lot without a number therefore yields a reagent with at most a name.
        /// </summary>
        public static ReagentItem MapQCRecordToOBSR02(QCRecordDO qualityRecord)
        {
            ReagentItem reagent = new ReagentItem();

            if (!String.IsNullOrEmpty(qualityRecord.TestRecord.CartridgeType.Name))
            {
                reagent.Name.V = qualityRecord.TestRecord.CartridgeType.Name;
            }

            if (!String.IsNullOrEmpty(qualityRecord.TestRecord.CartridgeLot.LotNum))
            {
                if (!String.IsNullOrEmpty(qualityRecord.TestRecord.CartridgeLot.LotNum))
                {
                    reagent.LotNumber.V = qualityRecord.TestRecord.CartridgeLot.LotNum;
                }

                // A missing expiration date is sent as the "UNK" null marker. MapOBSR02ToQCRecord
                // skips any date whose NULL is set, so the receiving record keeps its existing
                // date.
                if (qualityRecord.TestRecord.CartridgeLot.ExpirationDate != null)
                {
                    // .DateTime keeps the date and clock time as stored, with no conversion to
                    // local time. MapCartridgeLotToRGLR01 uses LocalDateTime instead.
                    reagent.ExpirationDate.V = qualityRecord.TestRecord.CartridgeLot.ExpirationDate.Value.DateTime;
                }
                else
                {
                    reagent.ExpirationDate.NULL = "UNK";
                }
                reagent.TorrelixValidationCode.V = "P";

                // The lot's next QC due date travels in the custom expiration date field, again as
                // "UNK" when absent.
                if (qualityRecord.TestRecord.CartridgeLot.NextQCDueDate != null)
                {
                    reagent.TorrelixExpirationDate.V = qualityRecord.TestRecord.CartridgeLot.NextQCDueDate.Value.DateTime;
                }
                else
                {
                    reagent.TorrelixExpirationDate.NULL = "UNK";
                }

                // Manufacturer and product ids are sent as coded values with SN set to the fixed
                // "ABT" string. The reverse mappings read back only V.
                reagent.TorrelixManufactureId.V = qualityRecord.TestRecord.CartridgeLot.ManufactureID;
                reagent.TorrelixManufactureId.SN = "ABT";
                reagent.TorrelixProductId.V = qualityRecord.TestRecord.CartridgeLot.ProductID;
                reagent.TorrelixProductId.SN = "ABT";
                reagent.TorrelixFluidCode.V = qualityRecord.TestRecord.CartridgeLot.FluidCode;
                reagent.TorrelixSensorCode.V = qualityRecord.TestRecord.CartridgeLot.SensorCode;
            }

            return reagent;
        }

        /// <summary>
        /// Copies the first reagent of a parsed service item back into a QC record. It changes
        /// nothing when the item has no reagents, and ignores any reagent after the first. Name and
        /// lot number are always overwritten, even with empty values. The remaining fields are
        /// written only when present, and otherwise keep the record's existing values.
        /// </summary>
        public static void MapOBSR02ToQCRecord(QCRecordDO qualityRecord, ServiceItem svcItem)
        {
            if (svcItem.Reagent.Count > 0)
            {
                qualityRecord.TestRecord.CartridgeType.Name = svcItem.Reagent[0].Name.V;
                qualityRecord.TestRecord.CartridgeLot.LotNum = svcItem.Reagent[0].LotNumber.V;

                // A date is taken only when its NULL marker is null or empty. With NULL = "UNK"
                // the record's date is left as it was, not cleared.
                if (String.IsNullOrEmpty(svcItem.Reagent[0].ExpirationDate.NULL))
                {
                    qualityRecord.TestRecord.CartridgeLot.ExpirationDate = svcItem.Reagent[0].ExpirationDate.V;
                }

                if (String.IsNullOrEmpty(svcItem.Reagent[0].TorrelixExpirationDate.NULL))
                {
                    qualityRecord.TestRecord.CartridgeLot.NextQCDueDate = svcItem.Reagent[0].TorrelixExpirationDate.V;
                }

                // The validation code becomes the lot's RCMStatus only when it passes Validate.
                // The same guard applies to the coded ids and the fluid and sensor codes below.
                if (svcItem.Reagent[0].TorrelixValidationCode.Validate())
                {
                    qualityRecord.TestRecord.CartridgeLot.RCMStatus = svcItem.Reagent[0].TorrelixValidationCode.V;
                }

                if (svcItem.Reagent[0].TorrelixManufactureId.Validate())
                {
                    qualityRecord.TestRecord.CartridgeLot.ManufactureID = svcItem.Reagent[0].TorrelixManufactureId.V;
                }
                if (svcItem.Reagent[0].TorrelixProductId.Validate())
                {
                    qualityRecord.TestRecord.CartridgeLot.ProductID = svcItem.Reagent[0].TorrelixProductId.V;
                }
                if (svcItem.Reagent[0].TorrelixFluidCode.Validate())
                {
                    qualityRecord.TestRecord.CartridgeLot.FluidCode = svcItem.Reagent[0].TorrelixFluidCode.V;
                }
                if (svcItem.Reagent[0].TorrelixSensorCode.Validate())
                {
                    qualityRecord.TestRecord.CartridgeLot.SensorCode = svcItem.Reagent[0].TorrelixSensorCode.V;
                }
            }
        }

        /// <summary>
        /// Builds the reagent for OBSR01 from a test record. With no cartridge lot, every field
        /// keeps its constructor default. Otherwise every lot field is filled, and the lot number
        /// is copied even when it is empty.
        /// </summary>
        public static ReagentItem MapTestRecordToOBSR01(TestRecordDO testRecord)
        {
            ReagentItem reagent = new ReagentItem();

            if (testRecord.CartridgeLot != null)
            {
                // The name comes from the lot's own cartridge type when it has one, then from the
                // test record's cartridge type. If both are null the name stays empty.
                if (testRecord.CartridgeLot.CartridgeType != null)
                {
                    reagent.Name.V = testRecord.CartridgeLot.CartridgeType.Name;
                }
                else if (testRecord.CartridgeType != null)
                {
                    reagent.Name.V = testRecord.CartridgeType.Name;
                }
                reagent.LotNumber.V = testRecord.CartridgeLot.LotNum;

                if (testRecord.CartridgeLot.ExpirationDate != null)
                {
                    reagent.ExpirationDate.V = testRecord.CartridgeLot.ExpirationDate.Value.DateTime;
                }
                else
                {
                    reagent.ExpirationDate.NULL = "UNK";
                }
                // The validation code is the fixed "P" whenever a lot is present.
                reagent.TorrelixValidationCode.V = "P";

                if (testRecord.CartridgeLot.NextQCDueDate != null)
                {
                    reagent.TorrelixExpirationDate.V = testRecord.CartridgeLot.NextQCDueDate.Value.DateTime;
                }
                else
                {
                    reagent.TorrelixExpirationDate.NULL = "UNK";
                }

                reagent.TorrelixManufactureId.V = testRecord.CartridgeLot.ManufactureID;
                reagent.TorrelixManufactureId.SN = "ABT";
                reagent.TorrelixProductId.V = testRecord.CartridgeLot.ProductID;
                reagent.TorrelixProductId.SN = "ABT";
                reagent.TorrelixFluidCode.V = testRecord.CartridgeLot.FluidCode;
                reagent.TorrelixSensorCode.V = testRecord.CartridgeLot.SensorCode;
            }
            return reagent;
        }

        /// <summary>
        /// Copies the first reagent back into a test record under the same rules as
        /// MapOBSR02ToQCRecord: only the first reagent is used, and name and lot number are always
        /// overwritten. The name goes to the test record's own CartridgeType, not to the lot's
        /// cartridge type that MapTestRecordToOBSR01 reads first.
        /// </summary>
        public static void MapOBSR01ToTestRecord(TestRecordDO testRecord, ServiceItem svcItem)
        {
            if (svcItem.Reagent.Count > 0)
            {
                testRecord.CartridgeType.Name = svcItem.Reagent[0].Name.V;
                testRecord.CartridgeLot.LotNum = svcItem.Reagent[0].LotNumber.V;

                // When NULL is set, for example "UNK", the test record keeps its existing
                // expiration date.
                if (String.IsNullOrEmpty(svcItem.Reagent[0].ExpirationDate.NULL))
                {
                    testRecord.CartridgeLot.ExpirationDate = svcItem.Reagent[0].ExpirationDate.V;
                }

                if (String.IsNullOrEmpty(svcItem.Reagent[0].TorrelixExpirationDate.NULL))
                {
                    testRecord.CartridgeLot.NextQCDueDate = svcItem.Reagent[0].TorrelixExpirationDate.V;
                }

                if (svcItem.Reagent[0].TorrelixValidationCode.Validate())
                {
                    testRecord.CartridgeLot.RCMStatus = svcItem.Reagent[0].TorrelixValidationCode.V;
                }

                if (svcItem.Reagent[0].TorrelixManufactureId.Validate())
                {
                    testRecord.CartridgeLot.ManufactureID = svcItem.Reagent[0].TorrelixManufactureId.V;
                }
                if (svcItem.Reagent[0].TorrelixProductId.Validate())
                {
                    testRecord.CartridgeLot.ProductID = svcItem.Reagent[0].TorrelixProductId.V;
                }
                if (svcItem.Reagent[0].TorrelixFluidCode.Validate())
                {
                    testRecord.CartridgeLot.FluidCode = svcItem.Reagent[0].TorrelixFluidCode.V;
                }
                if (svcItem.Reagent[0].TorrelixSensorCode.Validate())
                {
                    testRecord.CartridgeLot.SensorCode = svcItem.Reagent[0].TorrelixSensorCode.V;
                }
            }
        }

        /// <summary>
        /// Builds the reagent for RGLR01 straight from an RCM cartridge lot, with the lot's ID as
        /// the lot number. Unlike the OBS mappings, it fills the QC directive, method and date from
        /// the lot's Status, Method and LockoutDate. It leaves manufacturer id, product id,
        /// validation code, fluid code and sensor code empty.
        /// </summary>
        public static ReagentItem MapCartridgeLotToRGLR01(RCMCartridgeLot cartridgeLot)
        {
            ReagentItem reagent = new ReagentItem();

            reagent.Name.V = cartridgeLot.Name;
            reagent.LotNumber.V = cartridgeLot.ID;

            if (cartridgeLot.ExpirationDate != null)
            {
                // LocalDateTime converts each stored date to the machine's local time before it is
                // sent.
                reagent.ExpirationDate.V = cartridgeLot.ExpirationDate.Value.LocalDateTime;
            }
            else
            {
                reagent.ExpirationDate.NULL = "UNK";
            }
            // CustomerExpirationDate goes to the custom expiration date field and LockoutDate to
            // the QC date. Each absent date becomes the "UNK" null marker.
            if (cartridgeLot.CustomerExpirationDate != null)
            {
                reagent.TorrelixExpirationDate.V = cartridgeLot.CustomerExpirationDate.Value.LocalDateTime;
            }
            else
            {
                reagent.TorrelixExpirationDate.NULL = "UNK";
            }

            if (cartridgeLot.LockoutDate != null)
            {
                reagent.TorrelixQCDate.V = cartridgeLot.LockoutDate.Value.LocalDateTime;
            }
            else
            {
                reagent.TorrelixQCDate.NULL = "UNK";
            }
            reagent.TorrelixQCDirective.V = cartridgeLot.Status;
            reagent.TorrelixQCMethod.V = cartridgeLot.Method;

            return reagent;
        }

        /// <summary>
        /// Inverse of MapCartridgeLotToRGLR01, run on a parsed reagent to produce a new cartridge
        /// lot. A date becomes null only when its NULL marker equals "UNK"; any other marker, or
        /// none, copies V. For example, a lot with no LockoutDate is sent with TorrelixQCDate.NULL
        /// = "UNK" and comes back with LockoutDate null.
        /// </summary>
        public RCMCartridgeLot MapRGLR01ToCartridgeLot()
        {
            RCMCartridgeLot lot = new RCMCartridgeLot();

            if (this.TorrelixExpirationDate.NULL == "UNK")
            {
                lot.CustomerExpirationDate = null;
            }
            else
            {
                lot.CustomerExpirationDate = this.TorrelixExpirationDate.V;
            }

            if (this.ExpirationDate.NULL == "UNK")
            {
                lot.ExpirationDate = null;
            }
            else
            {
                lot.ExpirationDate = this.ExpirationDate.V;
            }
            // Lot id, QC method, name and QC directive are copied as they are, with no Validate
            // check.
            lot.ID = this.LotNumber.V;

            if (this.TorrelixQCDate.NULL == "UNK")
            {
                lot.LockoutDate = null;
            }
            else
            {
                lot.LockoutDate = this.TorrelixQCDate.V;
            }
            lot.Method = this.TorrelixQCMethod.V;
            lot.Name = this.Name.V;
            lot.Status = this.TorrelixQCDirective.V;

            return lot;
        }
    }
}
