/*
 * Abstract base that hands the table name, FROM clause and default order column from its
 * subclasses to a SearchProcessor, which performs Search and SearchCount. Each call creates a new
 * SearchProcessor, so nothing is kept between searches. TextSearch and SearchEx return null for
 * every input.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public abstract class CommonSearch : IDataSearch, IDataAccessBase
    {
        public abstract string GetFromClause();
        public abstract string GetDefaultOrderByColumn();
        public abstract string GetDBTableName();

        public virtual FilterParser CreateFilterParser()
        {
            return new FilterParser();
        }

        public object DAContext { get; set; }

        public List<T> TextSearch<T>(IDictionary<string, string> parameters) where T : BaseDO, new()
        {
            return null;
        }

        public List<T> SearchEx<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            return null;
        }

        public virtual int SearchCount<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            SearchProcessor processor = new SearchProcessor();
            // Counting passes only the table name, not the FROM clause or the order column.
            return processor.SearchCount<T>(request, GetDBTableName());
        }

        public virtual List<T> Search<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            SearchProcessor processor = new SearchProcessor();
            // The order of these arguments must match the signature of SearchProcessor.Search.
            return processor.Search<T>(request, GetFromClause(), GetDefaultOrderByColumn(), GetDBTableName());
        }
    }
}
