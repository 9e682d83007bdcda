/*
 * Models an operator update message: a header followed by update action items under an OPL.R02
 * root. It mirrors the patient update message, except that ReadXml builds each UpdateActionItem
 * with true where PTL.R02 passes false.
 */
using Cytebex.POC.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Cytebex.POC.Common.POCT1Messages
{
	public class OPLR02Message : POCT1Message
	{
		public OPLR02Message()
		{
			Updates = new List<UpdateActionItem>();
		}

		#region --- BEGIN PROPERTIES ---

		public List<UpdateActionItem> Updates
		{
			get;
			set;
		}

		#endregion --- END PROPERTIES ---

		#region --- BEGIN METHODS ---

		public override bool Validate()
		{
			bool rc = Header.Validate();
			// An empty Updates list fails validation; otherwise every update's Validate is called,
			// because &= keeps evaluating after a false.
			rc &= (Updates.Count > 0);

			if (rc)
			{
				foreach (UpdateActionItem update in Updates)
				{
					rc &= update.Validate();
				}
			}

			return (rc);
		}

		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartDocument();

			writer.WriteStartElement(POCT1MessageDefinitions.OPERATOR_UPDATE_MESSAGE_NAME);

			Header.WriteXml(writer);
			foreach (UpdateActionItem update in Updates)
			{
				update.WriteXml(writer);
			}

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
					throw new Exception("OPL.R02 missing Message Header");
				}

				// read all the <UPD> elements
				while (reader.Read())
				{
					if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "UPD"))
					{
						UpdateActionItem update = new UpdateActionItem(true);
						update.ReadXml(reader);
						Updates.Add(update);
					}
				}
			}
			else
			{
				throw new Exception("OPL.R02 XML read failed");
			}
		}

		#endregion --- END METHODS ---
	}
}
