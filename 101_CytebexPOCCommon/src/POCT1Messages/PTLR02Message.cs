/*
 * Models a patient update message: a header followed by update action items under a PTL.R02 root.
 * It shares UpdateActionItem with the operator update message but constructs each one with false
 * where OPL.R02 uses true.
 */
using Cytebex.POC.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Cytebex.POC.Common.POCT1Messages
{
	public class PTLR02Message : POCT1Message
	{
		public PTLR02Message()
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
			// An empty list fails; otherwise all updates are validated, since &= evaluates every
			// call regardless of earlier results.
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

			writer.WriteStartElement(POCT1MessageDefinitions.PATIENT_UPDATE_MESSAGE_NAME);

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
					throw new Exception("PTL.R02 missing Message Header");
				}

				// read all the <UPD> elements
				while (reader.Read())
				{
					if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "UPD"))
					{
						UpdateActionItem update = new UpdateActionItem(false);
						update.ReadXml(reader);
						Updates.Add(update);
					}
				}
			}
			else
			{
				throw new Exception("PTL.R02 XML read failed");
			}
		}

		#endregion --- END METHODS ---
	}
}
