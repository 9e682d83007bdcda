namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// Message types the Telvimex download states write their log lines under, for the replies
    /// the meter sends to a download.
    /// </summary>
    public class POCT1Instr
    {
        public const string TransactionTelvimex_ACK_RSP_AA = "ACK.R01";
        public const string TransactionTelvimex_ACK_RSP_AE = "ACK.R01";
        public const string TransactionTelvimex_END_RSP = "END.R01";
    }
}
