using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Cytebex.POC.Common.ASTMDeviceBaseConnector;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // An instrument's ASTM (E1381) transfer to the DM's listener: the line is bid for with ENQ,
    // each frame is acknowledged when its checksum and number are right and refused with NAK
    // otherwise, and EOT hands the records on.
    public class ASTMFramingTests
    {
        private const string STX = "\x02", ETX = "\x03", EOT = "\x04", ENQ = "\x05", CRLF = "\r\n";
        private const byte ACK = 0x06, NAK = 0x15;

        [Fact]
        public void TransferIsAcknowledgedFrameByFrameAndABadChecksumIsRefused()
        {
            TcpClient instrument;
            Socket accepted;
            ASTMServerChannel channel = Channel(out instrument, out accepted);
            ASTMMessageReceivedEventArgs transfer = null;
            var transferEnded = new ManualResetEvent(false);
            channel.ASTMMessageReceived += (sender, args) => { transfer = args; transferEnded.Set(); };
            Assert.True(channel.Initialize(accepted));

            NetworkStream line = instrument.GetStream();
            line.ReadTimeout = 5000;

            Assert.Equal(ACK, Exchange(line, ENQ));
            Assert.Equal(ACK, Exchange(line, STX + "1H|\\^&|||x^piccolo xpress^1.0^SN1\r" + ETX + "FA" + CRLF));
            // A wrong checksum is refused, and the same frame sent again is taken.
            Assert.Equal(NAK, Exchange(line, STX + "2P|1||PID1\r" + ETX + "46" + CRLF));
            Assert.Equal(ACK, Exchange(line, STX + "2P|1||PID1\r" + ETX + "45" + CRLF));
            // A frame that comes in two pieces is put together before it is checked.
            Write(line, STX + "3L|1");
            Thread.Sleep(100);
            Assert.Equal(ACK, Exchange(line, "\r" + ETX + "3C" + CRLF));
            Write(line, EOT);

            Assert.True(transferEnded.WaitOne(5000));
            Assert.True(transfer.Status);
            Assert.Equal(new[] { "H|\\^&|||x^piccolo xpress^1.0^SN1\r", "P|1||PID1\r", "L|1\r" }, transfer.ReceivedMessage);

            channel.Uninitialize();
            accepted.Close();
            instrument.Close();
        }

        // A second Initialize of the low-level state machine subscribed its receive handler twice,
        // so each unit was handled again as empty text and a good frame got a NAK after its ACK.
        [Fact]
        public void AStateMachineInitializedTwiceAnswersEachFrameOnce()
        {
            TcpClient instrument;
            Socket accepted;
            ASTMServerChannel channel = Channel(out instrument, out accepted);
            ASTMMessageReceivedEventArgs transfer = null;
            var transferEnded = new ManualResetEvent(false);
            channel.ASTMMessageReceived += (sender, args) => { transfer = args; transferEnded.Set(); };
            Assert.True(channel.Initialize(accepted));
            ASTMLowLevelStateMachine stateMachine = InitializedAgain(channel);

            NetworkStream line = instrument.GetStream();
            line.ReadTimeout = 5000;

            Assert.Equal(ACK, Exchange(line, ENQ));
            Assert.Equal(ACK, Exchange(line, STX + "1H|\\^&|||x^piccolo xpress^1.0^SN1\r" + ETX + "FA" + CRLF));
            Write(line, EOT);

            Assert.True(transferEnded.WaitOne(5000));
            Assert.Equal(new[] { "H|\\^&|||x^piccolo xpress^1.0^SN1\r" }, transfer.ReceivedMessage);

            channel.Uninitialize();
            accepted.Close();
            instrument.Close();
        }

        // A second Initialize made a new timer that the state context never used, so the timer
        // a transfer armed was left running after Uninitialize, to fire on a dropped context.
        [Fact]
        public void AStateMachineInitializedTwiceStopsTheTimerOfATransferWhenUninitialized()
        {
            TcpClient instrument;
            Socket accepted;
            ASTMServerChannel channel = Channel(out instrument, out accepted);
            Assert.True(channel.Initialize(accepted));
            ASTMLowLevelStateMachine stateMachine = InitializedAgain(channel);

            NetworkStream line = instrument.GetStream();
            line.ReadTimeout = 5000;
            Assert.Equal(ACK, Exchange(line, ENQ));
            var context = (StateContext)typeof(ASTMLowLevelStateMachine).GetField("_stateContext", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(stateMachine);
            System.Timers.Timer receiveTimer = context.TimeoutTimer;
            Assert.True(receiveTimer.Enabled);

            channel.Uninitialize();
            Assert.False(receiveTimer.Enabled);
            accepted.Close();
            instrument.Close();
        }

        // The DM's channel (not yet initialized) on one end of a line whose other end the instrument holds.
        private static ASTMServerChannel Channel(out TcpClient instrument, out Socket accepted)
        {
            instrument = POCT1ConversationTests.Connect(out accepted);
            var logger = new DMLogger();
            logger.Initialize(new DMLoggerConfigDTO(), "ASTMFramingTests", DMLoggerType.ConnectorSession);
            return new ASTMServerChannel(logger);
        }

        // The initialized channel's low-level state machine, initialized a second time.
        private static ASTMLowLevelStateMachine InitializedAgain(ASTMServerChannel channel)
        {
            var stateMachine = (ASTMLowLevelStateMachine)typeof(ASTMServerChannel).GetField("_stateMachine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(channel);
            Assert.True(stateMachine.Initialize());
            return stateMachine;
        }

        private static byte Exchange(NetworkStream line, string text)
        {
            Write(line, text);
            return (byte)line.ReadByte();
        }

        private static void Write(NetworkStream line, string text)
        {
            byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(text);
            line.Write(bytes, 0, bytes.Length);
        }
    }
}
