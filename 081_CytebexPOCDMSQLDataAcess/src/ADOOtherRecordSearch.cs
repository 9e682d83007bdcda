/*
 * Shared search for views read through a flat column list. SearchCount builds a count query with
 * MakeSQLCmd and runs it. Search builds the row query, first runs a copy of it as a count to fill
 * the request's QueryCount and OverLimit, then reads the rows into new T objects through
 * _FillRecord. Rows are mapped by ordinal against GetSelectedColDef, the same array that produced
 * the select list, and each value is set on the property named after its column. Exceptions are
 * reported through DMExceptionMgr and the method still returns 0 or the rows collected so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data.SqlClient;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataAccess;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public abstract class ADOOtherRecordSearch : ADOCommonSearch
    {
        #region help functions
        protected override string SubQueryLeftJoinIDName()
        {
            return "";
        }
        #endregion help functions

        #region ADOSearch methods
        /// <summary>
        /// Runs MakeSQLCmd in Count mode, so the select part is GetSelectCountSelectedPart and the
        /// ordering comes from GetOrderByClause(Count).
        /// </summary>
        public override int SearchCount<T>(DataRequest<T> request)
        {
            SQLCommandContent cmd = MakeSQLCmd(request.FilterList, SQLSelectRecordType.Count, request.LoginName);
            return _SearchCount(cmd);
        }

        /// <summary>
        /// Level 1 filters here become SQL through DeviceFilterParser instead of the base
        /// DBFilterParser.
        /// </summary>
        protected override FilterParser GetFilterParser()
        {
            return new DeviceFilterParser();
        }
        /// <summary>
        /// Errors are not rethrown. They are wrapped in a CustomException keyed
        /// ErrRecordSearchFailed, with the inner exception's text preferred as diagnostic info, and
        /// passed to DMExceptionMgr.DispatchError. The method then returns 0, so a failed count
        /// looks like an empty result.
        /// </summary>
        protected int _SearchCount(SQLCommandContent sqlContent)
        {
            int record_count = 0;
            try
            {
                record_count = QueryRecordCount(sqlContent.ToString());
            }
            catch (Exception e)
            {
                ExtraExceptionErrorInfo extraInfo = new ExtraExceptionErrorInfo
                {
                    WhereThrown = typeof(DeviceDDOSearch).FullName,
                    DiagnosticInfo = e.InnerException != null ? e.InnerException.ToString() : e.ToString()
                };
                CustomException dae = new CustomException("ErrRecordSearchFailed", extraInfo);
                DMExceptionMgr.DispatchError(dae, null, false);
            }
            return record_count;
        }

        /// <summary>
        /// Delegates to the four-argument overload with the alias, "ID" and the view name.
        /// </summary>
        public override List<T> Search<T>(DataRequest<T> request)
        {
            return this.Search<T>(request, GetFromClauseAlias(), "ID", GetSelectedTarget());
        }

        virtual protected string _TargetView
        {
            get;
            set;
        }
        #endregion ADOSearch methods

        #region  SQL methods
        /// <summary>
        /// Returns null; each concrete search shown overrides this to pass the filters through.
        /// </summary>
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return null;
        }

        #region Search Expand feature
        /// <summary>
        /// After MakeSQLCmd builds the row query, a count over the same clauses fills
        /// request.QueryCount, and OverLimit is set when the count exceeds AllowedCountLimit. With
        /// limit 100 and count 250, OverLimit becomes true and the row text goes to
        /// PostProcessCmdString with "100". With limit 0 there is no post-processing, and any
        /// positive count also sets OverLimit.
        /// </summary>
        public List<T> Search<T>(DataRequest<T> request,
                        String fromClause,
                        String defaultOrderByCol,
                        String dbTableName)
            where T : BaseDO, new()
        {
            List<T> ret = new List<T>();
            _FindView<T>(request);
            LoginName = request.LoginName;
            SqlConnection sqlConnection = null;
            SelectCmd[] colNameDef = GetSelectedColDef();
            try
            {
                SQLCommandContent query_condition = MakeSQLCmd(request.FilterList, SQLSelectRecordType.DataRow, request.LoginName);
                // The clone keeps the from and where clauses identical, so the count and row
                // queries match the same records.
                SQLCommandContent count_query_cond = (SQLCommandContent)query_condition.Clone();
                count_query_cond.SelectClause = GetSelectCountSelectedPart();
                // A count aggregate cannot be ordered by a plain column in SQL Server, so the
                // ordering is removed from the count copy.
                count_query_cond.OrderByClause = "";
                var cnt = QueryRecordCount(count_query_cond.ToString());
                request.QueryCount = cnt;
                if (request.QueryCount > request.AllowedCountLimit)
                {
                    request.OverLimit = true;
                }
                var strCmd = query_condition.ToString();
                if (request.AllowedCountLimit > 0)
                {
                    strCmd = SQLCommandContent.PostProcessCmdString(strCmd, request.AllowedCountLimit.ToString());
                }
                sqlConnection = ADOUtil.GetSQLConnection();
                var cmd = new SqlCommand(strCmd, sqlConnection);
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Each row gets a fresh T; the column definitions were fetched once before the
                    // try.
                    T ddo = new T();
                    _FillRecord(colNameDef, ddo, reader);
                    ret.Add(ddo);
                }
                if (sqlConnection != null)
                    sqlConnection.Close();

            }
            catch (Exception e)
            {
                // A failure in either the count or the row query is reported instead of thrown,
                // and the rows read before it are still returned; the finally block closes the
                // connection.
                ExtraExceptionErrorInfo extraInfo = new ExtraExceptionErrorInfo
                {
                    WhereThrown = typeof(DeviceDDOSearch).FullName,
                    DiagnosticInfo = e.InnerException != null ? e.InnerException.ToString() : e.ToString()
                };
                CustomException dae = new CustomException("ErrRecordSearchFailed", extraInfo);
                DMExceptionMgr.DispatchError(dae, null, false);
            }
            finally
            {
                if (sqlConnection != null)
                    sqlConnection.Close();
            }
            return ret;
        }

        /// <summary>
        /// Runs caller-built command text with no filters and no count step. Its select list must
        /// return columns in GetSelectedColDef order for _FillRecord to map them.
        /// </summary>
        public List<T> Search<T>(DataRequest<T> request,
                    String strCmd)
            where T : BaseDO, new()
        {
            List<T> ret = new List<T>();
            _FindView<T>(request);
            SqlConnection sqlConnection = null;
            SelectCmd[] colNameDef = GetSelectedColDef();
            try
            {
                sqlConnection = ADOUtil.GetSQLConnection();
                var cmd = new SqlCommand(strCmd, sqlConnection);
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    T ddo = new T();
                    _FillRecord(colNameDef, ddo, reader);
                    ret.Add(ddo);
                }
                if (sqlConnection != null)
                    sqlConnection.Close();
            }
            catch (Exception e)
            {
                ExtraExceptionErrorInfo extraInfo = new ExtraExceptionErrorInfo
                {
                    WhereThrown = typeof(DeviceDDOSearch).FullName,
                    DiagnosticInfo = e.InnerException != null ? e.InnerException.ToString() : e.ToString()
                };
                CustomException dae = new CustomException("ErrRecordSearchFailed", extraInfo);
                DMExceptionMgr.DispatchError(dae, null, false);
            }
            finally
            {
                if (sqlConnection != null)
                    sqlConnection.Close();
            }
            return ret;
        }

        /// <summary>
        /// Columns are read by ordinal, so entry i of colNameDef must be column i of the reader.
        /// Each non-null result is assigned through reflection to the property named ColName,
        /// looked up case-sensitively on the runtime type. A missing property leaves prop null and
        /// SetValue throws NullReferenceException, and a value whose type does not fit the property
        /// throws ArgumentException.
        /// </summary>
        public virtual void _FillRecord(SelectCmd[] colNameDef,
                                        BaseDO ddo,
                                        SqlDataReader r)
        {
            int rowIndex = 0;
            foreach (SelectCmd def in colNameDef)
            {
                Object rlt = null;
                var found = false;
                // Strings become "" when null, booleans false and doubles NaN, so those columns
                // are always assigned. The nullable results leave the property untouched on
                // DBNull. A ColType not listed leaves rlt null, so that column is skipped.
                switch (def.ColType)
                {
                    case ColTypeDef.ST:
                        rlt = ConvertSQLString2String(r, rowIndex);
                        break;
                    case ColTypeDef.DOUBLE:
                        rlt = ConvertSQLDecimal2Double(r, rowIndex);
                        break;
                    case ColTypeDef.BL:
                        rlt = ConvertSQLBoolean2String(r, rowIndex);
                        break;
                    case ColTypeDef.SMALLINT:
                        rlt = ConvertSQLSmallInt2Int(r, rowIndex);
                        break;
                    // Read as a string, so the target property receives a string.
                    case ColTypeDef.ST2BIGINT:
                        rlt = ConvertSQLString2String(r, rowIndex);
                        break;
                    case ColTypeDef.DT:
                        rlt = Convert2DateTime(r, rowIndex);
                        break;
                    case ColTypeDef.DTOFFSET:
                        rlt = ConvertSQLDateTimeOffset(r, rowIndex);
                        break;
                    case ColTypeDef.BIGINT2INT:
                        rlt = ConvertSQLBigInt2Int(r, rowIndex);
                        break;
                    // With a DataFiller set and a non-null value, the filler receives the value as
                    // long and the record cast to CommonTestRecordDDO, and the property assignment
                    // is skipped. The cast throws InvalidCastException for other record types.
                    // Without a filler, the long is assigned directly.
                    case ColTypeDef.BIGINT:
                        var val0 = r.GetValue(rowIndex);
                        if (val0 == DBNull.Value)
                        {
                            rlt = null;
                        }
                        else
                        {
                            rlt = Convert.ToInt64(val0);
                        }
                        if (def.DataFiller != null && rlt != null)
                        {
                            def.DataFiller((CommonTestRecordDDO)ddo, long.Parse(rlt.ToString()));
                            found = true;
                        }
                        break;
                    case ColTypeDef.INT:
                        rlt = ConvertToInt32(r, rowIndex);
                        break;

                }
                // Advances for every definition, including skipped ones, so ordinals stay aligned
                // with the select list.
                rowIndex++;
                if (rlt != null && !found)
                {
                    var prop = ddo.GetType().GetProperty(def.ColName);
                    prop.SetValue(ddo, rlt, null);
                }
            }
        }
        #endregion Search Expand feature
        /// <summary>
        /// Alias "dev", which the concrete searches shown also return.
        /// </summary>
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "";
        }

        /// <summary>
        /// Subclasses must override this: with null, building a row query throws in GetSelectCmd.
        /// </summary>
        protected override SelectCmd[] GetSelectedColDef()
        {
            return null;
        }

        /// <summary>
        /// No subquery fragment, so the where clause comes only from the level 1 parser.
        /// </summary>
        protected override string MakeSubQueryFragments(List<List<BaseDO>> filters)
        {
            return "";
        }
        #endregion SQL methods
    }

}
