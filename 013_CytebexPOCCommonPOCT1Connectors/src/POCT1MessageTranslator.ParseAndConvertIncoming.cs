/*
 * Turns raw POCT1 XML text into typed message objects, and those objects into IS data objects.
 * ParseMessage encodes the string back to bytes, reads the root element name with an XmlReader and
 * lets the matching message class read the rest. Unknown roots and empty input give null.
 * ConvertPOCT1MessageToISMessage picks a private mapping method by runtime type, and the OPL and
 * PTL variants share one mapper each. The two steps are separate calls, so a caller parses first
 * and then converts the result.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Connectors
{
  /// <summary>
  /// The messaging handler which receive one POCT1 message, then parse the message into POCT1 message objects.
  /// </summary>
  public partial class POCT1MessageTranslator
  {
    /// <summary>
    /// Parse the received XML message to a POCT1Message instance
    /// </summary>
    /// <param name="xmlMessage">A XML message for deserialization</param>
    /// <returns>The new created instance of POCT1Message</returns>
    public virtual POCT1Message ParseMessage(string xmlMessage)
    {
      // Stays null for empty input, for an unrecognised element name, and for a document whose
      // second node is not an element.
      POCT1Message poct1Message = null;

      if (!string.IsNullOrEmpty(xmlMessage))
      {
        // The whole raw message is written to the trace log before parsing.
        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Message Translator parse received message: " + xmlMessage);

        byte[] data;
        // The comparison is exact and case-sensitive. Any other value of _textEncoding, including
        // null, falls through to UTF-8.
        if (_textEncoding == "Unicode")
        {
          // Little-endian UTF-16 with no byte order mark, so the bytes carry no encoding marker of
          // their own.
          var utf16Encoding = new UnicodeEncoding(false, false);
          data = utf16Encoding.GetBytes(xmlMessage);
        }
        else
        {
          // The false argument keeps a UTF-8 byte order mark out of the data.
          var utf8Encoding = new UTF8Encoding(false);
          data = utf8Encoding.GetBytes(xmlMessage);
        }
        var stream = new MemoryStream(data);

        // Skipped whitespace and comments do not count as nodes in the two reads that follow.
        var xmlSettings = new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true };
        XmlReader xr = XmlReader.Create(stream, xmlSettings);

        // The switch needs the reader on the root element. For "<?xml version=\"1.0\"?><ACK.R01>…"
        // the first Read stops on the declaration and the second on ACK.R01. Without a
        // declaration, the first Read already reaches the root and the second moves to the root's
        // first child, whose name then decides the case. Malformed XML makes Read throw an
        // XmlException, which is not caught here.
        xr.Read();
        xr.Read();
        if (xr.NodeType == XmlNodeType.Element)
        {
          // Names are matched exactly, including the dot and the R01/R02 suffix that separates
          // variants of one message type.
          switch (xr.Name)
          {
            case "ACK.R01":
              var ackr01 = new ACKR01Message();
              // Each message class goes on reading from the current reader position, starting at
              // its element.
              ackr01.ReadXml(xr);
              poct1Message = ackr01;
              break;

            case "DST.R01":
              var dstr01 = new DSTR01Message();
              dstr01.ReadXml(xr);
              poct1Message = dstr01;
              break;

            case "DTV.R01":
              var dtvr01 = new DTVR01Message();
              dtvr01.ReadXml(xr);
              poct1Message = dtvr01;
              break;

            case "DTV.R02":
              var dtvr02 = new DTVR02Message();
              dtvr02.ReadXml(xr);
              poct1Message = dtvr02;
              break;

            case "EOT.R01":
              var eotr01 = new EOTR01Message();
              eotr01.ReadXml(xr);
              poct1Message = eotr01;
              break;

            case "ESC.R01":
              var escr01 = new ESCR01Message();
              escr01.ReadXml(xr);
              poct1Message = escr01;
              break;

            case "EVS.R01":
              var evsr01 = new EVSR01Message();
              evsr01.ReadXml(xr);
              poct1Message = evsr01;
              break;

            case "HEL.R01":
              var helr01 = new HELR01Message();
              helr01.ReadXml(xr);
              poct1Message = helr01;
              break;

            case "KPA.R01":
              var kpar01 = new KPAR01Message();
              kpar01.ReadXml(xr);
              poct1Message = kpar01;
              break;

            case "OPL.R01":
              var oplr01 = new OPLR01Message();
              oplr01.ReadXml(xr);
              poct1Message = oplr01;
              break;

            case "OPL.R02":
              var oplr02 = new OPLR02Message();
              oplr02.ReadXml(xr);
              poct1Message = oplr02;
              break;

            case "PTL.R01":
              var ptlr01 = new PTLR01Message();
              ptlr01.ReadXml(xr);
              poct1Message = ptlr01;
              break;

            case "PTL.R02":
              var ptlr02 = new PTLR02Message();
              ptlr02.ReadXml(xr);
              poct1Message = ptlr02;
              break;

            case "OBS.R01":
              var obsr01 = new OBSR01Message();
              obsr01.ReadXml(xr);
              poct1Message = obsr01;
              break;

            case "OBS.R02":
              var obsr02 = new OBSR02Message();
              obsr02.ReadXml(xr);
              poct1Message = obsr02;
              break;

            case "REQ.R01":
              var reqr01 = new REQR01Message();
              reqr01.ReadXml(xr);
              poct1Message = reqr01;
              break;

            case "END.R01":
              var endr01 = new ENDR01Message();
              endr01.ReadXml(xr);
              poct1Message = endr01;
              break;

            // An unlisted element name is not an error; the method simply returns null.
            default:
              poct1Message = null;
              break;
          }
        }
      }

      if(poct1Message != null)
      {
        // The original string, not the re-encoded bytes, is kept on the result.
        poct1Message.DataStream = xmlMessage ?? String.Empty;
      }
      return poct1Message;
    }

    #region Convert POCT1Message To ISMessage

    /// <summary>
    /// Convert POCT1Message to ISMessages
    /// </summary>
    /// <param name="poct1Message">the received POCT1Message</param>
    /// <returns>the converted ISMessageDOs </returns>
    public virtual BaseISMessageDO ConvertPOCT1MessageToISMessage(POCT1Message poct1Message)
    {
      // Null is returned for a null message and for any type without a branch, because every "is"
      // test fails for null.
      BaseISMessageDO baseISMessage = null;

      TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: ConvertPOCT1MessageToISMessage");
      // Types are tested in sequence and the first match wins. Each mapper receives the message
      // still typed as POCT1Message.
      if (poct1Message is ACKR01Message)
      {
        baseISMessage = _MapACKR01MessageToAckDML(poct1Message);
      }
      else if (poct1Message is DSTR01Message)
      {
        baseISMessage = _MapDSTR01MessageToDeviceStatusDML(poct1Message);
      }
      else if (poct1Message is DTVR01Message)
      {
       baseISMessage = _MapDTVR01MessageToDeviceCommandDML(poct1Message);
      }
      else if (poct1Message is DTVR02Message)
      {
          baseISMessage = _MapDTVR02MessageToTimeSyncDML(poct1Message);
      }
      else if(poct1Message is ENDR01Message)
      {
          baseISMessage = _MapENDR01MessageToTerminateDML(poct1Message);
      }
      else if (poct1Message is EOTR01Message)
      {
          baseISMessage = _MapEOTR01MessageToTopicEndDML(poct1Message);
      }
      else if (poct1Message is ESCR01Message)
      {
          baseISMessage = _MapESCR01MessageToEscapeDML(poct1Message);
      }
      else if (poct1Message is EVSR01Message)
      {
          baseISMessage = _MapEVSR01MessageToEventsDML(poct1Message);
      }
      else if (poct1Message is HELR01Message)
      {
          baseISMessage = _MapHELR01MessageToHelloDML(poct1Message);
      }
      else if (poct1Message is KPAR01Message)
      {
          baseISMessage = _MapKPAR01MessageToPingDMLDO(poct1Message);
      }
      else if(poct1Message is OBSR01Message)
      {
          baseISMessage = _MapOBSR01MessageToTestRecordDML(poct1Message);
      }
      else if(poct1Message is OBSR02Message)
      {
          baseISMessage = _MapOBSR02MessageToQCRecordsDMLDO(poct1Message);
      }
      else if (poct1Message is OPLR01Message || poct1Message is OPLR02Message)
      {
        // Both operator-list variants share one mapper, so R01 and R02 reach the same conversion.
        baseISMessage = _MapOPLMessageToOperatorsDMLDO(poct1Message);
      }
      else if (poct1Message is PTLR01Message || poct1Message is PTLR02Message)
      {
        // Both patient-list variants likewise go to a single mapper.
        baseISMessage = _MapPTLMessageToPatientsDMLDO(poct1Message);
      }
      else if (poct1Message is REQR01Message)
      {
        baseISMessage = _MapREQR01MessageToRequestDML(poct1Message);
      }
      else
      {
        // Unmatched types produce null instead of an exception, so callers must check the result.
        baseISMessage = null;
      }
      return baseISMessage;
    }

    #endregion Convert POCT1Message To ISMessage
  }
}
