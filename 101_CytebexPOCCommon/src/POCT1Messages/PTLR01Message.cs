/*
 * Models a patient list message: a header and one or more patient items, validated and written as
 * a PTL.R01 XML document. ReadXml collects every PT element after the header into Patients, and
 * Validate fails when the list is empty.
 */
using Cytebex.POC.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Cytebex.POC.Common.POCT1Messages
{
	public class PTLR01Message : POCT1Message
	{
		public PTLR01Message()
		{
			Patients = new List<PatientItem>();
		}

		#region --- BEGIN PROPERTIES ---

		public List<PatientItem> Patients
		{
			get;
			set;
		}

		#endregion --- END PROPERTIES ---

		#region --- BEGIN METHODS ---

		public override bool Validate()
		{
			bool rc = Header.Validate();
			// Zero patients sets rc to false and skips the loop; otherwise each patient is
			// validated, with &= making every call run even after an earlier failure.
			rc &= (Patients.Count > 0);

			if (rc)
			{
				foreach (PatientItem patient in Patients)
				{
					rc &= patient.Validate();
				}
			}

			return (rc);
		}

		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartDocument();
			writer.WriteStartElement(POCT1MessageDefinitions.PATIENT_LIST_MESSAGE_NAME);

			Header.WriteXml(writer);

			foreach (PatientItem patient in Patients)
			{
				patient.WriteXml(writer);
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
					throw new Exception("PTL.R01 missing Message Header");
				}

				// read all the <PT> elements
				while (reader.Read())
				{
					if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "PT"))
					{
						PatientItem patient = new PatientItem();
						patient.ReadXml(reader);
						Patients.Add(patient);
					}
				}
			}
			else
			{
				throw new Exception("PTL.R01 XML read failed");
			}
		}

		#endregion --- END METHODS ---
	}
}
