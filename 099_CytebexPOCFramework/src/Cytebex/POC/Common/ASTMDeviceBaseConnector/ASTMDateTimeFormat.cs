namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Formats for parsing and writing ASTM date strings.
    /// </summary>
    public static class ASTMDateTimeFormat
    {
        /// <summary>
        /// Format of an ASTM date and time string
        /// </summary>
        public const string DateTimeFormat = "yyyyMMddHHmmss";

        /// <summary>
        /// Date-only form; for example 20240131 is January 31.
        /// </summary>
        public const string DateFormat = "yyyyMMdd";
    }
}
