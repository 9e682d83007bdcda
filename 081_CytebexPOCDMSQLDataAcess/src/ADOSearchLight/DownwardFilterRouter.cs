using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SQLDataAcess.ADOSearchLight
{
    /// <summary>
    /// Route Down to Local Dictionary and Build in-cache Value Search
    /// We could also bypass Remote if in-cache value search returned null;
    /// 
    /// Two types of Cached Filters:
    /// Type 1: Has Local Dictionary (e.g. OperatorName)
    /// Type 2: Replace SearchColumn with OperatorPKID but using specialized Operator(e.g. OperatorStatus)
    /// Usually belong to one Attribute (in this case, Operator)
    /// </summary>
    abstract class DownwardFilterRouter
    {
        /// <summary>
        /// Implementations return the filter to use in place of f, which may be rewritten to target
        /// a cached column.
        /// </summary>
        public abstract FilterDO Route(FilterDO f);
    }
}
