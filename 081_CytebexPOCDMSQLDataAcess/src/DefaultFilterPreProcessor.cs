/*
 * Default IFilterPreprocessor: the virtual PreProcessFilter returns the caller's list instance
 * unchanged, leaving any rewriting to subclasses.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DefaultFilterPreProcessor : IFilterPreprocessor
    {
        protected static string _InvalidDTTDef = "01/01/3000";
        public virtual List<List<BaseDO>> PreProcessFilter(List<List<BaseDO>> filterList)
        {
            return filterList;
        }
    }
}
