/*
 * Stores one file attached to a logged e-mail, with its path name, type and creation time, linked
 * to its EMailHistoryDO by key and by object.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class EmailAttachmentDO : BaseDO 
    {
		long _eMailHistoryPKID;
        /// <summary>
        /// A changed key clears a loaded EMailHistory with a different ID, while setting
        /// EMailHistory never updates this key.
        /// </summary>
        protected virtual long EMailHistoryPKID{
            get { return _eMailHistoryPKID; }
            set {
                if(_eMailHistoryPKID != value)
                {
                    if (EMailHistory != null && EMailHistory.ID != value)
                        EMailHistory = null;
                    _eMailHistoryPKID = value;
                }
            }
        }
                      
        public virtual string PathName{set;get;}
        public virtual string Type{set;get;}
        public virtual System.Nullable<System.DateTimeOffset> CreateTime{set;get;}
        EMailHistoryDO _eMailHistory;
        public virtual EMailHistoryDO EMailHistory{ get{return _eMailHistory;} set{
                if(!object.ReferenceEquals(_eMailHistory, value))
                {
                    _eMailHistory = value;
                }
            }}
    }
}
