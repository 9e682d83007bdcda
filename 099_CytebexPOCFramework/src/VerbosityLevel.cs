namespace Cytebex.POC.Framework
{
    /// <summary>
    /// High is the default 0 and shows the most detail; Low shows only warnings and errors.
    /// </summary>
    public enum VerbosityLevel
    {
        High,   // info, text, warning, error will be displayed

        Medium, // text, warning, error will be displayed

        Low,    // warning, error will be displayed

        // the names the callers use for the same levels
        INFO = High, Info = High, Informational = High, Detailed = High, AllDetails = High,
        DEBUG = High, Debug = High, ShowFullMessage = High,
        ERROR = Low, Error = Low, Errors = Low, TERSE = Low, Release = Low
    }
}
