/*
 * Serializable event with no members; its arrival alone signals the start.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.BD.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class BackendErrRecoveryPartOneStarted
    {
    }
}
