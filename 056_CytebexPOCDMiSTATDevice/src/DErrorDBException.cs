using System;

namespace Cytebex.POC.DM.iSTATDevice
{
    /// <summary>
    /// Exception raised when required database data is missing.
    /// </summary>
    public class DErrorDBException : Exception
    {
        /// <summary>
        /// Holds the full text of the wrapped exception, including its stack trace; Message and
        /// InnerException are not set.
        /// </summary>
        public string Details;

        public DErrorDBException(Exception ex)
        {
            Details = ex.ToString();
        }
    }
}
