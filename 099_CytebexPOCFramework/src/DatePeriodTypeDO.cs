/*
 * Holds one date period type record on BaseDO: its type and value text, an optional default flag
 * and an optional creation time.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Represents the date period types
    /// </summary>
    public class DatePeriodTypeDO : BaseDO
    {        
        private bool _Selected = false;

        public virtual string Type { get; set; }

        public virtual string Value { get; set; }

        public virtual System.Nullable<bool> IsDefault { get; set; }

        public virtual System.Nullable<System.DateTimeOffset> CreateTime { get; set; }

        /// <summary>
        /// Starts false and, unlike the record fields above, is not virtual.
        /// </summary>
        public bool Selected
        {
            get { return _Selected; }
            set { _Selected = value; }
        }
    }    
}
