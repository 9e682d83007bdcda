/*
 * Settings for one communicator endpoint: the subscription and publish service addresses, the
 * command and event file paths, a sync-mode flag, the IClientReceive instance that gets callbacks,
 * a source module name and an ID.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ClientComm
{
    public class CommunicatorConfigDO
    {
        public string SubscriptionServiceAddress { get; set; }
        public string PublishServiceAddress { get; set; }
        public string CommandPath { get; set; }
        public string EventFilePath { get; set; }
        public bool SyncMode { get; set; }
        public IClientReceive ClientInstance { get; set; }
        public string SourceModuleName { get; set; }
        public string ID { get; set; }
    }
}
