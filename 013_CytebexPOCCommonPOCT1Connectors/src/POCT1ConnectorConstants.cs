namespace Cytebex.POC.Common.POCT1Connectors
{
    /// <summary>
    /// Constants the POCT1 connectors share.
    /// </summary>
    public class POCT1ConnectorConstants
    {
        /// <summary>
        /// The one-second pause the connectors' worker loops wait between passes.
        /// </summary>
        public const int CONST_ONE_THOUSAND_MILLISECONDS = 1000;
    }
}
