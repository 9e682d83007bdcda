/*
 * Serializable command with no members; sending the type itself is the request.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class GetMfgPerformanceTestsCommand{}
}
