using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Remark: This class is not supported by cslascriptgen. Hand maintain this 
    ///class until cslascriptgen supports this type.
    /// </summary>
    public class DataTableDO : BaseDO
    {

        /// <summary>
        /// The data items that go out with this table.
        /// </summary>
        public virtual DataElement[] OutboundDataItems { get; set; }
    }
}
