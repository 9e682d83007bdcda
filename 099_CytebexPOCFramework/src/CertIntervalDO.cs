/*
 * Holds a day count and a creation time, both nullable so either may be absent.
 */
using System;
using System.CodeDom.Compiler;

namespace Cytebex.POC.Framework
{
    public class CertIntervalDO : BaseDO
    {
    	#region Primitive properties
		
		public virtual int? Days { get; set; }
		
		public virtual DateTimeOffset? CreateTime { get; set; }

    	#endregion
    }
}
