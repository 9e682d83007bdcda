/*
 * Runs a text search over the Patients entity set. ComposeEntitySQLCmd4TextSearch turns the
 * parameters into an Entity SQL command, which runs on a fresh EntityContext, and every result is
 * copied into the returned list.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using System.Linq.Expressions;
using System.Data.Objects;
using Cytebex.POC.Common.SQLDataEntity;

namespace Cytebex.POC.Common.SQLDataAccess
{
    public class PatientSearch : DataSearch
    {
        public override List<T> TextSearch<T>(IDictionary<string, string> parameters)
        {
            List<T> objs = new List<T>();
            ObjectContext context = new EntityContext();
            string sqlcmd = ComposeEntitySQLCmd4TextSearch(parameters, "Patients");
            var query = context.CreateQuery<T>(sqlcmd, new ObjectParameter[] { });
            query.MergeOption = MergeOption.OverwriteChanges;
            // The query executes only when this loop enumerates it.
            foreach(T t in query)
            {
                objs.Add(t);
            }
            return objs;
        }
    }
}
