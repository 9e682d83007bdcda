/*
 * Pairs a device model with its initial-certification and recertification profile references. The
 * constructor creates both lists empty.
 */
using System.Runtime.Serialization;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class ProfileReference4DepartmentDTO
    {
        /// <summary>
        /// Each member is marked IsRequired for data contract serialization and given an explicit
        /// serialized name.
        /// </summary>
        [DataMember(IsRequired = true, Name = "DeviceModel")]
        public ReferenceDataDTO DeviceModel { get; set; }

        [DataMember(IsRequired = true, Name = "IniCertPrfs")]
        public IList<ReferenceDataDTO> IniCertPrfs { get; set; }

        [DataMember(IsRequired = true, Name = "IniCertPrfs")]
        public IList<ReferenceDataDTO> RecertPrfs { get; set; }

        /// <summary>
        /// Creating the lists here lets callers add profiles directly after construction.
        /// </summary>
        public ProfileReference4DepartmentDTO()
        {
            IniCertPrfs = new List<ReferenceDataDTO>();
            RecertPrfs = new List<ReferenceDataDTO>();
        }
    }
}
