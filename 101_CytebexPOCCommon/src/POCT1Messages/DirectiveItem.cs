/*
 * Wraps a single command code in a DTV element and converts it to and from XML; the item is valid
 * exactly when that code is valid.
 */
using System;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using System.Xml;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class DirectiveItem : POCT1MessageItem
    {
        // Item tag
        private const string ITEM_TAG = "DTV";

        // Attribute tag names
        private const string COMMAND_CODE_TAG = "command_cd";
        

        #region Class Properties

        // Data elements
        public DirectiveItem()
        {
            CommandCode = new HL7V3_CV();
        }
        
        public HL7V3_CV CommandCode { get; set; }

        #endregion
        public override bool Validate()
        {
            return CommandCode.Validate();
        }
        
        /// <summary>
        /// Always writes DTV containing one DTV.command_cd element and does not call Validate
        /// itself, so an invalid code is still written.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            writer.WriteStartElement(ITEM_TAG + "." + COMMAND_CODE_TAG);
            CommandCode.WriteXml(writer);
            writer.WriteEndElement();
            
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads until the end element named DTV. Only command_cd is recognised, and
        /// CommandCode.ReadXml is called each time it appears. Anything else is consumed and logged
        /// as a warning.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                if ((reader.NodeType == XmlNodeType.EndElement) && (reader.Name == ITEM_TAG))
                {
                    break;
                }
                
                // Read off the msg convention string, if present
                string tag = reader.LocalName;
                int index = tag.IndexOf('.');
                tag = tag.Substring(index + 1);
                string ignoredString;

                switch (tag)
                {
                    case COMMAND_CODE_TAG:
                        CommandCode.ReadXml(reader);
                        break;
                    
                    default:
                        ignoredString = ReadUnknownElement(reader);

                        TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Directive item: " + ignoredString);

                        break;
                }
            }
        }
    }
}
