using System.ServiceModel;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Records one request.
    /// </summary>
    public interface IWebUIRecorder
    {
        /// <summary>
        /// Takes a RequestDO.
        /// </summary>
        void Record(RequestDO request);
    }
}
