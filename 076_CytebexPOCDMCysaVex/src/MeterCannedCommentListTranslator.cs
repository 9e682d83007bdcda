/*
 * Converts between canned comment data objects and the TELVIMEX.CML XML messages. The outgoing
 * paths build a message object with a header from POCT1Translator and map each comment DTO through
 * one shared item translator. They then serialize the message with XmlSerializer into a memory
 * stream and decode the bytes as a UTF-8 string. The incoming path takes an R01 message that is
 * already deserialized and maps each item back to a DTO with the reverse translator. Every method
 * is static and no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Cytebex.POC.Common.POCT1BaseConnector;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// Converts canned comment lists to and from the TELVIMEX.CML.R01 full-list and TELVIMEX.CML.R02
    /// incremental XML messages.
    /// </summary>
    public class MeterCannedCommentListTranslator
    {
        /// <summary>
        /// Builds an R01 message whose items come from InsertList, in list order. When ActionMode
        /// is anything other than FullList the loop is skipped, and only the header is serialized.
        /// </summary>
        public static string FullMeterCannedCommentListToXml(string messageID, MeterCannedCommentDownloadOutputDTO commentGroupList)
        {
            CMLR01Message message = new CMLR01Message();
            message.Header = POCT1Translator._CreateMessageHeader(messageID, "TELVIMEX.CML.R01");
            if (commentGroupList.ActionMode == DownloadMode.FullList)
            {
                
              
                foreach (MeterCannedCommentInputDTO commentInput in commentGroupList.InsertList)
                {
                    MeterCannedCommentDownloadItem jaggard = _TranslateCommentInptDTOToCMLMessageCommentItem(commentInput);
                    message.MeterCannedComments.Add(jaggard);
                }
            }

            MemoryStream stream = new MemoryStream();
            XmlWriter writer = POCT1Translator._CreateXmlWriter(stream);
            XmlSerializer xsr = new XmlSerializer(typeof(CMLR01Message));
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding its
            // default xsi and xsd namespace declarations to the root element.
            XmlSerializerNamespaces emptySerializerNamespaces = new XmlSerializerNamespaces();
            emptySerializerNamespaces.Add("", ""); //don't want the namespace:"http://www.w3.org/2001/XMLSchema"
            xsr.Serialize(writer, message, emptySerializerNamespaces);
            // The writer is closed before the buffer is read so that any output it still holds is
            // flushed into the stream.
            writer.Close();
            UTF8Encoding encoding = new UTF8Encoding(true);
            // GetBuffer returns the whole backing array, which is usually longer than the data
            // written, so only the first stream.Length bytes are decoded. For example, 300 bytes
            // written into a 512-byte buffer decode just those 300.
            string str = encoding.GetString(stream.GetBuffer(), 0, (int)stream.Length);
            return str;
        }



        /// <summary>
        /// Returns null without touching errorNote when messageObject is null or is not a
        /// CMLR01Message. It also returns null, with errorNote set to the exception text, when any
        /// item fails to translate, so a null result alone does not say which case occurred.
        /// </summary>
        public static MeterCannedCommentDownloadOutputDTO XmlToFullMereCannedCommentList(object messageObject, ref string errorNote)
        {
            MeterCannedCommentDownloadOutputDTO retVal = null;
            CMLR01Message message = messageObject as CMLR01Message;
            if (message != null)
            {
                try
                {
                    List<MeterCannedCommentInputDTO> meterCommentList = new List<MeterCannedCommentInputDTO>();
                    foreach (MeterCannedCommentDownloadItem item in message.MeterCannedComments)
                    {
                        MeterCannedCommentInputDTO commentInput = _TranslateCMLMessageCommentItemToDTO(item);
                        meterCommentList.Add(commentInput);
                    }
                    // The rebuilt DTO always gets 0 as its first argument and FullList as its
                    // mode, whatever the message held.
                    retVal = new MeterCannedCommentDownloadOutputDTO(0, DownloadMode.FullList, meterCommentList);
                }
                catch (Exception e)
                {
                    errorNote = e.Message;
                    retVal = null;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Translate an incremental canned comment list to the XML of a CMLR02Message,
        ///             with one insert action and one delete action.
        /// </summary>
        /// <param name="messageID">ID of the message header</param>
        /// <param name="commentGroupList">incremental comment list</param>
        /// <returns>the XML string</returns>
        public static string IncrementalCommentListToXml(string messageID, MeterCannedCommentDownloadOutputDTO commentGroupList)
        {
            // Inserts are emitted as one action, added before the deletes, which form a second
            // action. A null or empty list adds no action, so a list with neither, or a mode other
            // than IncrementalList, yields a message with only the header.
            CMLR02Message message = new CMLR02Message();
            message.Header = POCT1Translator._CreateMessageHeader(messageID, "TELVIMEX.CML.R02");
            if (commentGroupList.ActionMode == DownloadMode.IncrementalList)
            {
                //Adding - Action is I for Insert
                if (commentGroupList.InsertList != null && commentGroupList.InsertList.Count > 0)
                {
                    MeterCannedCommentUpdateActionItem commentAction = new MeterCannedCommentUpdateActionItem();
                    commentAction.ActionCode.V = "I";
                    foreach (MeterCannedCommentInputDTO commentInput in commentGroupList.InsertList)
                    {
                        MeterCannedCommentDownloadItem comment = _TranslateCommentInptDTOToCMLMessageCommentItem(commentInput);
                        commentAction.MeterCannedComments.Add(comment);
                    }
                    message.Actions.Add(commentAction);
                }

                //Deleting - Action is D for delete
                if (commentGroupList.DeleteList != null && commentGroupList.DeleteList.Count > 0)
                {
                    MeterCannedCommentUpdateActionItem commentAction = new MeterCannedCommentUpdateActionItem();
                    commentAction.ActionCode.V = "D";
                    foreach (MeterCannedCommentInputDTO commentInput in commentGroupList.DeleteList)
                    {
                        // Delete entries go through the same translator as inserts, so they carry
                        // every field, not just an identifying one.
                        MeterCannedCommentDownloadItem comment = _TranslateCommentInptDTOToCMLMessageCommentItem(commentInput);
                        commentAction.MeterCannedComments.Add(comment);
                    }
                    message.Actions.Add(commentAction);
                }
            }

            MemoryStream stream = new MemoryStream();
            XmlWriter writer = POCT1Translator._CreateXmlWriter(stream);
            XmlSerializer xsr = new XmlSerializer(typeof(CMLR02Message));
            XmlSerializerNamespaces emptySerializerNamespaces = new XmlSerializerNamespaces();
            emptySerializerNamespaces.Add("", ""); //don't want the namespace:"http://www.w3.org/2001/XMLSchema"
            xsr.Serialize(writer, message, emptySerializerNamespaces);
            // As in the full-list path, the writer is closed before the buffer is read so that
            // buffered output reaches the stream.
            writer.Close();
            UTF8Encoding encoding = new UTF8Encoding(true);
            string str = encoding.GetString(stream.GetBuffer(), 0, (int)stream.Length);
            return str;
        }

        /// <summary>
        /// The nested object initializers set V on the field objects the new item already holds
        /// rather than assigning new ones. LanguageID goes through Convert.ToInt32, so it must hold
        /// a value that converts to an int.
        /// </summary>
        private static MeterCannedCommentDownloadItem _TranslateCommentInptDTOToCMLMessageCommentItem(MeterCannedCommentInputDTO commentDTO)
        {
            MeterCannedCommentDownloadItem outMessageCommentItem =
                new MeterCannedCommentDownloadItem
                    {
                        LanguageID = {V = Convert.ToInt32(commentDTO.LanguageID)},
                        Text = {V = commentDTO.Text},
                        SortOrder = {V = commentDTO.SortOrder},
                        TestType = {V = commentDTO.TestType}
                    };
            return outMessageCommentItem;
        }

        /// <summary>
        /// Reverses the mapping above by passing the four V values positionally to the DTO
        /// constructor, in the order language, text, sort order, test type.
        /// </summary>
        private static MeterCannedCommentInputDTO _TranslateCMLMessageCommentItemToDTO(MeterCannedCommentDownloadItem commentItem)
        {
            MeterCannedCommentInputDTO cannedComment = new MeterCannedCommentInputDTO
                                                    (commentItem.LanguageID.V,
                                                    commentItem.Text.V,
                                                    commentItem.SortOrder.V,
                                                    commentItem.TestType.V);
            return cannedComment;
        }

    }
}
