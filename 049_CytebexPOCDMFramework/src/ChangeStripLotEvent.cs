/*
 * Data-contract event whose one serialized member is a strip lot primary key.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class ChangeStripLotEvent
    {
        public ChangeStripLotEvent()
        {
        }

        [DataMember]
        public long StripLotPKID { get; set; }
    }
}
