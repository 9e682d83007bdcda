namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// The ASTM link control characters as enum values, for the state processors that compare and
    /// send them as chars; the values are those of ControlCharacters.
    /// </summary>
    public enum ControlCharValue : byte
    {
        STX = ControlCharacters._STX,
        ETX = ControlCharacters._ETX,
        EOT = ControlCharacters._EOT,
        ENQ = ControlCharacters._ENQ,
        ACK = ControlCharacters._ACK,
        LF = ControlCharacters._LF,
        CR = ControlCharacters._CR,
        NAK = ControlCharacters._NAK,
        ETB = ControlCharacters._ETB
    }
}
