/*
 * Checks that every field the mapping table marks as required is present and non-empty in a parsed
 * HL7 message, and records the outcome on an acknowledgement. Validate first maps the MSH header
 * into a fresh ORIAckDO and reduces the message type to a table name. It then collects the table
 * entries that carry a RequiredField attribute and looks each one up by name in the message.
 * ConvertDateToString supplies the timestamps in HL7 form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.Framework;
using TraceLog = Cytebex.POC.Framework.TraceLog;

namespace Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector
{
    public class HL7MessageValidator
    {
        private readonly XElement _root;
        private readonly HL7Mapper _mapper;

        public HL7MessageValidator(HL7Mapper mapper, XElement root)
        {
            _root = root;
            _mapper = mapper;
        }

        /// <summary>
        /// Validates the  HL7 message.
        /// </summary>      
        public virtual ORIAckDO Validate(XElement root, string messageType)
        {
            IEnumerable<XElement> segments = root.Elements();
            ORIAckDO ack = _HeaderInfo(segments);

            try
            {
                // The first matching substring wins, so ACKR33 is tested before ACK; otherwise a
                // type containing ACKR33 would be reduced to ACK. A type that matches nothing is
                // used unchanged as the table name.
                if (messageType.Contains("ADT"))
                {
                    messageType = "ADT";
                }

                else if (messageType.Contains("ACKR33"))
                {
                    messageType = "ACKR33";
                }

                else if (messageType.Contains("ACK"))
                {
                    messageType = "ACK";
                }

                else if (messageType.Contains("RSPK21"))
                {
                    messageType = "RSPK21";
                }

                else if (messageType.Contains("RSPZ90"))
                {
                    messageType = "RSPZ90";
                }

                else if (messageType.Contains("ORM"))
                {
                    messageType = "ORM";
                }

                else if (messageType.Contains("ORUR30"))
                {
                    messageType = "ORUR30";
                }

                // Finds the table's XMLElement entry whose Name equals the reduced type. It keeps
                // every descendant that carries a RequiredField attribute, whatever that
                // attribute's value.
                var listMappingAttributes = (_root.Elements("XMLElement").Where(item => (item.Attribute("Name").Value.ToString() == messageType)).FirstOrDefault()).Descendants().Where(item => (item.Attributes("RequiredField").Count() > 0)).ToList();
                string strResult = string.Empty;

                foreach (var item in listMappingAttributes)
                {
                    try
                    {
                        // The XMLElement attribute names the message element to look for anywhere
                        // in the message, and only its first occurrence is tested. Example: with
                        // two required elements, one absent and one empty, two "not there" lines
                        // are collected.
                        string strValue = item.Attribute("XMLElement").Value.ToString();
                        var items = root.Descendants(strValue).Select(el => el);
                        if (items.Count() > 0)
                        {
                            string strItem = items.FirstOrDefault().Value.ToString();
                            if (string.IsNullOrEmpty(strItem))
                            {
                                strResult += strValue + " not there\n";
                            }
                        }
                        else
                        {
                            strResult += strValue + " not there\n";
                        }
                    }
                    catch
                    {
                        // A failure while checking one entry becomes an InvalidDataException
                        // naming that element. ParseMessage lets it escape, so nothing gets
                        // mapped.
                        throw new InvalidDataException(string.Format("Not able to validate the element {0} ", item.Attribute("XMLElement").Value.ToString()));
                    }
                }

                // Missing fields do not throw. They turn the ack into an AR rejection with
                // RequiredFieldMissing and the collected lines as LISMessage; otherwise the ack
                // becomes AA. Both cases stamp the receive time again.
                if (!string.IsNullOrEmpty(strResult))
                {
                    ack.TypeCode = ORIAckTypeCode.AR.ToString();
                    ack.MessageType = "ACK";
                    ack.ORIErrorDetailCode = ORIErrorDetailCode.RequiredFieldMissing.ToString();
                    ack.LISMessage = strResult;
                    ack.ReceivedDateTime = ConvertDateToString(DateTimeOffset.Now);
                }
                else
                {
                    ack.TypeCode = ORIAckTypeCode.AA.ToString();
                    ack.ReceivedDateTime = ConvertDateToString(DateTimeOffset.Now);
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }

            return ack;
        }

        private ORIAckDO _HeaderInfo(IEnumerable<XElement> segments)
        {
            ORIAckDO ack = new ORIAckDO();
            foreach (var segment in segments)
            {
                if (segment.Name.LocalName == "MSH")
                {
                    // Every MSH is mapped with the ADT table whatever the message type, and
                    // several MSH segments would each map onto the same ack.
                    ack = (ORIAckDO)_mapper.Map(segment, ack, "ADT");
                    ack.ReceivedDateTime = ConvertDateToString(DateTimeOffset.Now);
                }
            }
            return ack;
        }

        /// <summary>
        /// Converts object to string.
        /// </summary>
        /// <param name="obj">Object.</param>
        public static string ConvertDateToString(object obj)
        {
            // The setting is read on every call, even when the value turns out to be a DateTime.
            bool mode = AppCacheMgr.GetInstance().GetSysConfigItemBoolValue("CDSHL7Compatibility");

            var objectofDateTime = obj as DateTime?;

            // A DateTime always gets a 14-digit timestamp with no offset.
            if (objectofDateTime.HasValue)
                return objectofDateTime.Value.ToString("yyyyMMddHHmmss");

            var objectofDateTimeOffset = obj as DateTimeOffset?;

            if (objectofDateTimeOffset.HasValue)
            {
                if (mode)
                {
                    var Value = objectofDateTimeOffset.Value;
                    return Value.ToString("yyyyMMddHHmmss");
                }
                // Without compatibility mode the offset is appended, such as +02:00, which makes
                // the value 20 characters long.
                return objectofDateTimeOffset.Value.ToString("yyyyMMddHHmmsszzz");
            }
            // Null or any other type yields an empty string.
            return string.Empty;
        }

        private void _LogInfo(string message)
        {
            TraceLog.LogInfo(ObjectName.HL7_TRACE, message);
        }
    }
}
