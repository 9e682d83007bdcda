namespace Cytebex.POC.Common.TransportChannels.ASTMTransportChannel
{
    /// <summary>
    /// ASTM E1381 link control characters.
    /// </summary>
    public enum ControlCharacter : byte
    {
        STX = 0x02,
        ETX = 0x03,
        EOT = 0x04,
        ENQ = 0x05,
        ACK = 0x06,
        LF = 0x0A,
        CR = 0x0D,
        NAK = 0x15,
        ETB = 0x17
    }
}
