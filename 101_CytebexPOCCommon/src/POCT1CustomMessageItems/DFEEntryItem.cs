/*
 * Maps one ENT element made of five fields (a code, creation time, creator ID, creator name and
 * status) followed by any number of DCN content items. Writing emits the five fields as
 * ENT.-prefixed children in fixed order, then each DFEContentItem in list order. Reading walks
 * nodes until the ENT end tag and fills fields by name suffix. Each DCN element becomes a new
 * DFEContentItem, which reads up to its own end tag before this loop resumes. Only Code and Status
 * decide validity; the content items are not validated here.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1CustomMessageItems
{
    public class DFEEntryItem : POCT1CustomMessageItem
    {
        #region Tags

        private const string ITEM_TAG = "ENT";
        private const string CODE_TAG = "code";
        private const string CREATE_TIME_TAG = "create_dttm";
        private const string CREATOR_ID_TAG = "creator_id";
        private const string CREATOR_NAME_TAG = "creator_name";
        private const string STATUS_TAG = "status";

        #endregion

        #region Constructors

        /// <summary>
        /// Contents starts as an empty list, so an entry read without DCN children holds zero items
        /// and writes none.
        /// </summary>
        public DFEEntryItem() : base()
        {
            Code = new HL7V3_CS();
            CreateTime = new HL7V3_TS();
            CreatorId = new HL7V3_ST();
            CreatorName = new HL7V3_ST();
            Status = new HL7V3_CS();
            Contents = new List<DFEContentItem>();
        }

        #endregion

        #region Properties

        public HL7V3_CS Code { get; set; }
        public HL7V3_TS CreateTime { get; set; }
        public HL7V3_ST CreatorId { get; set; }
        public HL7V3_ST CreatorName { get; set; }
        public HL7V3_CS Status { get; set; }

        public List<DFEContentItem> Contents { get; set; }

        #endregion

        #region Operations

        public override bool Validate()
        {
            bool isValid;

            // &= still calls Status.Validate after Code has failed, and the result is true only
            // when both pass.
            isValid = Code.Validate();
            isValid &= Status.Validate(); 

            return isValid;
        }

        #endregion

        #region Read/Write 

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);
                
            writer.WriteStartElement(ITEM_TAG + "." + CODE_TAG);
            Code.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + CREATE_TIME_TAG);
            CreateTime.WriteXml(writer);
            writer.WriteEndElement();
                
            writer.WriteStartElement(ITEM_TAG + "." + CREATOR_ID_TAG);
            CreatorId.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + CREATOR_NAME_TAG);
            CreatorName.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + STATUS_TAG);
            Status.WriteXml(writer);
            writer.WriteEndElement();

            if (Contents.Count > 0)
            {
                foreach (DFEContentItem content in Contents)
                {
                    content.WriteXml(writer);
                }
            }

            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                // Returns only at the ENT end tag. A nested DCN end tag is consumed by
                // DFEContentItem.ReadXml, so it never reaches this check.
                if ((reader.NodeType == XmlNodeType.EndElement) && (reader.Name == ITEM_TAG))
                {
                    return;
                }
            
                // "ENT.create_dttm" has its period at index 3 and becomes "create_dttm". A bare
                // "DCN" has no period, so IndexOf gives -1, Substring(0) keeps "DCN", and the case
                // below matches it.
                string tagName = reader.LocalName;
                int periodIndex = tagName.IndexOf('.');
                tagName = tagName.Substring(periodIndex + 1);

                switch (tagName)
                {
                    case CODE_TAG:
                        Code.ReadXml(reader);
                        break;

                    case CREATE_TIME_TAG:
                        CreateTime.ReadXml(reader);
                        break;

                    case CREATOR_ID_TAG:
                        CreatorId.ReadXml(reader);
                        break;

                    case CREATOR_NAME_TAG:
                        CreatorName.ReadXml(reader);
                        break;

                    case STATUS_TAG:
                        Status.ReadXml(reader);
                        break;

                    // Each DCN element is appended in document order, so Contents keeps the order
                    // the items arrived in.
                    case "DCN":
                        DFEContentItem contentChild = new DFEContentItem();
                        contentChild.ReadXml(reader);
                        Contents.Add(contentChild);
                        break;

                    // Unrecognized names are logged through ReadUnknownElement's returned name and
                    // skipped; the read does not fail.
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
