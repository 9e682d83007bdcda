/*
 * Holds a collection site's description text, under the property name Descripition as it stands,
 * and its creation time.
 */
using System;
using System.CodeDom.Compiler;

namespace Cytebex.POC.Framework
{
    public class CollectionSiteDO : BaseDO
    {
    	#region Primitive properties
		
		public virtual string Descripition { get; set; }
		
		public virtual DateTimeOffset? CreateTime { get; set; }

    	#endregion
    }
}
