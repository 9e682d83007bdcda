/*
 * A device input type marked for data-contract serialization that adds no members of its own.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class DragonFlyDeviceDTO : DeviceInputDTO
    {
        /// <summary>
        /// Both arguments go unchanged to the base constructor, and this class declares no
        /// parameterless constructor.
        /// </summary>
        public DragonFlyDeviceDTO(string modelName, string serialID) : base(modelName, serialID)
        { }
    }
}
