/*
 * Models a request message carrying a header and one request item, with validation and XML
 * conversion. WriteXml emits a complete REQ.R01 document with HDR then REQ, and ReadXml requires
 * exactly that order, throwing a plain Exception that names which part was missing or unreadable.
 */
using Cytebex.POC.Common.Diagnostics;
using System;
using System.Xml;

namespace Cytebex.POC.Common.POCT1Messages
{
	// ---Request Message----------------------
	public class REQR01Message : POCT1Message
	{
		public REQR01Message()
		{
			// Creating the item here lets ReadXml fill it in place and keeps Validate and WriteXml
			// off null.
			Request = new RequestItem();
		}

		#region --- BEGIN PROPERTIES ---

		public RequestItem Request
		{
			get;
			set;
		}

		#endregion --- END PROPERTIES ---

		#region --- BEGIN METHODS ---

		public override bool Validate()
		{
			bool rc = Header.Validate();
			rc &= Request.Validate();
			return (rc);
		}

		public override void WriteXml(XmlWriter writer)
		{
			// WriteStartDocument adds an XML declaration and opens a new document, so it must come
			// before anything else is written to this writer.
			writer.WriteStartDocument();
			writer.WriteStartElement(POCT1MessageDefinitions.REQUEST_MESSAGE_NAME);

			Header.WriteXml(writer);
			Request.WriteXml(writer);

			writer.WriteEndElement();
			writer.WriteEndDocument();
		}

		public override void ReadXml(XmlReader reader)
		{
			if (reader.Read())
			{
				// read the <HDR> element
				if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "HDR"))
				{
					Header.ReadXml(reader);
				}
				else
				{
					throw new Exception("REQ.R01 missing Message Header");
				}

				if (reader.Read())
				{
					// read the <REQ> element
					if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "REQ"))
					{
						Request.ReadXml(reader);
					}
					else
					{
						throw new Exception("REQ.R01 missing Request Item");
					}
				}
				else
				{
					throw new Exception("REQ.R01 read failure");
				}
			}
			else
			{
				throw new Exception("REQ.R01 XML read failed");
			}
		}

		#endregion --- END METHODS ---
	}
	// ---End Request Message----------------------
}
