using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    /// <summary>
    /// The connector that iStatDEConnectivity drives: a protocol connector to the i-STAT/DE web service.
    /// </summary>
    public interface IiStatDEConnector : IProtocolConnector
    {
    }
}
