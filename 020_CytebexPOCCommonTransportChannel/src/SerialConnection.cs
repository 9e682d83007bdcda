/*
 * Carries the ASTM line over a serial port. Connect always closes any earlier port and clears
 * unframed data before opening a new one. Incoming text is pushed to the base class through
 * OnDataReceived from the port's DataReceived event. Send writes straight to the port. Every
 * failure path ends in _Close, so _port is either an open port or null.
 */
using System;
using System.IO.Ports;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.TransportChannels.ASTMTransportChannel
{
    /// <summary>
    /// ASTM line over a serial port: COM port number, baud rate, and parity, data bits and stop
    /// bits from ComParameters (for example "N81").
    /// </summary>
    public class SerialConnection : PhysicalConnection
    {
        private SerialPort _port;

        public override bool Connect(ASTMConfigurationDO configuration)
        {
            // The earlier port is closed and the status set to Disconnected before any new
            // attempt.
            Disconnect();

            try
            {
                // Each of the three characters is read by position. For example, "E71" gives even
                // parity, 7 data bits and one stop bit. A value shorter than three characters
                // throws and is reported as a failed open.
                string parameters = string.IsNullOrEmpty(configuration.ComParameters) ? "N81" : configuration.ComParameters;

                _port = new SerialPort("COM" + configuration.ComPort, configuration.BaudRate)
                {
                    Parity = _GetParity(parameters[0]),
                    DataBits = parameters[1] - '0',
                    StopBits = parameters[2] == '2' ? StopBits.Two : StopBits.One,
                    Encoding = LineEncoding
                };
                // The handler is attached before Open, and partial data from an earlier link is
                // cleared, so the first bytes go into an empty frame buffer.
                _port.DataReceived += _PortDataReceived;
                ClearUnframedData();
                _port.Open();

                SetConnectionStatus(ConnectionStatus.Connected);
                return true;
            }
            catch (Exception ex)
            {
                TraceLog.LogException(ObjectName.ASTM_TRACE, ex);
                // The half-built port is disposed before the status and error are raised.
                _Close();
                SetConnectionStatus(ConnectionStatus.Disconnected);
                RaiseError(ConnectFailedErrorCode, "ASTM serial port failed to open COM" + configuration.ComPort + ".", ex);
                return false;
            }
        }

        public override bool Disconnect()
        {
            _Close();
            SetConnectionStatus(ConnectionStatus.Disconnected);
            return true;
        }

        public override void Send(string message)
        {
            // A local copy keeps the null and IsOpen check and the Write on the same object, even
            // if _Close runs meanwhile.
            SerialPort port = _port;
            if (port == null || !port.IsOpen)
            {
                throw new InvalidOperationException("ASTM serial port is not open.");
            }

            port.Write(message);
        }

        private void _PortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort port = _port;
            if (port != null && port.IsOpen)
            {
                // ReadExisting returns whatever is buffered, decoded with LineEncoding, so one
                // frame may arrive over several calls.
                OnDataReceived(port.ReadExisting());
            }
        }

        private static Parity _GetParity(char parity)
        {
            // Case does not matter; any letter not listed, including 'N', gives no parity.
            switch (char.ToUpperInvariant(parity))
            {
                case 'E':
                    return Parity.Even;
                case 'O':
                    return Parity.Odd;
                case 'M':
                    return Parity.Mark;
                case 'S':
                    return Parity.Space;
                default:
                    return Parity.None;
            }
        }

        private void _Close()
        {
            if (_port != null)
            {
                // The handler is detached before Close, so no read runs against a port being
                // disposed.
                _port.DataReceived -= _PortDataReceived;
                if (_port.IsOpen)
                {
                    _port.Close();
                }

                _port.Dispose();
                _port = null;
            }
        }
    }
}
