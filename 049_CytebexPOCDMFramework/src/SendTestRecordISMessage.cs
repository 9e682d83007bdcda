/*
 * A BaseISMessageDO carrying a SendTestRecordToLISEvent and a public RecordID field.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class SendTestRecordISMessage : BaseISMessageDO
    {
        public SendTestRecordToLISEvent RequestData { get; set; }

        public long RecordID;
    }
}
