/*
 * Models a patient observation message: a header plus one or more service items, checked and
 * written as an OBS.R01 XML document. ReadXml collects every SVC element after the header into
 * Services, and Validate requires at least one.
 */
using Cytebex.POC.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Cytebex.POC.Common.POCT1Messages
{
	public class OBSR01Message : POCT1Message
	{
		public OBSR01Message()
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
			// An empty list makes rc false and skips the loop; otherwise every service is
			// validated, since &= evaluates each call even after a failure.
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
			writer.WriteStartElement(POCT1MessageDefinitions.PATIENT_OBSERVATION_MESSAGE_NAME);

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
					throw new Exception("OBS.R01 missing Message Header");
				}

				// read all the <SVC> elements
				while (reader.Read())
				{
					if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "SVC"))
					{
						// This message passes true to the ServiceItem constructor; OBS.R02 builds
						// the same type with false.
						ServiceItem service = new ServiceItem(true);
						service.ReadXml(reader);
						Services.Add(service);
					}
				}
			}
			else
			{
				throw new Exception("OBS.R01 XML read failed");
			}
		}

		#endregion --- END METHODS ---
	}
}
