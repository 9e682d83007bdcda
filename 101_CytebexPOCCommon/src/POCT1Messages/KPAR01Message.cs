/*
 * Models a keep-alive message that is only a header: WriteXml emits a KPA.R01 document containing
 * HDR, and ReadXml demands that the next node be HDR. Validate is not overridden, so the base
 * class check applies.
 */
using Cytebex.POC.Common.Diagnostics;
using System;
using System.Xml;

namespace Cytebex.POC.Common.POCT1Messages
{
	public class KPAR01Message : POCT1Message
	{
		#region --- BEGIN METHODS ---

		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartDocument();
			writer.WriteStartElement(POCT1MessageDefinitions.KEEP_ALIVE_MESSAGE_NAME);

			Header.WriteXml(writer);

			writer.WriteEndElement();
			writer.WriteEndDocument();
		}

		public override void ReadXml(XmlReader reader)
		{
			// Only one Read is made, so anything after the header is left unread.
			if (reader.Read())
			{
				// read the <HDR> element
				if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "HDR"))
				{
					Header.ReadXml(reader);
				}
				else
				{
					throw new Exception("KPA.R01 missing Message Header");
				}
			}
			else
			{
				throw new Exception("KPA.R01 XML read failed");
			}
		}

		#endregion --- END METHODS ---
	}
}
