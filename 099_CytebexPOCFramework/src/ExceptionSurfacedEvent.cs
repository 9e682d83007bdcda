using System; 
using System.Xml.Serialization;    

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Comment for ExceptionSurfacedEvent.
    /// </summary>
    public class ExceptionSurfacedEvent {
        /// <summary>
        /// Holds the exception that was raised.
        /// </summary>
        public Exception exception { get; set; }
    }
}
