using System;
namespace Cytebex.POC.Framework
{
    /// <summary>
    /// DataObject for the UIConfig data object.
    /// </summary>
    public partial class UIConfigDO
        : BaseDO
    {
        /// <summary>
        /// These properties have no defaults: strings start null, CreateTime starts null and
        /// IsUDAlert starts false.
        /// </summary>
        public virtual string Type { get; set; }
        public virtual string UserID { get; set; }
        public virtual System.Nullable<System.DateTimeOffset> CreateTime { get; set; }
        public virtual string Data { get; set; }
        /// <summary>
        /// IsUDAlert is non-nullable, so it always has a value, unlike IsDefault which can be null.
        /// </summary>
        public virtual bool IsUDAlert { get; set; }
        /// <summary>
        /// to set UDAPL as Default or not
        /// </summary>
        public virtual System.Nullable<bool> IsDefault { get; set; }
        /// <summary>
        /// Serials
        /// </summary>
        public virtual string SerialsNum { get; set; }
        /// <summary>
        /// Either Alert/ Prompt/ Plan
        /// </summary>
        public virtual string FuncType { get; set; }
        /// <summary>
        /// General/ Shift
        /// </summary>
        public virtual string UIType { get; set; }
    }
}
