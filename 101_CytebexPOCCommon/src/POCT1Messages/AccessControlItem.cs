/*
 * Represents an ACC access-control entry of one or more method codes, an optional password, active
 * and expiration dates and a permission level, read from and written to POCT1 XML. MethodCode is a
 * list rather than a single field, so WriteXml emits one element per entry and ReadXml appends one
 * entry per element it finds. WriteXml leaves out fields that are empty or fail their own check.
 * Validate requires at least one method code and adds the base class's checks.
 */
namespace Cytebex.POC.Common.POCT1Messages
{
    using System.Collections.Generic;
    using System.Xml;
    using HL7V3DataTypes;

    public class AccessControlItem : POCT1MessageItem
    {
        private const string ITEM_TAG = "ACC";

        private const string METHOD_CODE_TAG = "method_cd";
        private const string PASSWORD_TAG = "password";
        private const string ACTIVE_DATE_TAG = "active_date";
        private const string EXPIRATION_DATE_TAG = "expiration_date";
        private const string PERMISSION_LEVEL_TAG = "permission_level_cd";

        public AccessControlItem()
        {
            // Starts empty; ReadXml only ever adds to this list, so reading into an instance that
            // already holds codes keeps the old ones as well.
            this.MethodCode = new List<HL7V3_CV>();
            this.Password = new HL7V3_ED();
            this.ActiveDate = new HL7V3_TS();
            this.ExpirationDate = new HL7V3_TS();
            this.PermissionLevel = new HL7V3_CV();
        }

        public List<HL7V3_CV> MethodCode { get; set; }

        public HL7V3_ED Password { get; set; }

        public HL7V3_TS ActiveDate { get; set; }

        public HL7V3_TS ExpirationDate { get; set; }

        public HL7V3_CV PermissionLevel { get; set; }

        /// <summary>
        /// Every check is combined with &amp;=, so all of them run even after one fails. An empty
        /// MethodCode list makes the result false at once; a password is only checked when it has
        /// data, so a blank one is allowed.
        /// </summary>
        public override bool Validate()
        {
            bool valid = this.MethodCode.Count > 0;
            if (valid)
            {
                foreach (HL7V3_CV method in this.MethodCode)
                {
                    valid &= method.Validate();
                }
            }

            if (!string.IsNullOrEmpty(this.Password.Data))
            {
                valid &= this.Password.Validate();
            }
            // The dates and the permission level are not checked here; whatever the base class
            // requires is added on top.
            valid &= base.Validate();

            return valid;
        }

        /// <summary>
        /// Method codes come out in list order, then each optional field only if it has content:
        /// the password and permission level when their text is non-empty, the dates when they pass
        /// Validate.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            // Start Access Control Item
            writer.WriteStartElement(ITEM_TAG);

            // Write item Element value
            foreach (HL7V3_CV method in this.MethodCode)
            {
                writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + METHOD_CODE_TAG);
                method.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (!string.IsNullOrEmpty(this.Password.Data))
            {
                writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + PASSWORD_TAG);
                this.Password.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (this.ActiveDate.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + ACTIVE_DATE_TAG);
                this.ActiveDate.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (this.ExpirationDate.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + EXPIRATION_DATE_TAG);
                this.ExpirationDate.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (!string.IsNullOrEmpty(this.PermissionLevel.V))
            {
                writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + PERMISSION_LEVEL_TAG);
                this.PermissionLevel.WriteXml(writer);
                writer.WriteEndElement();
            }

            // End Access Control Item
            writer.WriteEndElement();
        }

        /// <summary>
        /// Stops at the closing ACC element, or when the stream ends.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            // Loop through all nodes and absorb the Access Control parameters
            while (reader.Read())
            {
                // End Access Control Item
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    return;
                }

                string localName = reader.LocalName;
                int index = localName.IndexOf('.');
                localName = localName.Substring(index + 1);
                switch (localName)
                {
                    // Each method_cd element gets its own new HL7V3_CV before reading, so two
                    // elements yield two list entries rather than one overwritten value.
                    case METHOD_CODE_TAG:
                        HL7V3_CV methodCode = new HL7V3_CV();
                        methodCode.ReadXml(reader);
                        this.MethodCode.Add(methodCode);
                        break;

                    case PASSWORD_TAG:
                        this.Password.ReadXml(reader);
                        break;

                    case ACTIVE_DATE_TAG:
                        this.ActiveDate.ReadXml(reader);
                        break;

                    case EXPIRATION_DATE_TAG:
                        this.ExpirationDate.ReadXml(reader);
                        break;

                    case PERMISSION_LEVEL_TAG:
                        this.PermissionLevel.ReadXml(reader);
                        break;

                    // Any other name throws, so an ACC item with an unexpected child cannot be
                    // read.
                    default:
                        throw new System.Exception("Invalid Attribute: " + reader.LocalName);
                }
            }
        }
    }
}
