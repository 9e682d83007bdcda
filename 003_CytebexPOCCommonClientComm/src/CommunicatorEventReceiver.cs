/*
 * Publishes commands and events by building a one-off framework endpoint for each call. Each
 * method reads the communicator configuration file under ConfigurationPath.Path, forces
 * asynchronous mode and points the event and command file paths at files in that same folder. It
 * then creates an endpoint with message auditing disabled, initializes it and hands it the object.
 * The class also implements IClientReceive, but every callback is empty, so incoming traffic is
 * discarded.
 */
using System.ServiceModel;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ClientComm
{
    public class CommunicatorEventReceiver : IClientReceive
    {
        public void PublishCommand(object commandObj, string eventFile, string commandFile, string configFile)
        {
            // The configuration file must exist: ReadCommunicatorConfigurationFile returns null
            // for a missing path, and the property assignments below then fail.
            var config = SubscriptionReader.ReadCommunicatorConfigurationFile(ConfigurationPath.Path + "\\" + configFile);
            config.SyncMode = false;
            config.EventFilePath = ConfigurationPath.Path + "\\" + eventFile;
            config.CommandPath = ConfigurationPath.Path + "\\" + commandFile;
            // Registers this instance as the endpoint's callback target, whose handlers below do
            // nothing.
            config.ClientInstance = this;
            var endPoint = new EndPoint { MessageAuditingEnabled = false };
            endPoint.Initialize(config,null);
            endPoint.PublishCommunicatorCommand(commandObj);
       }

        /// <summary>
        /// Unlike the object overload below, this one leaves ClientInstance unset on the
        /// configuration.
        /// </summary>
        public void PublishEvent(EventMessageDO eventObj, string eventFile, string commandFile, string configFile)
        {
            var config = SubscriptionReader.ReadCommunicatorConfigurationFile(ConfigurationPath.Path+ "\\" +  configFile);
            config.SyncMode = false;
            config.EventFilePath = ConfigurationPath.Path + "\\" + eventFile;
            config.CommandPath = ConfigurationPath.Path + "\\" + commandFile;
            var endPoint = new EndPoint { MessageAuditingEnabled = false };
            endPoint.Initialize(config, null);
            endPoint.PublishCommunicatorEvent(eventObj);
        }


        public void PublishEvent(object obj,string eventFile, string commandFile, string configFile)
        {
            var config = SubscriptionReader.ReadCommunicatorConfigurationFile(ConfigurationPath.Path + "\\" + configFile);
            config.SyncMode = false;
            config.EventFilePath = ConfigurationPath.Path + "\\" + eventFile;
            config.CommandPath = ConfigurationPath.Path + "\\" + commandFile;
            config.ClientInstance = this;
            var endPoint = new EndPoint { MessageAuditingEnabled = false };
            endPoint.Initialize(config,null);
            endPoint.PublishCommunicatorEvent(obj);
        }

        /// <summary>
        /// Declared one-way, so a caller of this operation does not wait for a reply; the command
        /// is dropped.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        public void OnCommand(CommandMessageDO commandDO)
        {
            // noop
        }

        [OperationContract(IsOneWay = true)]
        public void OnCommandResponse(CommandResponseMessageDO commandResponseDO)
        {
            // noop
        }

        [OperationContract(IsOneWay = true)]
        public void OnEvent(EventMessageDO eventDO)
        {
            // noop
        }

        public void OnConnectionChanged(ConnectionStatus newStatus)
        {
            // noop
        }
    }
}
