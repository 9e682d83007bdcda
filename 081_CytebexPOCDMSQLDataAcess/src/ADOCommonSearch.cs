/*
 * Turns a nested filter list into the parts of a SQL query, and converts reader columns into .NET
 * values. MakeSQLCmd first runs the filter preprocessor. It then takes the select list from
 * GetSelectCmd, builds the from clause from GetSelectedTarget and GetFromClauseAlias, and joins
 * with "and" the where fragment from the filter parser and the subclass's subquery fragment.
 * Subclasses supply the view, alias, column list, count expression and ordering through the
 * abstract members, while GetLevel1Filters and GetFilterParser decide which filters reach the
 * parser and how they become SQL. Each Convert helper reads one column by ordinal and maps DBNull
 * to a fixed result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public abstract class ADOCommonSearch : DataSearchAdapter
    {
        /// <summary>
        /// Selects between a row-returning select list and the subclass's count expression in
        /// GetSelectCmd, and is also passed to GetOrderByClause.
        /// </summary>
        public enum SQLSelectRecordType
        {
            DataRow,
            Count
        };
        /// <summary>
        /// ADOOtherRecordSearch.Search sets this from the request's login name; MakeSQLCmd takes
        /// the login as a parameter instead.
        /// </summary>
        public string LoginName { get; set; }

        /// <summary>
        /// Parser that MakeLevel1WhereFragment uses to turn the kept filters into a where fragment;
        /// subclasses may return another parser.
        /// </summary>
        protected virtual FilterParser GetFilterParser()
        {
            return new DBFilterParser();
        }
        #region Customization defined functions
        protected virtual string _FindView<T>(DataRequest<T> request) where T : BaseDO
        {
            return "";
        }

        /// <summary>
        /// Each inner list is one filter whose first element carries its Name. Filters named
        /// exactly "Alert" or "AlertStatus" (case-sensitive) are left out so they never reach the
        /// level 1 parser, and the rest keep their order: names [Location, Alert, Device] give
        /// [Location, Device]. An empty inner list makes filter[0] throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected virtual List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            List<List<BaseDO>> level1Filters = new List<List<BaseDO>>();
            foreach (List<BaseDO> filter in filters)
            {
                BaseDO storedCriteria = filter[0];
                if (storedCriteria.Name.Equals("Alert")
                    || storedCriteria.Name.Equals("AlertStatus"))
                {
                    // level 2 criteria
                    continue;
                }
                else
                {
                    level1Filters.Add(filter);
                }
            }
            return level1Filters;
        }

        protected abstract string GetOrderByClause(SQLSelectRecordType recordType);
        protected abstract string GetFromClauseAlias();
        protected abstract string GetSelectedTarget();
        protected abstract string MakeSubQueryFragments(List<List<BaseDO>> filters);
        protected abstract SelectCmd[] GetSelectedColDef();
        protected abstract string GetSelectCountSelectedPart();
        protected abstract string SubQueryLeftJoinIDName();
        #endregion Customization defined functions

        #region SQL life operations
        #region helper functions
        /// <summary>
        /// Runs the given count query on a new connection with a 90-second timeout and returns the
        /// first column of the last row read, or 0 when there are no rows. The using blocks dispose
        /// the connection, command and reader even when reading throws, and exceptions propagate to
        /// the caller.
        /// </summary>
        protected virtual int QueryRecordCount(string sqlCmdString)
        {
            int retCount = 0;
            // count the results first
            using (SqlConnection sqlConnectionRecCount = ADOUtil.GetSQLConnection())
            using (SqlCommand sqlCmdRecCount = new SqlCommand(sqlCmdString, sqlConnectionRecCount)
            {
                CommandTimeout = 90
            })
            using (SqlDataReader readerCount = sqlCmdRecCount.ExecuteReader())
            {
                while (readerCount.Read())
                {
                    // Convert.ToInt32 throws InvalidCastException on DBNull and OverflowException
                    // on a count above Int32 range.
                    retCount = Convert.ToInt32(readerCount.GetValue(0));
                }
                sqlConnectionRecCount.Close();
            }
            return retCount;
        }

        /// <summary>
        /// Uses the subclass's column definitions, so the select list comes from the same array, in
        /// the same order, that _FillRecord later reads by ordinal. GetSelectedColDef is called
        /// even for a count query, where its result is then ignored.
        /// </summary>
        public string GetSelectCmd(SQLSelectRecordType selectType)
        {
            return GetSelectCmd(GetSelectedColDef(), selectType);
        }

        /// <summary>
        /// For Count the whole text is replaced by GetSelectCountSelectedPart, which must therefore
        /// include the select keyword itself. For DataRow the column names follow "select "
        /// separated by commas and without the alias: columns A and B give "select A,B". An empty
        /// array leaves just "select ", and a null array throws NullReferenceException on Length.
        /// </summary>
        public string GetSelectCmd(SelectCmd[] selectionCmds, SQLSelectRecordType selectType)
        {
            string selectCmdStr = "select ";
            switch (selectType)
            {
                case SQLSelectRecordType.Count:
                    selectCmdStr = GetSelectCountSelectedPart();
                    break;
                case SQLSelectRecordType.DataRow:
                    for (int i = 0; i < selectionCmds.Length; i++)
                    {
                        if (i > 0)
                            selectCmdStr += ",";
                        selectCmdStr += selectionCmds[i].ColName;
                    }
                    break;
            }
            return selectCmdStr;
        }
        #endregion helper functions

        #region SQL Data Format Convertions
        /// <summary>
        /// Parses the value's string form with DateTimeOffset.Parse, so the text must be in a form
        /// Parse accepts under the current culture; DBNull gives null.
        /// </summary>
        public DateTimeOffset? ConvertSQLDateTimeOffset(SqlDataReader reader, int colNum)
        {
            var temp = reader.GetValue(colNum);
            if (temp != DBNull.Value)
            {
                DateTimeOffset? dt = new DateTimeOffset?(DateTimeOffset.Parse(temp.ToString()));
                return dt;
            }
            return null;
        }

        /// <summary>
        /// Reads with GetInt64, so the column must be a SQL bigint; values outside Int32 range make
        /// Convert.ToInt32 throw OverflowException. DBNull gives null.
        /// </summary>
        public int? ConvertSQLBigInt2Int(SqlDataReader reader, int colNum)
        {
            var tempObj = reader.GetValue(colNum);
            if (tempObj != DBNull.Value)
            {
                tempObj = reader.GetInt64(colNum);
                var val_int16 = Convert.ToInt32(tempObj);
                return val_int16;
            }
            return null;
        }

        /// <summary>
        /// Convert.ToByte accepts only values 0 to 255 and throws OverflowException for others;
        /// DBNull gives null.
        /// </summary>
        public byte? ConvertSQLSmallInt2Int(SqlDataReader reader, int colNum)
        {
            object tempObj = reader.GetValue(colNum);
            if (tempObj != DBNull.Value)
            {
                byte val_int16 = System.Convert.ToByte(tempObj);
                return val_int16;
            }
            return null;
        }

        /// <summary>
        /// GetInt32 requires the column to be a SQL int, otherwise it throws InvalidCastException;
        /// DBNull gives null.
        /// </summary>
        public int? ConvertToInt32(SqlDataReader reader, int colIndex)
        {
            var tempObj = reader.GetValue(colIndex);
            if (tempObj != DBNull.Value)
            {
                tempObj = reader.GetInt32(colIndex);
                var val_int16 = Convert.ToInt32(tempObj);
                return val_int16;
            }
            return null;
        }

        public short? ConvertToSmallInt(SqlDataReader reader, int colIndex)
        {
            var tempObj = reader.GetValue(colIndex);
            if (tempObj != DBNull.Value)
            {
                tempObj = reader.GetInt16(colIndex);
                var val_int16 = Convert.ToInt16(tempObj);
                return val_int16;
            }
            return 0;
        }

        public double ConvertSQLDecimal2Double(SqlDataReader read, int colInd)
        {
            double retdouble = Double.NaN;
            object temp = read.GetValue(colInd);
            if (temp != DBNull.Value)
            {
                retdouble = Convert.ToDouble(temp);
            }
            return retdouble;
        }

        /// <summary>
        /// SqlString.ToString returns the text "Null" for a null value, and this maps that to an
        /// empty string, so a stored value whose text is exactly Null also comes back empty.
        /// GetSqlString throws InvalidCastException on a non-string column.
        /// </summary>
        public string ConvertSQLString2String(SqlDataReader reader, int colNum)
        {
            String strRet = "";
            object otmp = (object)reader.GetSqlString(colNum);

            if ((otmp == null) || (otmp.ToString().Equals("Null")))
            {
                return strRet;
            }
            return otmp.ToString();
        }

        /// <summary>
        /// SqlBoolean.ToString gives "True", "False" or "Null"; Null and False map to false and
        /// anything else to true.
        /// </summary>
        public bool ConvertSQLBoolean2String(SqlDataReader reader, int colNum)
        {
            object otmp = (object)reader.GetSqlBoolean(colNum);
            if (otmp == null)
            {
                return false;
            }
            var val = otmp.ToString();
            if (!val.Equals("Null"))
            {
                return (val.Equals("False") ? false : true);
            }
            else return false;
        }

        /// <summary>
        /// Uses DateTime.Parse on the value's string form, which depends on the current culture;
        /// DBNull gives null.
        /// </summary>
        public Nullable<DateTime> Convert2DateTime(SqlDataReader reader, int colNum)
        {
            object otmp = (object)reader.GetValue(colNum);
            if (otmp == DBNull.Value)
            {
                return null;
            }
            return new Nullable<DateTime>(DateTime.Parse(otmp.ToString()));
        }
        #endregion SQL Data format conversions

        #region SQL Oriented
        /// <summary>
        /// Applied to the incoming filters at the start of MakeSQLCmd, before any fragment is
        /// built.
        /// </summary>
        public virtual IFilterPreprocessor GetFilterPreprocessor()
        {
            return new DTTFilterPreprocessor();
        }
        /// <summary>
        /// Both where fragments see the preprocessed filters, not inFilters. The order by is set
        /// before the early return, so it is present even without a where clause, and WhereClause
        /// stays unset when both fragments are empty. Fragments "dev.X=1" and "" give "dev.X=1".
        /// Two non-empty fragments a and b give "a and b", without the where keyword or brackets.
        /// </summary>
        protected SQLCommandContent MakeSQLCmd(List<List<BaseDO>> inFilters,
                                                SQLSelectRecordType selectedType,
                                                string login)
        {
            List<List<BaseDO>> filters = GetFilterPreprocessor().PreProcessFilter(inFilters);
            SQLCommandContent cmdContent = new SQLCommandContent();
            string sqlCmdStr = GetSelectCmd(selectedType);
            cmdContent.SelectClause = sqlCmdStr;

            // Pads the alias with spaces, for example " from dm_v_DeviceAlertddo dev ".
            sqlCmdStr = " from " + GetSelectedTarget() + " " + GetFromClauseAlias() + " ";
            cmdContent.FromClause = sqlCmdStr;
            List<string> whereItems = new List<string>();
            string level1Fragment = MakeLevel1WhereFragment(filters, GetFromClauseAlias(), login);
            if (!level1Fragment.Equals(""))
            {
                whereItems.Add(level1Fragment);
            }
            string subQueryFragment = MakeSubQueryFragments(filters);
            if (!subQueryFragment.Equals(""))
            {
                whereItems.Add(subQueryFragment);
            }
            cmdContent.OrderByClause = GetOrderByClause(selectedType);
            if (whereItems.Count == 0)
            {
                return cmdContent;
            }
            sqlCmdStr = "";
            for (int i = 0; i < whereItems.Count; i++)
            {
                if (i > 0)
                {
                    sqlCmdStr += " and ";
                }
                sqlCmdStr += whereItems[i];
            }
            cmdContent.WhereClause = sqlCmdStr;
            return cmdContent;
        }

        /// <summary>
        /// Filters pass through GetLevel1Filters first, so an override there decides what the
        /// parser sees; the parser receives the alias and login as given.
        /// </summary>
        protected virtual String MakeLevel1WhereFragment(List<List<BaseDO>> filters,
                                                        String fromClauseAlias,
                                                        String login)
        {
            String ret = "";
            List<List<BaseDO>> level1Filters = GetLevel1Filters(filters);
            var parser = GetFilterParser();
            ret = parser.Parse(level1Filters, fromClauseAlias, login);
            return ret;
        }
        #endregion SQL Oriented
        #endregion SQL life operations
    }
}
