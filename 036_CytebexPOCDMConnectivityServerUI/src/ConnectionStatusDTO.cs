/*
 * Pairs a connector name with a flag saying whether it is connected.
 */
namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    public class ConnectionStatusDTO
    {
        public string ConnectorName { get; set; }

        public bool Connected { get; set; }
    }
}
