/*
 * Data-contract event with no members; its type alone is the signal.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class RefreshAppCacheMgrEvent
    {
        public RefreshAppCacheMgrEvent()
        {
        }
    }
}
