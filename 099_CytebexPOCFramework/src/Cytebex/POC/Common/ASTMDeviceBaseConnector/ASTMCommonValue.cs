namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Constants shared by the ASTM device connector.
    /// </summary>
    public static class ASTMCommonValue
    {
        /// <summary>
        /// Spliter of data item value
        /// </summary>
        public const char ValueSpliter = ':';
    }
}
