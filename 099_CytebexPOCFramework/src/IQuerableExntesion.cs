/*
 * Lets callers ask for eager loading of a navigation path on any IQueryable, but applies it only
 * when the query is an Entity Framework ObjectQuery.
 */
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Objects.DataClasses;

namespace Cytebex.POC.Framework
{
    public static class IQuerableExntesion
    {
        public static IQueryable<T> Include<T>(this IQueryable<T> obj, string path)
        {
            // Any other source, including a null obj, comes back unchanged, so the path is
            // silently ignored.
            if(obj is ObjectQuery<T>)
            {
                return (obj as ObjectQuery<T>).Include(path);
            }
            else
            {
                return obj;
            }
            
        }
    }
}
