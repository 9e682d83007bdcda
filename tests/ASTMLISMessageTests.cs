using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector;
using Cytebex.POC.Common.TransportChannels.ASTMTransportChannel;
using Xunit;

namespace Cytebex.Tests
{
    // The LIS's ASTM messages are parsed (014) and the DM's results go out to the LIS
    // in frames (020).
    public class ASTMLISMessageTests
    {
        // A second patient's result with no order of its own is refused, not put under the first
        // patient's order.
        [Fact]
        public void AResultAfterANewPatientWithNoOrderIsRefused()
        {
            Type parserType = typeof(ASTMProtocolConnector).Assembly.GetType("Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector.ASTMMessageParser");
            object parser = Activator.CreateInstance(parserType, true);
            var message = new List<string> { "H|\\^&|||LIS", "P|1||PID1", "O|1|SPEC1||^^^GLU", "R|1|^^^GLU|5.5|mmol/L", "P|2||PID2", "R|1|^^^GLU|9.9|mmol/L", "L|1|N" };

            var error = Assert.Throws<TargetInvocationException>(() => parserType.GetMethod("ParseMessage").Invoke(parser, new object[] { message }));

            Assert.IsType<InvalidDataException>(error.InnerException);
        }

        // A last message too long for one frame goes out in all its pieces before EOT ends the
        // transfer.
        [Fact]
        public void ALongLastMessageIsSentWhole()
        {
            var host = new TcpListener(IPAddress.Loopback, 0);
            host.Start();
            var channel = new ASTMTransportChannel(new ASTMConfigurationDO { LinkType = PhysicalLinkType.TcpIpLink, HostName = "127.0.0.1", Port = ((IPEndPoint)host.LocalEndpoint).Port, SendResponseTimeout = 5 });
            channel.Initialize(null);
            bool? sent = null;
            var ended = new ManualResetEvent(false);
            channel.MessageSendEvent += (result, index, code) => { sent = result; ended.Set(); };
            channel.Connect();
            Socket line = host.AcceptSocket();
            host.Stop();
            line.ReceiveTimeout = 10000;

            Assert.True(channel.Send(new List<string> { "R|1|^^^GLU|" + new string('V', 70000) + "\r" }));
            var received = new StringBuilder();
            var buffer = new byte[8192];
            while (!received.ToString().EndsWith("\x04"))
            {
                int count = line.Receive(buffer);
                received.Append(Encoding.GetEncoding("ISO-8859-1").GetString(buffer, 0, count));
                // The host acknowledges the ENQ and each whole frame.
                if (received.ToString().EndsWith("\x05") || received.ToString().EndsWith("\r\n"))
                {
                    line.Send(new byte[] { 0x06 });
                }
            }

            Assert.True(ended.WaitOne(5000));
            Assert.True(sent.Value);
            Assert.Equal(70000, received.ToString().Count(c => c == 'V'));

            channel.Uninitialize();
            line.Close();
        }
    }
}
