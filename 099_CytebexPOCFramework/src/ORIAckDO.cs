using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Marked Serializable. Any new field must also be serializable, or binary serialization of
    /// this type fails.
    /// </summary>
    [Serializable]
    public class ORIAckDO : ORIDO
    {
        #region ORI Ack Segment

        /// <summary>
        /// Kept as raw text, beside TypeCode.
        /// </summary>
        public string MSA_1 { get; set; }
        
        public string TypeCode { get; set; }
        
        /// <summary>
        /// Set to indicate whether the result is forwarded to the LIS.
        /// </summary>
        public bool SendLISFlag { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// ORI Ack Result Transaction Order ID
        /// </summary>
        public string OrderId { get; set; }

        public string LISMessage { get; set; }

        public string ORIErrorDetailCode { get; set; }
         
        public string SeverityCode { get; set; }

        #endregion

        #region MSH Segment : Message Identifier

        /// <summary>
        /// MSH^~\&^LIS^CYTEBEX^AI3000ID^AI3000ID^20140312101226{6} 
        /// </summary>
        public string AckControlID { get; set; }

        /// <summary>
        /// MSH^~\&^LIS^CYTEBEX^AI3000ID^AI3000ID^20140312101226{4}
        /// </summary>
        public string SendingApplication { get; set; }

        /// <summary>
        /// MSH^~\&^LIS^CYTEBEX^AI3000ID^AI3000ID^20140312101226{5}	 
        /// </summary>
        public string SendingFacility { get; set; }

        /// <summary>
        ///  MSH^~\&^LIS^CYTEBEX^AI3000ID^AI3000ID^20140312101226{3}
        /// </summary>
        public string ReceivingApplication { get; set; }

        /// <summary>
        /// MSH^~\&^LIS^CYTEBEX^AI3000ID^AI3000ID^20140312101226{2}	 
        /// </summary>
        public string ReceivingFacility { get; set; }

        /// <summary>
        /// MSH^~\&^LIS^CYTEBEX^AI3000ID^AI3000ID^20140312101226{7}	 
        /// </summary>
        public string ProcessingID { get; set; }

        /// <summary>
        /// MSH^~\&^LIS^CYTEBEX^AI3000ID^AI3000ID^20140312101226{8}	 
        /// </summary>
        public string VersionID { get; set; }

        /// <summary>
        /// MSH-9.1 Message Type
        /// </summary> 
        public string MessageType { get; set; }

        /// <summary>
        /// MSH-9.2 Trigger Event
        /// </summary>
        public string TriggerEvent { get; set; }

        /// <summary>
        /// MSH-9.3 Message StructureO58
        /// </summary> 
        public string MessageStructure { get; set; }

        /// <summary>
        /// MSH-15 can release
        /// </summary>
        public string AcceptAcknowledgementType { get; set; }

        /// <summary>
        /// MSH-16 Application Acknowledgement Type
        /// </summary>
        public string ApplicationAcknowledgementType { get; set; }

        /// <summary>
        /// MSH-7 Date/Time of Message (TS)
        /// </summary>
        public string ReceivedDateTime { get; set; }

        /// <summary>
        /// MSH-19.3 Country Code
        /// </summary>
        public string CountryCode { get; set; } 
        #endregion

        /// <summary>
        /// Neither error list is initialised, so both stay null until assigned.
        /// </summary>
        public List<ERRCodeLocationDO> ERRCodeLocationErrors { get; set; }
        public List<ERRLocationDO> ERRLocationErrors { get; set; }


        #region


        /// <summary>
        /// ERR-2.4 Field repetition number
        /// </summary>
        public string FieldRepetition { get; set; }

        /// <summary>
        /// ERR-2.5 Component number
        /// </summary>
        public string ComponentNumber { get; set; }

        /// <summary>
        /// ERR-2.6 Subcomponent number
        /// </summary>
        public string SubComponentNumber { get; set; }

        /// <summary>
        /// INI—IPU feedback -- Helpdesk contact information
        /// </summary>
        public string HelpDeskContact { get; set; }

        /// <summary>
        /// One is Inbound Ack, One is Outbound Ack,true is inackt
        /// </summary>
        private bool _IsInboundAck = false;
        /// <summary>
        /// Defaults to false, which marks an outbound acknowledgement. True marks an inbound one.
        /// </summary>
        public bool IsInboundAck
        {
            get
            {
                return _IsInboundAck;
            }

            set
            {
                _IsInboundAck = value;
            }
        }
        #endregion
    }
}
