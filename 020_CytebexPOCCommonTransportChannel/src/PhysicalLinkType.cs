namespace Cytebex.POC.Common.TransportChannels.ASTMTransportChannel
{
    /// <summary>
    /// The physical line an ASTM link runs on.
    /// </summary>
    public enum PhysicalLinkType
    {
        TcpIpLink,
        SerialLink
    }
}
