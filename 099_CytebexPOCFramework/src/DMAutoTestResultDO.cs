/*
 * Records one automated test outcome: the test's assembly, class and method names, whether it
 * passed, its severity, an optional duration, free text and creation time.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class DMAutoTestResultDO : BaseDO 
    {
        public virtual string AssemblyName{set;get;}
        public virtual string ClassName{set;get;}
        public virtual string MethodName{set;get;}
        public virtual System.Boolean Passed{set;get;}
        public virtual string Severity{set;get;}
        public virtual System.Nullable<Int32> Duration{set;get;}
        public virtual string info{set;get;}
        public virtual System.Nullable<System.DateTimeOffset> CreateTime{set;get;}
    }
}
