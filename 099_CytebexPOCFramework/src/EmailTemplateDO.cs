/*
 * Holds one e-mail template: its subject, type, body content and creation time.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class EmailTemplateDO : BaseDO 
    {
        public virtual string Subject{set;get;}
        public virtual string Type{set;get;}
        public virtual string Content{set;get;}
        public virtual System.Nullable<System.DateTimeOffset> CreateTime{set;get;}
    }
}
