/*
 * Adds WhereIf extensions that apply a filter only when a flag is true, so optional filters can be
 * chained without branching; the IQueryable overload keeps the predicate as an expression tree,
 * while the IEnumerable overload filters in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Cytebex.POC.DM.Utilities
{
    public static class QueryExtensionUtility
    {
        public static IQueryable<T> WhereIf<T>(this IQueryable<T> source, bool condition,
            Expression<Func<T, bool>> predicate)
        {
            if (condition)
            {
                return source.Where(predicate);
            }
            return source;
        }

        public static IEnumerable<T> WhereIf<T>(this IEnumerable<T> source, bool condition,
            Func<T, bool> predicate)
        {
            if (condition)
            {
                return source.Where(predicate);
            }
            return source;
        }
    }
}
