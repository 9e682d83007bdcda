/*
 * Models a termination message made of a header and one termination item and moves it to and from
 * XML. Validate ANDs the header and item checks, WriteXml nests both under an END.R01 root in a
 * fresh document, and ReadXml accepts only HDR followed directly by TRM, throwing on any other
 * layout.
 */
using Cytebex.POC.Common.Diagnostics;
using System;
using System.Xml;

namespace Cytebex.POC.Common.POCT1Messages
{
	// ---Termination Message----------------------
	public class ENDR01Message : POCT1Message
	{
		public ENDR01Message()
		{
			// Creating the item up front keeps Validate and both XML methods from hitting null on
			// a new message.
			Termination = new TerminationItem();
		}

		#region --- BEGIN PROPERTIES ---

		public TerminationItem Termination
		{
			get;
			set;
		}

		#endregion --- END PROPERTIES ---

		#region --- BEGIN METHODS ---

		public override bool Validate()
		{
			bool rc = Header.Validate();
			rc &= Termination.Validate();
			return (rc);
		}

		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartDocument();
			writer.WriteStartElement(POCT1MessageDefinitions.TERMINATION_MESSAGE_NAME);

			Header.WriteXml(writer);
			Termination.WriteXml(writer);

			writer.WriteEndElement();
			writer.WriteEndDocument();
		}

		public override void ReadXml(XmlReader reader)
		{
			// Each Read must land on the expected element, so nothing, not even whitespace, may
			// sit before HDR or between the header and TRM.
			if (reader.Read())
			{
				// read the <HDR> element
				if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "HDR"))
				{
					Header.ReadXml(reader);
				}
				else
				{
					throw new Exception("END.R01 missing Message Header");
				}

				if (reader.Read())
				{
					// read the <TRM> element
					if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "TRM"))
					{
						Termination.ReadXml(reader);
					}
					else
					{
						throw new Exception("END.R01 missing Termination Item");
					}
				}
				else
				{
					throw new Exception("END.R01 read failure");
				}
			}
			else
			{
				throw new Exception("END.R01 XML read failed");
			}
		}

		#endregion --- END METHODS ---
	}
	// ---End Termination Message----------------------
}
