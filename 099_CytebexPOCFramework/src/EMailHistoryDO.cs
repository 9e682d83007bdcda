/*
 * Logs one e-mail: notification type, subject, sender and receiver, sending time, status, body,
 * error text, creation time, a function type and an object ID. Its EmailAttachmentDO records are
 * held as a collection.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class EMailHistoryDO : BaseDO 
    {
        public virtual string NotificationTye{set;get;}
        public virtual string Subject{set;get;}
        public virtual string SenderName{set;get;}
        public virtual string ReceiverName{set;get;}
        public virtual string ReceiverEmail{set;get;}
        /// <summary>
        /// SendingTime is a DateTime without an offset, unlike CreateTime, so the two can be
        /// compared only once the time zone of SendingTime is known.
        /// </summary>
        public virtual System.Nullable<System.DateTime> SendingTime{set;get;}
        public virtual string Status{set;get;}
        public virtual string Content{set;get;}
        public virtual string ErrorMsg{set;get;}
        public virtual System.Nullable<System.DateTimeOffset> CreateTime{set;get;}
        public virtual string FunctionType{set;get;}
        public virtual string ObjectID{set;get;}
                      
        ICollection<EmailAttachmentDO> _aPOCDMEmailAttachments;
        public virtual ICollection<EmailAttachmentDO> APOCDMEmailAttachments{
            get {
                return _aPOCDMEmailAttachments; 
            }
            set {
                if(!object.ReferenceEquals(_aPOCDMEmailAttachments, value))
                {
                    _aPOCDMEmailAttachments = value; 
                }
            }
        }
    }
}
