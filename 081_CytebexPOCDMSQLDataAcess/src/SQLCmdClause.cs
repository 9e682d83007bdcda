/*
 * Holds one named piece of SQL text together with a parameter list. ComposeDynSQLCmd returns that
 * text unchanged, and derived types can override it to build the text some other way.
 */
namespace Cytebex.POC.DM.SQLDataAcess
{
    public class SQLCmdClause
    {
        private string _SQLSegmenet;
        private System.Collections.Generic.List<string> _ParamList;
        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string SQLSegment
        {
            get { return _SQLSegmenet; }
            set { _SQLSegmenet = value; }
        }

        public SQLCmdClause()
        {
        }

        /// <summary>
        /// The list reference is stored as given, not copied, so later changes the caller makes to
        /// the list are visible through this clause.
        /// </summary>
        public SQLCmdClause(string name, string sqlSegment, System.Collections.Generic.List<string> paramList)
        {
            _Name = name;
            _SQLSegmenet = sqlSegment;
            _ParamList = paramList;
        }

        /// <summary>
        /// Returns the SQL segment of this clause.
        /// </summary>
        public virtual string ComposeDynSQLCmd()
        {
            return _SQLSegmenet;
        }

        
    }
}
