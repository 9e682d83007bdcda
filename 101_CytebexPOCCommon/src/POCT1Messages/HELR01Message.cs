/*
 * Models a hello message carrying a header and a device item, with validation and XML conversion.
 * Unlike the fixed-read parsers, ReadXml walks every node and uses strNextElement as a small state
 * machine that fixes the order HDR, DEV, then AP.
 */
using Cytebex.POC.Common.Diagnostics;
using System;
using System.Xml;

namespace Cytebex.POC.Common.POCT1Messages
{
	// ---Hello Message----------------------
	public class HELR01Message : POCT1Message
	{
		public HELR01Message()
		{
			Device = new DeviceItem();
		}

		#region --- BEGIN PROPERTIES ---

		public DeviceItem Device
		{
			get;
			set;
		}

		#endregion --- END PROPERTIES ---

		#region --- BEGIN METHODS ---

		public override bool Validate()
		{
			bool rc = Header.Validate();
			rc &= Device.Validate();
			return (rc);
		}

		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartDocument();
			writer.WriteStartElement(POCT1MessageDefinitions.HELLO_MESSAGE_NAME);

			Header.WriteXml(writer);
			Device.WriteXml(writer);

			writer.WriteEndElement();
			writer.WriteEndDocument();
		}

		public override void ReadXml(XmlReader reader)
		{
			// Trace: HDR matches and moves the state to DEV, DEV moves it to AP, and AP elements
			// are then accepted with nothing read; the HEL.R01 end tag is ignored, and any other
			// node, including whitespace or an out-of-order element, throws.
			string strNextElement = "HDR";

			while (reader.Read())
			{
				// read the next expected element
				if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == strNextElement))
				{
					switch (reader.Name)
					{
						case "HDR":
							Header.ReadXml(reader);
							strNextElement = "DEV";
							break;

						case "DEV":
							Device.ReadXml(reader);
							strNextElement = "AP";
							break;

						default:
							break;
					}
				}
				else if ((reader.NodeType == XmlNodeType.EndElement) && (reader.Name == POCT1MessageDefinitions.HELLO_MESSAGE_NAME))
				{
				}
				else
				{
					throw new Exception("HEL.R01 Message elements out of order");
				}
			}
		}

		#endregion --- END METHODS ---
	}
	// ---End Hello Message----------------------
}
