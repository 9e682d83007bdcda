/*
 * Models an escape message holding a header and one escape item, with validation and XML
 * conversion. WriteXml emits a complete document rooted at ESC.R01 with HDR then ESC, and ReadXml
 * requires that same order, throwing an Exception naming the missing or unreadable part.
 */
using Cytebex.POC.Common.Diagnostics;
using System;
using System.Xml;

namespace Cytebex.POC.Common.POCT1Messages
{
	public class ESCR01Message : POCT1Message
	{
		public ESCR01Message()
		{
			// Non-null from construction so the three methods can use it directly.
			Escape = new EscapeItem();
		}

		#region --- BEGIN PROPERTIES ---

		public EscapeItem Escape
		{
			get;
			set;
		}

		#endregion --- END PROPERTIES ---

		#region --- BEGIN METHODS ---

		public override bool Validate()
		{
			bool rc = Header.Validate();
			rc &= Escape.Validate();
			return (rc);
		}

		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartDocument();
			writer.WriteStartElement(POCT1MessageDefinitions.ESCAPE_MESSAGE_NAME);

			Header.WriteXml(writer);

			Escape.WriteXml(writer);

			writer.WriteEndElement();
			writer.WriteEndDocument();
		}

		public override void ReadXml(XmlReader reader)
		{
			// Only two forward reads happen, so HDR must be the next node and ESC the node right
			// after where Header.ReadXml stops.
			if (reader.Read())
			{
				// read the <HDR> element
				if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "HDR"))
				{
					Header.ReadXml(reader);
				}
				else
				{
					throw new Exception("ESC.R01 missing Message Header");
				}

				if (reader.Read())
				{
					// read the <ESC> element
					if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "ESC"))
					{
						Escape.ReadXml(reader);
					}
					else
					{
						throw new Exception("ESC.R01 missing Escape Item");
					}
				}
				else
				{
					throw new Exception("ESC.R01 read failure");
				}
			}
			else
			{
				throw new Exception("ESC.R01 XML read failed");
			}
		}

		#endregion --- END METHODS ---
	}
}
