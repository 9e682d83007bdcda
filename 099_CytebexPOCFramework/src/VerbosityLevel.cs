namespace Cytebex.POC.Framework
{
    /// <summary>
    /// High is the default 0 and shows the most detail; Low shows only warnings and errors.
    /// </summary>
    public enum VerbosityLevel
    {
        High,   // info, text, warning, error will be displayed

        Medium, // text, warning, error will be displayed

        Low     // warning, error will be displayed
    }
}
