using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Cytebex.POC.Common.TransportChannels.HL7TransportChannel;
using Xunit;

namespace Cytebex.Tests
{
    // The HL7 server link (INBOUND): a HIS connects and sends MLLP-framed messages; the DM unframes
    // each one, however the bytes are split, and frames its reply back to the client that sent.
    public class HL7MllpTests
    {
        const string Adt = "MSH|^~\\&|HIS|H|DM|D|20240101120000||ADT^A01|MSG1|P|2.6\rPID|1||123||Doe^John\r";

        [Fact]
        public void FramedMessageSplitAcrossReadsIsUnframedAndTheReplyIsFramedBack()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            List<string> received = new List<string>();
            ManualResetEvent arrived = new ManualResetEvent(false);
            using (MllpAcceptor acceptor = new MllpAcceptor())
            using (TcpClient his = new TcpClient())
            {
                // a part of a frame raises MessageReceived with no message
                acceptor.MessageReceived += messages => { lock (received) { received.AddRange(messages); if (received.Count > 0) arrived.Set(); } };
                acceptor.Start("127.0.0.1", port);
                his.Connect("127.0.0.1", port);
                NetworkStream stream = his.GetStream();

                byte[] frame = Encoding.UTF8.GetBytes("\x0b" + Adt + "\x1c\r");
                stream.Write(frame, 0, 20);
                stream.Flush();
                Thread.Sleep(200);
                stream.Write(frame, 20, frame.Length - 20);

                Assert.True(arrived.WaitOne(5000));
                lock (received) Assert.Equal(new[] { Adt }, received);

                acceptor.Send("MSH|^~\\&|DM|D|HIS|H|20240101120001||ACK^A01|1|P|2.6\rMSA|AA|MSG1\r");
                byte[] buffer = new byte[1024];
                stream.ReadTimeout = 5000;
                string reply = Encoding.UTF8.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
                Assert.StartsWith("\x0bMSH|", reply);
                Assert.EndsWith("MSA|AA|MSG1\r\x1c\r", reply);
            }
        }
    }
}
