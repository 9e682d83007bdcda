/*
 * Exception type that carries only a message, for DE connectivity errors.
 */
using System;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    [Serializable]
    public class DEConnectivityException : Exception
    {
        public DEConnectivityException(string message)
            : base(message)
        {
        }
    }
}
