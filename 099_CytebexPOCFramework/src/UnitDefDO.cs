using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Cytebex.POC.Framework
{
    /// <summary>
    /// DataObject for the UnitDef data object.
    /// </summary>
    public partial class UnitDefDO
        : BaseDO
    {
        /// <summary>
        /// Time of creation/last modification.
        /// </summary>
        public virtual System.Nullable<System.DateTimeOffset> CreateTime { get; set; }
    }
}
