/*
 * Models an operator list message: a header and one or more operator items, validated and
 * serialized as an OPL.R01 XML document. ReadXml pulls every OPR element after the header into
 * Operators, and Validate fails on an empty list.
 */
using Cytebex.POC.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Cytebex.POC.Common.POCT1Messages
{
	public class OPLR01Message : POCT1Message
	{
		public OPLR01Message()
		{
			Operators = new List<OperatorItem>();
		}

		#region --- BEGIN PROPERTIES ---

		public List<OperatorItem> Operators
		{
			get;
			set;
		}

		#endregion --- END PROPERTIES ---

		#region --- BEGIN METHODS ---

		public override bool Validate()
		{
			bool rc = Header.Validate();
			// With no operators rc is false and the loop is skipped; otherwise each operator is
			// checked, all of them running because &= does not short-circuit.
			rc &= (Operators.Count > 0);

			if (rc)
			{
				foreach (OperatorItem op in Operators)
				{
					rc &= op.Validate();
				}
			}

			return (rc);
		}

		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartDocument();
			writer.WriteStartElement(POCT1MessageDefinitions.OPERATOR_LIST_MESSAGE_NAME);

			Header.WriteXml(writer);

			foreach (OperatorItem op in Operators)
			{
				op.WriteXml(writer);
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
					throw new Exception("OPL.R01 missing Message Header");
				}

				// read all the <OPR> elements
				while (reader.Read())
				{
					if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "OPR"))
					{
						OperatorItem op = new OperatorItem();
						op.ReadXml(reader);
						Operators.Add(op);
					}
				}
			}
			else
			{
				throw new Exception("OPL.R01 XML read failed");
			}
		}

		#endregion --- END METHODS ---
	}
}
