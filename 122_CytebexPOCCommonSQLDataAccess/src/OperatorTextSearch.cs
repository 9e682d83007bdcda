/*
 * Runs a text search over the Operators entity set. ComposeEntitySQLCmd4TextSearch builds an
 * Entity SQL command from the parameters, which is executed on a new EntityContext and copied into
 * a list.
 */
using System.Collections.Generic;
using System.Data.Objects;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.SQLDataEntity;

namespace Cytebex.POC.Common.SQLDataAccess
{
    public class OperatorTextSearch:DataSearch
    {
        public override List<T> TextSearch<T>(IDictionary<string, string> parameters)
        {
            List<T> objs = new List<T>();
            ObjectContext context = new EntityContext();
            string sqlcmd = ComposeEntitySQLCmd4TextSearch(parameters, "Operators");
            var query = context.CreateQuery<T>(sqlcmd, new ObjectParameter[] { });
            query.MergeOption = MergeOption.OverwriteChanges;
            // Enumerating the query is what executes it against the store.
            foreach(T t in query)
            {
                objs.Add(t);
            }
            return objs;
        
            
        }
    }
}
