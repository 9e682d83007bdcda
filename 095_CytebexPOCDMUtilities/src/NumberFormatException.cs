using System;

namespace Cytebex.POC.DM.Utilities
{
    /// <summary>
    /// Raised when number text does not parse in the current culture; the message carries the
    /// error code.
    /// </summary>
    public class NumberFormatException : Exception
    {
        public NumberFormatException(string message)
            : base(message)
        {
        }
    }
}
