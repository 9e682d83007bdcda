using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    /// <summary>
    /// A list of conditions, each a property path of T and the value it must equal, that Process
    /// applies to a query as Where clauses.
    /// </summary>
    public class ConditionalQuery<T> : IEnumerable<KeyValuePair<Expression<Func<T, object>>, object>>
    {
        private readonly List<KeyValuePair<Expression<Func<T, object>>, object>> _conditions = new List<KeyValuePair<Expression<Func<T, object>>, object>>();

        public void Add(Expression<Func<T, object>> property, object value)
        {
            _conditions.Add(new KeyValuePair<Expression<Func<T, object>>, object>(property, value));
        }

        public IQueryable<T> Process(IQueryable<T> query)
        {
            foreach (var condition in _conditions)
            {
                // The path is boxed to object when it is a value type; compare the unboxed member.
                Expression member = condition.Key.Body;
                if (member.NodeType == ExpressionType.Convert)
                    member = ((UnaryExpression)member).Operand;
                var equal = Expression.Equal(member, Expression.Constant(condition.Value, member.Type));
                query = query.Where(Expression.Lambda<Func<T, bool>>(equal, condition.Key.Parameters));
            }
            return query;
        }

        public IEnumerator<KeyValuePair<Expression<Func<T, object>>, object>> GetEnumerator()
        {
            return _conditions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
