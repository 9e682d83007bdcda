/*
 * Keeps the select, from, where and order-by parts of a query as separate strings, and ToString
 * joins them into one command. Clone copies all four parts into a new instance. The static
 * PostProcessCmdString overloads insert a row limit after the select keyword of a finished command
 * string.
 */
using System;

namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// Holds the clauses of a SQL command.
    /// </summary>
    public class SQLCommandContent : ICloneable
    {
        private string _SelectClause;
        private string _FromClause;
        private string _WhereClause;
        private string _OrderByClause;

        public string SelectClause
        {
            get { return _SelectClause; }
            set { _SelectClause = value; }
        }

        /// <summary>
        /// Adds a top clause after select when a top count is given.
        /// </summary>
        /// <returns></returns>
        public static string PostProcessCmdString(string cmdString, int topCount)
        {
            // Zero means no limit, so the command is returned unchanged; any other value,
            // including a negative one, is turned into text and passed to the string overload.
            if (topCount == 0)
            {
                return cmdString;
            }
            return PostProcessCmdString(cmdString, "" + topCount);
        }

        public static string PostProcessCmdString(string cmdString, string topCount)
        {
            if (string.IsNullOrEmpty(topCount))
            {
                return cmdString;
            }
            // Replace is ordinal and case-sensitive, so every lowercase "select" in the text gets
            // the limit (subqueries too) and an uppercase "SELECT" gets none. For example, "select
            // a from t" with 5 gives "select top 5 a from t".
            return cmdString.Replace("select", "select top " + topCount);
        }

        public string FromClause
        {
            get { return _FromClause; }
            set { _FromClause = value; }
        }

        public string WhereClause
        {
            get { return _WhereClause; }
            set { _WhereClause = value; }
        }

        public string OrderByClause
        {
            get { return _OrderByClause; }
            set { _OrderByClause = value; }
        }

        #region ICloneable Members

        public object Clone()
        {
            // Strings are immutable, so copying the four references gives a clone that is fully
            // independent of this instance.
            return new SQLCommandContent
                       {
                           SelectClause = SelectClause,
                           FromClause = FromClause,
                           WhereClause = WhereClause,
                           OrderByClause = OrderByClause
                       };
        }

        #endregion

        public override string ToString()
        {
            // The " where " keyword is added only when a condition exists. For example, "select
            // a", "from t", an empty condition and "order by a" give "select a from t  order by
            // a", with a doubled space where the condition would be.
            string whereClauseStr = " where ";
            if (string.IsNullOrEmpty(_WhereClause))
            {
                whereClauseStr = "";
            }
            else
            {
                whereClauseStr += _WhereClause;
            }

            return SelectClause + " " + FromClause + " " + whereClauseStr + " " + OrderByClause;
        }
    }
}
