/*
 * WCF client proxy for the IClientReceive contract: each command, command response and event call
 * is forwarded unchanged through the channel that ClientBase creates from the given binding and
 * address.
 */
using System.ServiceModel;

using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.WCFMessaging
{
    public class MessagePublishServiceClient : ClientBase<IClientReceive>, IClientReceive
    {
        public MessagePublishServiceClient(System.ServiceModel.Channels.Binding binding,
            System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        #region IClientReceive Members

        public void OnCommand(CommandMessageDO commandDO)
        {
            Channel.OnCommand(commandDO);
        }

        public void OnCommandResponse(CommandResponseMessageDO commandResponseDO)
        {
            Channel.OnCommandResponse(commandResponseDO);
        }

        public void OnEvent(EventMessageDO eventDO)
        {
            Channel.OnEvent(eventDO);
        }

        /// <summary>
        /// Handled locally with no channel call, so connection status changes never reach the
        /// remote endpoint.
        /// </summary>
        public void OnConnectionChanged(ConnectionStatus newStatus)
        {
        }
        #endregion
    }
}
