using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;
using Cytebex.POC.Common.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Service message carrying one request.
    /// </summary>
    [DataContract()]
    public class OperationISMessage : BaseISMessageDO
    {
        /// <summary>
        /// Has no DataMember attribute, so it is not part of the data contract.
        /// </summary>
        public RequestDO requestDO { get; set; }
    }
}
