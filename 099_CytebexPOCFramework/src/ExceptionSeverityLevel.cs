namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Ordered from lowest to highest severity.
    /// </summary>
    public enum ExceptionSeverityLevel
    {
        WARNING,
        ERROR,
        FATAL,

        // the connectivity manager raises Fatal, which CommonException handles as FATAL
        Fatal = FATAL
    }
}
