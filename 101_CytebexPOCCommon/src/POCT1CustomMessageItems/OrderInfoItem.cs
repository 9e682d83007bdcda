/*
 * Groups one order and one patient under an ORDER_INFO element. Reading sends ORD and PT children,
 * matched after any period prefix, to the existing Order and Patient objects and throws on
 * anything else. Writing includes each part only when its Validate returns true, so an invalid
 * part is left out of the output without any error.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages;

namespace Cytebex.POC.Common.POCT1CustomMessageItems
{
    public class OrderInfoItem : POCT1CustomMessageItem
    {
        #region Tags

        private const string ITEM_TAG = "ORDER_INFO";

        #endregion

        #region Constructors

        public OrderInfoItem() : base()
        {
            Order = new OrderItem();
            Patient = new PatientItem();
        }

        #endregion

        #region Properties

        public OrderItem Order { get; set; }
        public PatientItem Patient { get; set; }

        #endregion

        #region Operations

        /// <summary>
        /// Patient.Validate runs only after Order passes; an invalid order returns false straight
        /// away.
        /// </summary>
        public override bool Validate()
        {
            bool isValid = Order.Validate();
            if (isValid)
            {
                isValid &= Patient.Validate();              
            }

            return isValid;
        }

        #endregion

        #region Read/Write 

        public override void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                if ((reader.NodeType == XmlNodeType.EndElement) && (reader.Name == ITEM_TAG))
                {
                    return;
                }

                string tagName = reader.LocalName;

                int periodIndex = tagName.IndexOf('.');
                tagName = tagName.Substring(periodIndex + 1);

                switch (tagName)
                {
                    case "ORD":
                        Order.ReadXml(reader);              
                        break;

                    case "PT":
                        Patient.ReadXml(reader);                
                        break;

                    default:
                        // Any child other than ORD or PT aborts the read, and its full local name
                        // goes into the message.
                        throw new Exception("Invalid Attribute: " + reader.LocalName);
                }
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);
            
            // Validity is checked again at write time. If both checks fail, an empty ORDER_INFO
            // element is still written.
            if (Order.Validate())
            {
                Order.WriteXml(writer); 
            }  
                    
            if (Patient.Validate())
            {
                Patient.WriteXml(writer); 
            }

            writer.WriteEndElement();
        }

        #endregion
    }
}
