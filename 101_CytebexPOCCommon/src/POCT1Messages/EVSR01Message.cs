/*
 * Models an event message: a header followed by any number of device event items, serialized as
 * one XML document rooted at EVS.R01. ReadXml fills Events from every EVT element after the
 * header, and Validate rejects a message with no events.
 */
using Cytebex.POC.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Cytebex.POC.Common.POCT1Messages
{
	public class EVSR01Message : POCT1Message
	{
		public EVSR01Message()
		{
			Events = new List<DeviceEventItem>();
		}

		#region --- BEGIN PROPERTIES ---

		public List<DeviceEventItem> Events
		{
			get;
			set;
		}

		#endregion --- END PROPERTIES ---

		#region --- BEGIN METHODS ---

		public override bool Validate()
		{
			bool rc;

			// An empty list fails at once; otherwise every item is still checked because &= does
			// not short-circuit, and the base class check is ANDed in last.
			rc = (Events.Count > 0);

			if (rc)
			{
				foreach (DeviceEventItem eventItem in Events)
				{
					rc &= eventItem.Validate();
				}
			}

			rc &= base.Validate();

			return (rc);
		}

		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartDocument();
			writer.WriteStartElement(POCT1MessageDefinitions.EVENT_MESSAGE_NAME);

			Header.WriteXml(writer);

			foreach (DeviceEventItem eventitem in Events)
			{
				eventitem.WriteXml(writer);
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
					throw new Exception("EVS.R01 missing Message Header");
				}

				// read all the <EVT> elements
				while (reader.Read())
				{
					if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "EVT"))
					{
						DeviceEventItem eventItem = new DeviceEventItem();
						eventItem.ReadXml(reader);
						Events.Add(eventItem);
					}
				}
			}
			else
			{
				throw new Exception("EVS.R01 XML read failed");
			}
		}

		#endregion --- END METHODS ---
	}
}
