/*
 * Categories of iStat DE errors, marked as a serializable data contract.
 */
using System.Runtime.Serialization;
namespace Cytebex.POC.DM.iStatDEConnectivity
{
    [DataContract]
    public enum IStatDeErrorCode
    {
        AsyncCancelled,
        AsyncError,
        WebServiceAccessError,
        TranslationError,
        Operation
    }
}
