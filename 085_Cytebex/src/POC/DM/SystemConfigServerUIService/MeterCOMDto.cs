#region File Header
/***************************************************************
*
* Filename    : MeterCOMDto.cs
* Created     : 2015-11-03
*
***************************************************************/
#endregion

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    /// <summary>
    /// Payload for the meter COM server page, sent as a data contract. Both members are marked
    /// IsRequired, so DataContractSerializer throws on deserialization when either one is absent.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MeterCOMServerContentDTO
    {
        [DataMember(IsRequired = true, Name = "ConfigData")]
        public UIControlDO ConfigData { get; set; }

        /// <summary>
        /// Serialized under the name "GridData" even though the property is lower-case, so a client
        /// must use the wire name.
        /// </summary>
        [DataMember(IsRequired = true, Name = "GridData")]
        public List<MeterCOMServerDTO> gridData { get; set; }
    }

    /// <summary>
    /// One grid row. It has no DataContract attributes of its own.
    /// </summary>
    public class MeterCOMServerDTO
    {
        public long ID { get; set; }

        public int MeterCOMID { get; set; }

        public string Name{ get; set; }

        /// <summary>
        /// Held as a string, not a DateTime, so no date parsing or formatting happens here.
        /// </summary>
        public string UpdateDTT { get; set; }

        public List<LocationNodeDTO> Locations { get; set; }
    
    }
}
