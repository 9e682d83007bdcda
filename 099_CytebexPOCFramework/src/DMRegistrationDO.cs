/*
 * Describes one registration form field: its label, optional length limits, UI control type, group
 * and order positions, current value, an IsNative flag and creation time.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class DMRegistrationDO : BaseDO 
    {
        public virtual string Label{set;get;}
        public virtual System.Nullable<Int32> MinLength{set;get;}
        public virtual System.Nullable<Int32> MaxLength{set;get;}
        public virtual string UIType{set;get;}
        public virtual System.Nullable<Int32> GroupNo{set;get;}
        public virtual System.Nullable<Int32> OrderNo{set;get;}
        public virtual string Value{set;get;}
        public virtual System.Boolean IsNative{set;get;}
        public virtual System.Nullable<System.DateTimeOffset> CreateTime{set;get;}
    }
}
