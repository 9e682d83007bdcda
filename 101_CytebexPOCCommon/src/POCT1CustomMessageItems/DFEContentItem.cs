/*
 * Maps one DCN element to and from three values: a prompt string, a content string and a content
 * ID code. WriteXml always emits all three children, named DCN.prompt, DCN.content and
 * DCN.content_id, in that order. ReadXml accepts them in any order and hands each to that value's
 * own reader. Only the content ID takes part in validation, and DFEEntryItem creates one of these
 * for every DCN child it reads.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1CustomMessageItems
{
    public class DFEContentItem : POCT1CustomMessageItem
    {
        #region Tags

        private const string ITEM_TAG = "DCN";
        private const string PROMPT_TAG = "prompt";
        private const string CONTENT_TAG = "content"; 
        private const string CONTENT_ID_TAG = "content_id";

        #endregion

        #region Constructors

        /// <summary>
        /// Each value starts as an empty instance so Validate, WriteXml and ReadXml can call into
        /// it without null checks.
        /// </summary>
        public DFEContentItem() : base()
        {
            Prompt = new HL7V3_ST();
            Content = new HL7V3_ST();
            ContentID = new HL7V3_CS();
        }

        #endregion

        #region Properties

        public HL7V3_ST Prompt { get; set; }
        public HL7V3_ST Content { get; set; }
        public HL7V3_CS ContentID { get; set; }

        #endregion

        #region Operations

        /// <summary>
        /// Prompt and Content are not checked, so an item whose only valid part is its content ID
        /// passes.
        /// </summary>
        public override bool Validate()
        {
            bool isValid;
            
            isValid = ContentID.Validate();

            return isValid;
        }

        #endregion

        #region Read/Write 

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);
         
            writer.WriteStartElement(ITEM_TAG + "." + PROMPT_TAG);
            Prompt.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + CONTENT_TAG);
            Content.WriteXml(writer);
            writer.WriteEndElement();
            
            writer.WriteStartElement(ITEM_TAG + "." + CONTENT_ID_TAG);
            ContentID.WriteXml(writer);
            writer.WriteEndElement();
              
            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                // Returns at the DCN end tag; the loop also ends if the reader runs out of nodes
                // first.
                if ((reader.NodeType == XmlNodeType.EndElement) && (reader.Name == ITEM_TAG))
                {
                    return;
                }

                // Everything up to the first period is cut off: in "DCN.content_id" the period is
                // at index 3, so Substring(4) leaves "content_id". A name with no period gives -1,
                // and Substring(0) keeps it whole. The prefix is not compared with ITEM_TAG.
                string tagName = reader.LocalName;
                int periodIndex = tagName.IndexOf('.');
                tagName = tagName.Substring(periodIndex + 1);

                switch (tagName)
                {
                    case PROMPT_TAG:
                        Prompt.ReadXml(reader);
                        break;

                    case CONTENT_TAG:
                        Content.ReadXml(reader);
                        break;

                    case CONTENT_ID_TAG:
                        ContentID.ReadXml(reader);
                        break;

                    // A name matching none of the tags is passed to ReadUnknownElement, and the
                    // name it returns is logged as a warning; the loop then goes on instead of
                    // throwing.
                    default:
                        string qualifiedName = ReadUnknownElement(reader);
                        TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received: " + qualifiedName);
                        continue;
                }
            }
        }

        #endregion
    }
}
