/*
 * Models a QC observation message with the same layout as OBS.R01: a header followed by service
 * items, written under an OBS.R02 root. ReadXml gathers every SVC element after the header and
 * Validate rejects an empty list.
 */
using Cytebex.POC.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Cytebex.POC.Common.POCT1Messages
{
	public class OBSR02Message : POCT1Message
	{
		public OBSR02Message()
		{
			Services = new List<ServiceItem>();
		}

		#region --- BEGIN PROPERTIES ---

		public List<ServiceItem> Services
		{
			get;
			set;
		}

		#endregion --- END PROPERTIES ---

		#region --- BEGIN METHODS ---

		public override bool Validate()
		{
			bool rc = Header.Validate();
			// Every service's Validate runs even after one fails, because &= does not
			// short-circuit; an empty list skips the loop and returns false.
			rc &= (Services.Count > 0);

			if (rc)
			{
				foreach (ServiceItem service in Services)
				{
					rc &= service.Validate();
				}
			}

			return (rc);
		}

		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartDocument();
			writer.WriteStartElement(POCT1MessageDefinitions.QC_OBSERVATION_MESSAGE_NAME);

			Header.WriteXml(writer);

			foreach (ServiceItem service in Services)
			{
				service.WriteXml(writer);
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
					throw new Exception("OBS.R02 missing Message Header");
				}

				// read all the <SVC> elements
				while (reader.Read())
				{
					if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "SVC"))
					{
						ServiceItem service = new ServiceItem(false);
						service.ReadXml(reader);
						Services.Add(service);
					}
				}
			}
			else
			{
				throw new Exception("OBS.R02 XML read failed");
			}
		}

		#endregion --- END METHODS ---
	}
}
