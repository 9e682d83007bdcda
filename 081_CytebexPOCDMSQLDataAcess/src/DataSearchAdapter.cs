/*
 * Abstract base that leaves Search and SearchCount to subclasses and holds a settable DAContext
 * object.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public abstract class DataSearchAdapter : IDataSearch, IDataAccessBase
    {
        public abstract int SearchCount<T>(DataRequest<T> request) where T : BaseDO, new();
        public abstract List<T> Search<T>(DataRequest<T> request) where T : BaseDO, new();

        public object DAContext { get; set; }

        /// <summary>
        /// Returns null for any input, as SearchEx does.
        /// </summary>
        public List<T> TextSearch<T>(IDictionary<string, string> parameters) where T : BaseDO, new()
        {
            return null;
        }

        public List<T> SearchEx<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            return null;
        }
    }
}
