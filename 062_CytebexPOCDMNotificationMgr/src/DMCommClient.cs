/*
 * Connects the data manager to the communicator as a single shared client. The private constructor
 * finds every handler class in this assembly and indexes the handlers by their Type. It then
 * initializes the endpoint and subscribes in the background. Publish sends outgoing events and
 * reinitializes first if needed. OnEvent takes incoming web service events, deserializes them from
 * XML and hands each one to the handler registered for its SystemType. Commands and connection
 * changes are received but ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.NotificationMgr
{
    /// <summary>
    /// The data manager's client of the communicator: publishes the notification service's events
    /// and hands each web service event it receives to the notification handler of its system
    /// type. Created, and subscribed, on first use.
    /// </summary>
    public sealed class DMCommClient : IDMCommClient, IClientReceive
    {
        private const string _MODULE_NAME = "DMCommClient";
        /// <summary>
        /// Built by the static initializer, so any exception thrown from the constructor surfaces
        /// as TypeInitializationException the first time Instance is used.
        /// </summary>
        private static readonly DMCommClient _instance = new DMCommClient();
        /// <summary>
        /// Null before Initialize and after UnInitialize; that null check is what makes Initialize
        /// do nothing on repeat calls.
        /// </summary>
        private EndPoint _communicatorClient;
        /// <summary>
        /// Keyed by each handler's Type; an event whose SystemType has no entry here is dropped.
        /// </summary>
        private readonly Dictionary<string, INotificationMgrHandler> _handlers;

        public static DMCommClient Instance
        {
            get { return _instance; }
        }

        private DMCommClient()
        {
            // Every concrete class implementing INotificationMgrHandler needs a parameterless
            // constructor, and no two may report the same Type, or ToDictionary throws
            // ArgumentException.
            _handlers = typeof(DMCommClient).Assembly.GetTypes()
                .Where(t => typeof(INotificationMgrHandler).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract)
                .Select(t => (INotificationMgrHandler)Activator.CreateInstance(t))
                .ToDictionary(h => h.Type);
            // Initialization failures are handed to DMExceptionMgr, so the instance is still
            // created, with _communicatorClient possibly left set.
            DMExceptionMgr.Process(() => Initialize(), new ExceptionStatusDO());
        }

        public void Initialize()
        {
            if (_communicatorClient != null)
            {
                return;
            }
            _communicatorClient = new EndPoint { MessageAuditingEnabled = false };
            _communicatorClient.Initialize(new CommunicatorConfigDO()
            {
                EventFilePath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Event,
                CommandPath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Command,
                SyncMode = false,
                PublishServiceAddress = EndPoint.PublishServiceAddressDefaultDM,
                SubscriptionServiceAddress = EndPoint.SubscriptionServiceAddressDefaultDM,
                ClientInstance = this,
                SourceModuleName = _MODULE_NAME
            });
            // Subscribed on another thread, so that a communicator that does not answer does not
            // hold up the caller until the subscription times out.
            EndPoint client = _communicatorClient;
            // The task uses the captured local, so an UnInitialize that clears the field does not
            // change which endpoint subscribes; a failed subscribe is dispatched as an error and
            // not thrown.
            Task.Factory.StartNew(() =>
            {
                if (!client.Subscribe(_MODULE_NAME))
                {
                    DMExceptionMgr.DispatchError(new Exception("ErrUnableToEstablishConnToCommunicator"));
                }
            });
        }

        public void UnInitialize()
        {
            if (_communicatorClient != null)
            {
                _communicatorClient.UnSubscribe(_MODULE_NAME);
                _communicatorClient.UnInitialize();
                _communicatorClient = null;
            }
        }

        /// <summary>
        /// Calling Initialize first means publishing after UnInitialize builds a new endpoint.
        /// </summary>
        public void Publish(object evt)
        {
            Initialize();
            _communicatorClient.PublishCommunicatorEvent(evt);
        }

        public void OnEvent(EventMessageDO eventDO)
        {
            // Only events named after DMWebServiceEvent are handled; UserData carries that object
            // as XML.
            if (eventDO == null || eventDO.Name != typeof(DMWebServiceEvent).Name)
            {
                return;
            }
            DMWebServiceEvent evt;
            using (StringReader reader = new StringReader(eventDO.UserData))
            {
                evt = (DMWebServiceEvent)new XmlSerializer(typeof(DMWebServiceEvent)).Deserialize(reader);
            }
            INotificationMgrHandler handler;
            // A null SystemType is skipped before the lookup, because Dictionary.TryGetValue
            // throws on a null key.
            if (evt.SystemType != null && _handlers.TryGetValue(evt.SystemType, out handler))
            {
                // Handler exceptions go to DMExceptionMgr rather than back into the communicator's
                // callback.
                DMExceptionMgr.Process(() => handler.Process(evt), new ExceptionStatusDO());
            }
        }

        /// <summary>
        /// Required by IClientReceive; this client acts only on events, so commands, responses and
        /// connection changes do nothing.
        /// </summary>
        public void OnCommand(CommandMessageDO commandDO)
        {
        }

        public void OnCommandResponse(CommandResponseMessageDO commandResponseDO)
        {
        }

        public void OnConnectionChanged(ConnectionStatus newStatus)
        {
        }
    }
}
