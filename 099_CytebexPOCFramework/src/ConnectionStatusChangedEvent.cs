/*
 * Reports a named connector's new status as free-form text.
 */
namespace Cytebex.POC.Framework {
    public class ConnectionStatusChangedEvent {
        public string ConnectorName { get; set; }
        public string ConnectionStatus { get; set; }
    }
}
