/*
 * Data-contract event with no members; only its type carries meaning.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class DENumUnsentAtZeroEvent
    {
        public DENumUnsentAtZeroEvent()
        {
        }
    }
}
