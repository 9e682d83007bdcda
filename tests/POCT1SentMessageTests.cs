/*
 * Checks the bytes a POCT1 connector state passes to its transport channel. Channel is a fake
 * transport that records only the byte-array Send; every other member does nothing or returns a
 * fixed value. The test gives the fake to a BaseState and sends a keep-alive message. It then
 * decodes the captured bytes and checks that their root element is the message itself.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using Cytebex.POC.Common.POCT1Connectors;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The bytes a POCT1 connector state hands to its transport channel.
    public class POCT1SentMessageTests
    {
        /// <summary>
        /// Channel always reports CONNECTED, and no socket, channel info or events are needed here.
        /// </summary>
        class Channel : ITCPIPTransportChannel
        {
            public byte[] Sent;
            /// <summary>
            /// Each call overwrites Sent, so only the last bytes sent are kept.
            /// </summary>
            public void Send(byte[] message, bool sendResponse) { Sent = message; }
            public ConnectionStatus ConnectionStatus { get { return ConnectionStatus.CONNECTED; } }
            public Socket RemoteSocket { get { return null; } }
            public string RemoteHostIp { get; set; }
            public TransportChannelDO ChannelInfo { get { return null; } }
            public event ConnectionChangedHandler OnConnectionChanged { add { } remove { } }
            public event Action<string> OnMessageArrived { add { } remove { } }
            public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent { add { } remove { } }
            public void HookToRemoteSocket(string remoteIp, Socket socket) { }
            public void Send(string message, bool sendResponse) { }
            public void Send(string message) { }
            public void Initialize(TransportChannelDO channelDO) { }
            public void Uninitialize() { }
            public void Connect() { }
            public void Disconnect() { }
            public void SetRemotePort(short port) { }
            public void Pause() { }
            public void Resume() { }
        }

        [Fact]
        public void ASentMessageIsItsXmlAlone()
        {
            var channel = new Channel();
            var state = new BaseState { TransportChannel = channel, ConfigDO = new POCT1ConnectorConfigDO() };
            var keepAlive = new KPAR01Message();
            // The header's control id, version and creation time are set before the state writes
            // the message.
            keepAlive.Header.ControlId.V = "1";
            keepAlive.Header.VersionId.V = "POCT1";
            keepAlive.Header.CreationTime.V = DateTime.Now;

            Assert.True(state.Send(keepAlive));
            // A leading byte-order mark character is trimmed if the state wrote one, so
            // XDocument.Parse reads from the XML itself.
            string sent = new UTF8Encoding(false).GetString(channel.Sent).TrimStart('\uFEFF');
            // A root named KPA.R01 shows the bytes are the message's XML alone, with no wrapping
            // element.
            Assert.Equal("KPA.R01", XDocument.Parse(sent).Root.Name.LocalName);
            state.Terminate();
        }
    }
}
