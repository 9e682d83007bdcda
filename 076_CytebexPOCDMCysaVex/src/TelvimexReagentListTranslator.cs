/*
 * Converts between reagent DTOs and the RDL R01 (full) and R02 (incremental) XML messages. Each
 * writer builds a message object and gets its header from POCT1Translator. It maps every DTO
 * through the shared private mapper, serializes into a memory stream and decodes the bytes as a
 * UTF-8 string. The reader takes an already deserialized R01 object and maps each reagent back to
 * a DTO. All methods are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.HL7V3DataTypes;
using Cytebex.POC.Common.POCT1BaseConnector;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// Handles the translations between RDL messages and Server DTO.
    /// </summary>
    public class TelvimexReagentListTranslator
    {
        #region Public Methods

        /// <summary>
        /// Full Reagent List to XML string.
        /// </summary>
        /// <param name="messageID">The string version of Message ID.</param>
        /// <param name="reagentGroupList">The full reagent list DTO object.</param>
        /// <returns>An xml string.</returns>
        public static string FullReagentListToXml(string messageID, ReagentDownloadOutputDTO reagentGroupList)
        {
            RDLR01Message msg = new RDLR01Message();
            
            // Replaces the empty header created by the constructor with one carrying the given
            // message ID and the R01 message name.
            msg.Header = POCT1Translator._CreateMessageHeader(messageID, RDLR01Message.MessageName);

            // For any other mode the message is still serialized, but with only the header and no
            // reagents. InsertList is used without a null check, so it must be non-null when the
            // mode is Full.
            if (reagentGroupList.ActionMode == DownloadMode.Full)
            {
                foreach (ReagentInputDTO reagentGroup in reagentGroupList.InsertList)
                {
                    // Each reagent becomes one TELVIMEX_RGT element directly under the root, in the
                    // order of InsertList.
                    ReagentDownloadItem reagentItem = _TranslateReagentInptDTOToRDLMessageReagentItem(reagentGroup);
                    msg.Reagents.Add(reagentItem);
                }
            }

            #region Finalize and Return a message
            // The serialization block is identical in both writers; a change to output settings
            // must be made in both.
            MemoryStream stream = new MemoryStream();
            XmlWriter writer = POCT1Translator._CreateXmlWriter(stream);
            XmlSerializer serializer = new XmlSerializer(typeof(RDLR01Message));

            //Feed empty namespaces to ignore namespaces
            //http://msdn.microsoft.com/en-us/library/system.xml.serialization.xmlserializernamespaces(v=VS.100).aspx
            XmlSerializerNamespaces xsn = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding its
            // default xsi and xsd namespace declarations to the root element.
            xsn.Add("", "");
            serializer.Serialize(writer, msg, xsn);

            // Closing the writer flushes its buffered output into the stream; reading the stream
            // before this could give truncated or empty XML.
            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            // GetBuffer returns the whole internal array, which is usually larger than the written
            // data, so only the first stream.Length bytes are decoded.
            String xmlString = encoder.GetString(stream.GetBuffer(), 0, (Int32)stream.Length);

            return xmlString;
            #endregion
        }

        /// <summary>
        /// Full Reagent List Xml to ReagentDownLoadList object .
        /// </summary>
        /// <param name="messageObject">RDLR01Message message object.</param>
        /// <param name="errorNote">return error Note.</param>
        /// <returns>DownLoadItemDTO from one RDL message.</returns>
        public static ReagentDownloadOutputDTO XmlToFullReagentList(object messageObject, ref string errorNote)
        {
            // Stays null when messageObject is not an RDLR01Message; errorNote is then left
            // unchanged, so callers must check for null rather than for a note.
            ReagentDownloadOutputDTO reagentDownloadList = null;
            RDLR01Message msg = messageObject as RDLR01Message;

            if (msg != null)
            {
                try
                {
                    List<ReagentInputDTO> reagentList = new List<ReagentInputDTO>();
                    foreach (ReagentDownloadItem reagentItem in msg.Reagents)
                    {
                        ReagentInputDTO reagent = _TranslateRDLMessageReagentItemToDTO(reagentItem);
                        reagentList.Add(reagent);
                    }
                    // The result is marked Full and keeps the reagents in the order their elements
                    // appeared in the message.
                    reagentDownloadList = new ReagentDownloadOutputDTO(0, DownloadMode.Full, reagentList);
                }
                catch (Exception ex)
                {
                    // Any failure while mapping discards the partial list. The caller gets null
                    // and the exception text in errorNote.
                    errorNote = ex.Message;
                    reagentDownloadList = null;
                }
            }
            return reagentDownloadList;
        }

        /// <summary>
        /// Reagent List to XML string.
        /// </summary>
        /// <param name="messageID">The string version of Message ID.</param>
        /// <param name="reagentGroupList">The reagent list DTO object.</param>
        /// <returns>An xml string.</returns>
        public static string IncrementalReagentListToXml(string messageID, ReagentDownloadOutputDTO reagentGroupList)
        {
            RDLR02Message msg = new RDLR02Message();

            msg.Header = POCT1Translator._CreateMessageHeader(messageID, RDLR02Message.MessageName);

            // For any other mode only the header is written, with no UPD elements.
            if (reagentGroupList.ActionMode == DownloadMode.Incremental)
            {
                // Null and empty lists are both skipped, so no UPD element is written for them.
                // For example, two inserts and one delete give two UPD elements: an "I" block
                // holding two reagents, then a "D" block holding one.
                if (reagentGroupList.InsertList != null && reagentGroupList.InsertList.Count > 0)
                {
                    ReagentUpdateActionItem updateItem = new ReagentUpdateActionItem();
                    // All inserts share a single action block; inserts are always written before
                    // deletes.
                    updateItem.ActionCode.V = "I";

                    foreach (ReagentInputDTO insertedReagent in reagentGroupList.InsertList)
                    {
                        ReagentDownloadItem reagentItem = _TranslateReagentInptDTOToRDLMessageReagentItem(insertedReagent);
                        updateItem.Reagents.Add(reagentItem);
                    }
                    msg.Actions.Add(updateItem);
                }
                if (reagentGroupList.DeleteList != null && reagentGroupList.DeleteList.Count > 0)
                {
                    ReagentUpdateActionItem updateItem = new ReagentUpdateActionItem();
                    updateItem.ActionCode.V = "D";

                    foreach (ReagentInputDTO deletedReagent in reagentGroupList.DeleteList)
                    {
                        // Deleted reagents go through the same full mapping as inserted ones, so
                        // the receiver gets all their fields and not just name and lot.
                        ReagentDownloadItem reagentItem = _TranslateReagentInptDTOToRDLMessageReagentItem(deletedReagent);
                        updateItem.Reagents.Add(reagentItem);
                    }
                    msg.Actions.Add(updateItem);
                }
            }

            #region Finalize and Return a message
            MemoryStream stream = new MemoryStream();
            XmlWriter writer = POCT1Translator._CreateXmlWriter(stream);
            XmlSerializer serializer = new XmlSerializer(typeof(RDLR02Message));

            //Feed empty namespaces to ignore namespaces
            //http://msdn.microsoft.com/en-us/library/system.xml.serialization.xmlserializernamespaces(v=VS.100).aspx
            XmlSerializerNamespaces xsn = new XmlSerializerNamespaces();
            xsn.Add("", "");
            serializer.Serialize(writer, msg, xsn);

            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            String xmlString = encoder.GetString(stream.GetBuffer(), 0, (Int32)stream.Length);

            return xmlString;
            #endregion
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This method translates ReagentInputDTO into RDLMessageReagentItem.
        /// </summary>
        /// <param name="reagentDTO">The reagent DTO.</param>
        /// <returns>The RDLMessageReagentItem.</returns>
        private static ReagentDownloadItem _TranslateReagentInptDTOToRDLMessageReagentItem(ReagentInputDTO reagentDTO)
        {
            // The initializer sets V on the Name and LotNumber instances that the constructor
            // already created, instead of replacing them.
            ReagentDownloadItem reagentItemDTO = new ReagentDownloadItem { Name = { V = reagentDTO.TypeName }, LotNumber = { V = reagentDTO.LotNum } };

            // The expiry is written as year-month-day with hyphens. When the DTO has no value, the
            // element is still written, carrying NULL "NA" in place of a value.
            reagentItemDTO.ExpirationDate = reagentDTO.TorrelixCustExpiryDate.HasValue ? 
                new HL7V3_TS { V = reagentDTO.TorrelixCustExpiryDate.Value.ToString("yyyy-MM-dd") } : new HL7V3_TS { NULL = "NA" };
            // Type is always written, even when the DTO's Type is null or empty. The range limits
            // below are set only when non-empty; skipped ones stay null and the serializer leaves
            // their elements out.
            reagentItemDTO.Type = new HL7V3_ST { V = reagentDTO.Type };

            if (!string.IsNullOrEmpty(reagentDTO.LowStartLimit))
            {
                reagentItemDTO.LowMin = new HL7V3_ST { V = reagentDTO.LowStartLimit };
            }

            if (!string.IsNullOrEmpty(reagentDTO.LowEndLimit))
            {
                reagentItemDTO.LowMax = new HL7V3_ST { V = reagentDTO.LowEndLimit };
            }

            if (!string.IsNullOrEmpty(reagentDTO.HighStartLimit))
            {
                reagentItemDTO.HighMin = new HL7V3_ST { V = reagentDTO.HighStartLimit };
            }

            if (!string.IsNullOrEmpty(reagentDTO.HighEndLimit))
            {
                reagentItemDTO.HighMax = new HL7V3_ST { V = reagentDTO.HighEndLimit };
            }

            // The default expiration element is filled from ManufactureDate and follows the same
            // format and "NA" fallback as the expiry above.
            reagentItemDTO.DefaultExpirationDate = reagentDTO.ManufactureDate.HasValue ? 
                new HL7V3_TS { V = reagentDTO.ManufactureDate.Value.ToString("yyyy-MM-dd") } : new HL7V3_TS { NULL = "NA" };

            if (!string.IsNullOrEmpty(reagentDTO.DefaultLowStartLimit))
            {
                reagentItemDTO.DefaultLowMin = new HL7V3_ST { V = reagentDTO.DefaultLowStartLimit };
            }

            if (!string.IsNullOrEmpty(reagentDTO.DefaultLowEndLimit))
            {
                reagentItemDTO.DefaultLowMax = new HL7V3_ST { V = reagentDTO.DefaultLowEndLimit };
            }

            if (!string.IsNullOrEmpty(reagentDTO.DefaultHighStartLimit))
            {
                reagentItemDTO.DefaultHighMin = new HL7V3_ST { V = reagentDTO.DefaultHighStartLimit };
            }

            if (!string.IsNullOrEmpty(reagentDTO.DefaultHighEndLimit))
            {
                reagentItemDTO.DefaultHighMax = new HL7V3_ST { V = reagentDTO.DefaultHighEndLimit };
            }

            return reagentItemDTO;
        }

        /// <summary>
        /// This method translates RDLMessageReagentItem into ReagentInputDTO.
        /// </summary>
        /// <param name="reagentItem">The RDLMessageReagentItem.</param>
        /// <returns>The reagent DTO.</returns>
        private static ReagentInputDTO _TranslateRDLMessageReagentItemToDTO(ReagentDownloadItem reagentItem)
        {
            // Only name, lot number and one date are read back; type, range limits, defaults and
            // data in the message are not copied into the DTO.
            ReagentInputDTO reagentDTO = new ReagentInputDTO(reagentItem.Name.V, reagentItem.LotNumber.V);

            // The DTO's ExpiryDate comes from the default expiration element, not from the
            // expiration date element; a maintainer must keep this pairing in mind when changing
            // either side.
            DateTimeOffset? defaultExpirationDate = POCT1Translator._ConvertDateTimeStringToObject(reagentItem.DefaultExpirationDate);

            reagentDTO.ExpiryDate = defaultExpirationDate;

            return reagentDTO;
        }

        #endregion
    }
}
