/*
 * Holds the byte values of the ASCII control characters used in ASTM framing, along with the ASCII
 * digit '0' as _CHARACTER_0.
 */
namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class ControlCharacters
    {
        #region Public Constants

        public const byte _ACK = 0x06;
        public const byte _CR = 0x0D;
        public const byte _ENQ = 0x05;
        public const byte _EOT = 0x04;
        public const byte _ETB = 0x17;
        public const byte _ETX = 0x03;
        public const byte _LF = 0x0A;
        public const byte _NAK = 0x15;
        public const byte _STX = 0x02;
        public const byte _CHARACTER_0 = 0x30;

        #endregion
    }
}
