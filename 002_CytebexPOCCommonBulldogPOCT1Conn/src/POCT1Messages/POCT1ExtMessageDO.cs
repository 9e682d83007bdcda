using System;
namespace Cytebex.POC.Common.BulldogPOCT1Connectors.POCT1Messages
{
    /// <summary>
    /// The POCT1ExtMessage class object which will represent the extended POCT1 message.
    /// </summary>
    public class POCT1ExtMessageDO
    {
        /// <summary>
        /// Gets or sets the extended message name
        /// </summary>
        public string Name
        {
            // Name, Type and MessageData are plain strings with no validation; null and empty are
            // both accepted and passed on unchanged.
            get;
            set;
        }
        /// <summary>
        /// Gets and sets the user defined message type.
        /// </summary>
        public string Type
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the timestamp.
        /// </summary>
        public DateTime TimeStamp
        {
            // An unset TimeStamp reads as DateTime.MinValue, since DateTime cannot be null.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the raw data from source device.
        /// This field is preformatted.
        /// Example: "_device_name.message_name.user_defined_message_type" is the extendMessage route specification.
        /// That followed with time stamp in DateTime format: mm/dd/yy hh:mm:ss.
        /// If the raw data is encoded in XML format it will be sent CDATA wrapped.
        /// Example: ^ext_construct^date time^structure.Raw data( if the data structure is defined by device).
        /// </summary>
        public string MessageData
        {
            // The text is stored as given; no route prefix, timestamp or CDATA wrapping is added
            // here, so the producer must supply the preformatted form.
            get;
            set;
        }
    }
}
