/*
 * Contract for rewriting a nested filter list before it is used in a query.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public interface IFilterPreprocessor
    {
        List<List<BaseDO>> PreProcessFilter(List<List<BaseDO>> filterList); 
    }

}
