/*
 * Builds and runs SQL searches over test-record views, then maps each returned row onto a data
 * object by column position. ADOTestRecordSearch drives the flow. It resolves the view, builds the
 * row command through MakeSQLCmd and runs a cloned count query to set QueryCount and OverLimit. It
 * then reads rows up to the allowed limit, sorts them with a test-time comparator and optionally
 * fills details. Subclasses change the view, the column list and how a column is written;
 * ADOTestRecord2Search lets a column definition hand its value to an InCacheValueSearch filler
 * instead of reflection. A static map, filled once under a lock, turns alert-status codes into SQL
 * conditions for the flag subquery, and a few sibling classes configure ADOOtherRecordSearch for
 * other views.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Collections.Generic;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

using System.Linq;
namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// Base search over the test-record view. The shared alert-status map and the per-instance view
    /// name feed the SQL it builds, and FillRecord writes each reader column into the property
    /// named by its SelectCmd, in list order.
    /// </summary>
    public class ADOTestRecordSearch: ADOCommonSearch
    {
        /// <summary>
        /// Process-wide flag, guarded by locking the map below, so the map is filled by the first
        /// instance only and later constructors skip that work.
        /// </summary>
        static bool _Inited = false;
        /// <summary>
        /// Shared by every instance and subclass; maps an AlertStatus filter value to an SQL
        /// condition on the rdflag alias, where an empty string means no extra condition.
        /// </summary>
        static protected IDictionary<string, string > _AlertStatusValueMap
            = new Dictionary<string, string>();
        string[] _DOClassPropNames;
        protected string _SelectedViewName = "";
        /// <summary>
        /// Row cap used when the request is a report; int.MaxValue lets the read loop run until the
        /// reader ends, unless the caller supplied its own positive limit.
        /// </summary>
        int _ReportRowLimit = int.MaxValue;
        IDictionary<string, string> _AlertValueMap
            = new Dictionary<string, string>();   
        public ADOTestRecordSearch()
        {
            // Runs on every construction, but only the first call fills the shared map because of
            // the static flag.
            _Init();
        }

        /// <summary>
        /// Filled lazily by SearchCount or Search from _FindView when empty. Once set it stays for
        /// this instance, so a reused instance keeps the first view it resolved even if a later
        /// request would route elsewhere.
        /// </summary>
        protected virtual string SelectedViewName
        {
            get
            {
                return _SelectedViewName;
            }

            set
            {
                _SelectedViewName = value;
            }
        }


        /// <summary>
        /// Returns only the number of matching rows, using a Count-type command built from the same
        /// filters and login name that a data search uses.
        /// </summary>
        public override int SearchCount<T>(DataRequest<T> request) 
        {
            if(String.IsNullOrEmpty(SelectedViewName) )
            {
                SelectedViewName = _FindView(request);
            }
            SQLCommandContent sqlCmdContent =MakeSQLCmd(request.FilterList, SQLSelectRecordType.Count
                ,request.LoginName);
            string cmdStr = sqlCmdContent.ToString();


            return QueryRecordCount(cmdStr);
        }
        /// <summary>
        /// Resolves the view before delegating, because subclasses whose GetSelectedTarget returns
        /// SelectedViewName need it set before any SQL is built.
        /// </summary>
        public override List<T> Search<T>(DataRequest<T> request)
        {
            if (String.IsNullOrEmpty(SelectedViewName))
            {
                SelectedViewName = _FindView(request);
            }
            return this.Search(request, this.GetFromClauseAlias(), "ID", this.GetSelectedTarget());
        }
        /// <summary>
        /// Runs the full data search: fixes the row limit, counts matches, reads at most the limit,
        /// sorts and optionally fills details. Besides returning rows, it writes AllowedCountLimit,
        /// OverLimit and QueryCount back onto the request.
        /// </summary>
        public List<T> Search<T>(DataRequest<T> request
            ,string fromClause, string defaultOrderByCol, string dbTableName
            ) where T : BaseDO, new()
        {
            // The configured display limit is read on each call; int.Parse below throws
            // FormatException if the stored value is not an integer.
            string maxLimitCount = ((object)AppCacheMgmt.AppCacheMgr.GetInstance().GetSysConfigItemValue("RecordDisplayCountLimit")).ToString();

                // Limit precedence, traced: the config gives 500; a report raises it to
                // int.MaxValue; a caller value above zero, such as 50, overrides both. A caller
                // value of 0 or less keeps the config or report value.
                int savedCountLimit = request.AllowedCountLimit;

                request.AllowedCountLimit = int.Parse(maxLimitCount);

            if (request.IsReport)
            {
                request.AllowedCountLimit  = _ReportRowLimit; 

            }
            if (savedCountLimit > 0)
            {
                request.AllowedCountLimit = savedCountLimit;
            }
            // Runs before MakeSQLCmd reads request.FilterList, so any change it makes to the
            // filters reaches both the data query and the count query.
            DataRequestDecorator.DecorateTestTime<T>(request);

            SQLCommandContent sqlCmdContent = MakeSQLCmd(request.FilterList, SQLSelectRecordType.DataRow
                            , request.LoginName              
                            );
            // The count query is built from a copy so the data-row command keeps its own select
            // list and order by. The copy selects the count expression and drops ordering, which
            // has no effect on a count.
            SQLCommandContent sqlCmdContentCount = (SQLCommandContent)sqlCmdContent.Clone();
            sqlCmdContentCount.SelectClause = GetSelectCountSelectedPart();
            sqlCmdContentCount.OrderByClause = "";
            int queryCount = QueryRecordCount(sqlCmdContentCount.ToString());
            // OverLimit is set only when the full match count exceeds the limit, while the rows
            // returned are still capped below. For example, 730 matches with a limit of 500 give
            // QueryCount 730, OverLimit true and 500 rows.
            if (queryCount > request.AllowedCountLimit)
            {
                request.OverLimit = true;
            }
            request.QueryCount = queryCount;
            //Restore SelectClause
            sqlCmdContentCount.SelectClause = GetSelectCountSelectedPart();

            string cmdStr = sqlCmdContent.ToString();
            // The final command text is passed to PostProcessCmdString together with the same
            // limit that the read loop enforces.
            cmdStr = SQLCommandContent.PostProcessCmdString(cmdStr, request.AllowedCountLimit);

            SqlConnection connection = ADOUtil.GetSQLConnection();
            // Declared outside the try so the finally block can dispose whatever was created
            // before a failure.
            SqlCommand command = null;
            SqlDataReader associatedReader = null;
            try
            {
            command = new SqlCommand(cmdStr, connection);
            associatedReader = command.ExecuteReader();


            List<T> result = new List<T>();

            int i = 0;
            // Column definitions come from the most-derived override, and their order decides
            // which reader ordinal fills which property.
            SelectCmd[] colNameDef = GetSelectedColDef();

            while (associatedReader.Read())
            {
                T newResult = new T();
                FillRecord(colNameDef, newResult, associatedReader);
                result.Add(newResult);
                // Pre-increment counts rows read, so with AllowedCountLimit 500 the loop stops
                // right after the 500th row; otherwise it ends when the reader runs out.
                if (++i == request.AllowedCountLimit)
                {
                    break;
                }

            }

            if (result != null && result.Count > 0)
            {
                // Rows are re-sorted in memory after reading, so the returned order comes from
                // TestRecordTestTimeComparator rather than only from the SQL order by.
                TestRecordTestTimeComparator cmp = new TestRecordTestTimeComparator();
                result.Sort(cmp);

            }
            // Details are loaded with one FillDetail call per record, and only for a test-record
            // query or when specific functions were requested; other requests get the bare rows.
            if (request.RequestType == DataRequestType.QueryTestRecord 
                || (request.RequestedFuncList != null
                    && request.RequestedFuncList.Count > 0))
            {
                TestDetailSearchFacade searchDriver = new TestDetailSearchFacade();
                foreach (T newResult in result)
                {
                    searchDriver.FillDetail(request, newResult);
                }


            }

            return result;
            }
            finally
            {
                // The reader, command and connection are released on every path, including
                // when an exception is thrown earlier.
                if (associatedReader != null)
                {
                    associatedReader.Dispose();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }


        /// <summary>
        /// Maps one reader row onto ddo by position. i is the reader ordinal and advances exactly
        /// once per definition in every case, so the definition list must follow the column order
        /// of the query. A null converted value leaves the property as it was.
        /// </summary>
        protected virtual void FillRecord(SelectCmd[] colNameDef, BaseDO ddo, SqlDataReader r)
        {
            int i = 0;


            foreach (SelectCmd cmd in colNameDef)
            {
                Object propValue = null;

                switch (cmd.ColType)
                {
                    case ColTypeDef.ST:
                        {
                            propValue = ConvertSQLString2String(r, i++);
                            break;
                        }
                    case ColTypeDef.BL:
                        {
                            propValue = ConvertSQLBoolean2String(r, i++);
                            break;
                        }
                    case ColTypeDef.DT:
                        {
                            propValue = Convert2DateTime(r, i++);
                            break;
                        }
                    case ColTypeDef.DTOFFSET:
                        {
                            propValue = r.GetDateTimeOffset(i++);
                            break;
                        }
                    case ColTypeDef.BIGINT2INT:
                        {
                            propValue = ConvertSQLBigInt2Int(r,  i++);
                            break;
                        }
                    // GetValue returns DBNull.Value for SQL NULL, which becomes null so the
                    // property is skipped; otherwise Convert.ToInt64 widens the value to long.
                    case ColTypeDef.BIGINT:
                        {
                            object ssp = r.GetValue(i);
                            if (ssp == DBNull.Value)
                            {
                                propValue = null;
                            }
                            else
                            {
                                propValue = Convert.ToInt64(ssp);
                            }
                            i++;
                            break;
                        }
                    case ColTypeDef.INT:
                        {
                            propValue = ConvertToInt32(r, i);
                            i++;
                            break;
                        }
                    // Unrecognised types still advance the ordinal so later columns stay aligned,
                    // but no property is written.
                    default:
                        {
                            i++;
                            break;
                        }
                }
                if (propValue != null)
                {
                    // The lookup uses the exact ColName on the runtime type, so the data object
                    // needs a writable property of that name whose type accepts the converted
                    // value; a missing name gives a null PropertyInfo here.
                    PropertyInfo pi = ddo.GetType().GetProperty(cmd.ColName); 
                    pi.SetValue(ddo, propValue, null);                    
                }
            }

        }      

        /// <summary>
        /// The alias rd must agree with the rd. prefixes hard-coded in GetOrderByClause,
        /// GetSelectCountSelectedPart and MakeSubQueryFragments.
        /// </summary>
        protected override string GetFromClauseAlias()
        {
            return "rd";
        }
        protected override string GetSelectedTarget()
        {
           return "dm_v_testrecord";
        }
        /// <summary>
        /// Only data-row queries are ordered, newest test first; count queries get no order by.
        /// </summary>
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            string orderByClause = "";
            if (recordType == SQLSelectRecordType.DataRow)
            {
                orderByClause = " order by rd.TestTime desc";
            }
            else
            {
                orderByClause = "";
            }
            return orderByClause;
        }
        /// <summary>
        /// Counts distinct record ids, so an id that appears in several result rows is counted
        /// once.
        /// </summary>
        protected override string GetSelectCountSelectedPart()
        {
             return " select count(distinct rd.id)   ";
        }
        /// <summary>
        /// Column on rd that the flag subqueries match against rdflag.testrecordpkid.
        /// </summary>
        protected override string SubQueryLeftJoinIDName() 
        { 
            return "id";
        } 
        /// <summary>
        /// Turns the level-1 filters into one exists subquery over apoctestrecordflag, or an empty
        /// string when no filter yields a condition. Only the first element of each inner list is
        /// read, so each list needs at least one element and that element must be a FilterDO. Names
        /// other than AlertStatus and Alert are ignored.
        /// </summary>
        protected override string MakeSubQueryFragments(List<List<BaseDO>> filters)
        {
            if (filters.Count == 0)
            {
                return "";

            }
            List<string> resultItemList = new List<string>();
            bool hasCorrectionFilter = false;


            foreach (List<BaseDO> level1Filter in filters)
            {
                FilterDO oneFilter = (FilterDO)level1Filter.ToArray()[0];
                switch (oneFilter.Name)
                {
                    case "AlertStatus":
                        {
                            // An ItemValues value that is not a key in the map, such as 5, throws
                            // KeyNotFoundException. The values 0 and 3 map to empty text and add
                            // no condition.
                            string conditionStr = _AlertStatusValueMap[oneFilter.ItemValues];

                            if (!conditionStr.Equals(""))
                            {
                                resultItemList.Add(conditionStr);

                            }
                            // Any AlertStatus filter, even one with empty text, switches the
                            // subquery below to the form without the base acknowledged='0'
                            // restriction.
                            hasCorrectionFilter = true;
                            break;
                        }
                    case ("Alert"):
                        {
                            // The value 100 adds a nested exists over alias rdf that matches any
                            // flag with no acknowledgement test. Any other value is read as a
                            // ~-separated list of flag ids for an IN test.
                            if (oneFilter.ItemValues.Equals("100"))
                            {
                                resultItemList.Add(this._GetExistsCondition4AllAlertNew(this.GetFromClauseAlias()));
                            }
                            else
                            {
                                string conditionStr = "  rdflag.flagpkid in " + 
                                    this._ProcessConcatenatedItemValues(oneFilter.ItemValues);
                                resultItemList.Add(conditionStr);
                            }
                            break;

                        }
                }

            }
            // When nothing was collected, for example with only AlertStatus 0, no exists clause is
            // produced at all and records are not narrowed by flags.
            if (resultItemList.Count == 0)
            {
                return "";
            }

                // Conditions are joined with and. Example: AlertStatus 2 plus Alert 5~7 gives
                // exists (select * from apoctestrecordflag rdflag where
                // rd.id=rdflag.testrecordpkid and (rdflag.referencerecordpkid IS NULL) and
                // rdflag.acknowledged='0' and rdflag.flagpkid in ( '5' ,  '7')).
                string conditionStr2 = "";
                foreach (string oneItem in resultItemList)
                {
                    if (!String.IsNullOrEmpty(oneItem))
                    {
                        conditionStr2 += " and " + oneItem + " ";
                    }
                }
                string existsClause = "";
                if (hasCorrectionFilter)
                {
                    existsClause
                    = " exists (select * from apoctestrecordflag rdflag where rd." + this.SubQueryLeftJoinIDName() + "=rdflag.testrecordpkid and  (rdflag.referencerecordpkid IS NULL) " + conditionStr2 + ")";
                }
                else
                {
                    // Without an AlertStatus filter the subquery keeps only unacknowledged flags,
                    // so Alert 5 alone matches records that carry an unacknowledged flag 5. Both
                    // forms also require referencerecordpkid to be NULL.
                    existsClause
                        = " exists (select * from apoctestrecordflag rdflag where rd." + this.SubQueryLeftJoinIDName() + "=rdflag.testrecordpkid and rdflag.acknowledged= '0' and (rdflag.referencerecordpkid IS NULL) " + conditionStr2 + ")";
                }

                return existsClause;
            


        }

        /// <summary>
        /// Splits on ~ and quotes each piece as an SQL string literal, doubling any embedded single
        /// quote. Example: 5~7 gives ( '5' ,  '7'), and an empty input gives ( '') because Split
        /// returns one empty piece.
        /// </summary>
        protected string _ProcessConcatenatedItemValues(string values)
        {
            string valueStr = "";
            string[] valueList = values.Split(new char[] { '~' });
            int i = 0;
            foreach (string value in valueList)
            {
                if (++i > 1)
                {
                    valueStr += " , ";
                }
                valueStr += String.Format(" '{0}'", value.Replace("'", "''"));

            }
            return String.Format("({0})", valueStr);
        }
        /// <summary>
        /// Builds an exists test for unacknowledged flags on the given alias; MakeSubQueryFragments
        /// calls the New variant below instead.
        /// </summary>
        protected string _GetExistsCondition4AllAlert(string recordAlias,bool unacked = true)
        {
            if (unacked)
            {
                return " exists (select * from  apoctestrecordflag rdf where " + recordAlias + "." + this.SubQueryLeftJoinIDName() + "= rdf.testrecordpkid and rdf.acknowledged='0') ";
 
            }
            else
            {
                return " exists (select * from  apoctestrecordflag rdf where " + recordAlias + "." + this.SubQueryLeftJoinIDName()+ "= rdf.testrecordpkid and rdf.acknowledged='0') ";
                 
            }

        }
        /// <summary>
        /// Matches a record that has any flag row, acknowledged or not, and uses alias rdf so it
        /// can sit inside the rdflag subquery without a name clash.
        /// </summary>
        protected string _GetExistsCondition4AllAlertNew(string recordAlias)
        {
            return " exists (select * from  apoctestrecordflag rdf where " +
                   recordAlias + "." + this.SubQueryLeftJoinIDName() +
                   "= rdf.testrecordpkid ) ";
        }
        /// <summary>
        /// Fills the shared map once per process under a lock on the map itself, and the
        /// ContainsKey checks keep Add from throwing when a key is already present. It also
        /// collects the property names of TestRecordDDO into _DOClassPropNames.
        /// </summary>
        void _Init()
        {
            lock (_AlertStatusValueMap)
            if (!_Inited)
            {
                if (!_AlertStatusValueMap.ContainsKey("0"))
                {
                    _AlertStatusValueMap.Add("0", "");
                }
                if (!_AlertStatusValueMap.ContainsKey("1"))
                {
                    _AlertStatusValueMap.Add("1", " rdflag.acknowledged='1' ");
                }
                if (!_AlertStatusValueMap.ContainsKey("2"))
                {
                    _AlertStatusValueMap.Add("2", " rdflag.acknowledged='0' ");
                }

          
                if (!_AlertStatusValueMap.ContainsKey("3"))
                {
                    _AlertStatusValueMap.Add("3", "");
                }
                if (!_AlertStatusValueMap.ContainsKey("4"))
                {
                    _AlertStatusValueMap.Add("4", " rdflag.corrected='0' ");
                }

                PropertyInfo[] pList = new TestRecordDDO().GetType().GetProperties();
                List<string> pNameList = new List<string>();
                foreach(PropertyInfo p in pList)
                {
                    pNameList.Add(p.Name);
                }
                _DOClassPropNames = pNameList.ToArray();
                _Inited = true;
            }

        }

        /// <summary>
        /// The base class supplies no column list; the searches below override this with the
        /// columns their views return.
        /// </summary>
        protected override SelectCmd[] GetSelectedColDef()
        {
            return null;
        }
    }

    /// <summary>
    /// Adds the test-record filter preprocessor and parser, plus a column list whose id columns are
    /// resolved through InCacheValueSearch fillers.
    /// </summary>
    public class ADOTestRecord2Search : ADOTestRecordSearch
    {
        public ADOTestRecord2Search()
        {
        }

        public override IFilterPreprocessor GetFilterPreprocessor()
        {
            return new TestRecordFilterPreProcessor();
        }
        protected override FilterParser GetFilterParser()
        {
            return new TestRecordDBFilter();
        }
        /// <summary>
        /// Uses the same positional walk as the base, with two differences: a column with a filler
        /// goes to that filler instead of reflection, and a null from a non-BIGINT column is
        /// written as null rather than skipped.
        /// </summary>
        protected override void FillRecord(SelectCmd[] colNameDef, BaseDO ddo, SqlDataReader r)
        {
            int i = 0;
            bool processed = false;

            foreach (SelectCmd cmd in colNameDef)
            {
                processed = false;
                Object propValue = null;
                // processed means reflection must not write this column. A filler sets it up
                // front, and the BIGINT branch may change it.
                if ((cmd.DataFiller != null) || (cmd.DataFillerByCode != null))
                {
                    processed = true;
                }

                switch (cmd.ColType)
                {
                    case ColTypeDef.ST:
                        {
                            propValue = ConvertSQLString2String(r, i++);
                            if (cmd.DataFillerByCode != null)
                            {
                                // The filler cast needs the data object to be a
                                // CommonTestRecordDDO; the string value is passed on, and
                                // processed is already true, so no property is set.
                                cmd.DataFillerByCode((CommonTestRecordDDO)ddo, propValue.ToString());
                            }
                            break;
                        }
                    case ColTypeDef.BL:
                        {
                            propValue = ConvertSQLBoolean2String(r, i++);
                            break;
                        }
                    case ColTypeDef.DT:
                        {
                            propValue = Convert2DateTime(r, i++);
                            break;
                        }
                    case ColTypeDef.SMALLINT:
                        {
                            propValue = ConvertToSmallInt(r, i);
                            i++;
                            break;
                        }
                    case ColTypeDef.DTOFFSET:
                        {
                            // A NULL offset becomes null before GetDateTimeOffset is called, and
                            // that null is then passed to SetValue because processed stays false.
                            object ssp = r.GetValue(i);
                            if (ssp == DBNull.Value)
                            {
                                propValue = null;
                            }
                            else
                            {
                                propValue = r.GetDateTimeOffset(i);
                            }
                            i++;
                            break;
                        }
                    case ColTypeDef.BIGINT2INT:
                        {
                            propValue = ConvertSQLBigInt2Int(r, i++);
                            break;
                        }
                    case ColTypeDef.BIGINT:
                        {
                            object ssp = r.GetValue(i);
                            if (ssp == DBNull.Value)
                            {
                                propValue = null;
                            }
                            else
                            {
                                propValue = Convert.ToInt64(ssp);
                            }
                            // Three outcomes. A non-null value with a filler goes to the filler:
                            // TestTypePKID 7 calls FillTestTypeData with 7 and sets no property. A
                            // NULL skips the column. A value without a filler, such as
                            // FacilityPKID 3, is written as 3L by reflection.
                            if(cmd.DataFiller != null 
                                && propValue != null)
                            {
                                cmd.DataFiller((CommonTestRecordDDO)ddo, long.Parse(propValue.ToString()));
                                processed = true;
                            }else if(propValue == null)
                            {
                                processed = true;
                            }else
                            {
                                processed = false;
                            }
                            i++;
                            break;
                        }
                    case ColTypeDef.INT:
                        {
                            propValue = ConvertToInt32(r, i);
                            i++;
                            break;
                        }
                    default:
                        {
                            i++;
                            break;
                        }
                }
                // Every column not marked processed goes through reflection here, whether its
                // value is null or not.
                if (!processed)
                {
                    ddo.GetType().GetProperty(cmd.ColName).SetValue(ddo, propValue, null);                    
                }
            }

        } 
        /// <summary>
        /// Twenty-five columns at ordinals 0 to 24, where the first seven route through cache
        /// fillers and the rest are written by reflection. Subclasses append after the last entry,
        /// so inserting or reordering here shifts their ordinals.
        /// </summary>
        protected override SelectCmd[] GetSelectedColDef()
        {
            SelectCmd[] selectCmd = new SelectCmd[]
            {new SelectCmd() 
                { ColName="ID"
                    ,ColType= ColTypeDef.BIGINT
                    ,DataFiller = InCacheValueSearch.FillID
                },
                new SelectCmd() 
                { 
                    ColName="TestTypePKID"
                    ,ColType= ColTypeDef.BIGINT
                    ,DataFiller = InCacheValueSearch.FillTestTypeData
                },

                new SelectCmd() 
                { 
                    ColName="OperatorPKID"
                    ,ColType= ColTypeDef.BIGINT
                    ,DataFiller = InCacheValueSearch.FillOperatorData
                },
                new SelectCmd() 
                { 
                    ColName="DevicePKID"
                    ,ColType= ColTypeDef.BIGINT
                    ,DataFiller = InCacheValueSearch.FillDeviceData
                },
                  new SelectCmd() 
                { 
                    ColName="LocationPKID"
                    ,ColType= ColTypeDef.BIGINT
                    ,DataFiller = InCacheValueSearch.FillLocationData
                },
                  new SelectCmd() 
                { 
                    ColName="CartridgeLotPKID"
                    ,ColType= ColTypeDef.BIGINT
                    ,DataFiller = InCacheValueSearch.FillCartridgeLotData
                },
                new SelectCmd() 
                { 
                    ColName="CartridgeTypePKID"
                    ,ColType= ColTypeDef.BIGINT
                    ,DataFiller = InCacheValueSearch.FillCartridgeTypeData
                },
                  new SelectCmd() 
                { ColName="SampleType",  ColType= ColTypeDef.ST},  
                new SelectCmd() { ColName="SampleID",  ColType= ColTypeDef.ST},
                   new SelectCmd() { ColName="PhysicalLocation",  ColType= ColTypeDef.ST},
                    new SelectCmd() { ColName="TestTime",  ColType= ColTypeDef.DTOFFSET}, 
                     new SelectCmd() { ColName="FacilityPKID",  ColType= ColTypeDef.BIGINT}, 
                   new SelectCmd() { ColName="DeptPKID",  ColType= ColTypeDef.BIGINT},    
                 new SelectCmd() { ColName="OperatorCertified",  ColType= ColTypeDef.BL}, 
                new SelectCmd() { ColName="OperatorDataInputType",  ColType= ColTypeDef.ST},
                new SelectCmd() { ColName="ReagentValidated",  ColType= ColTypeDef.INT}, 
                new SelectCmd() { ColName="ReagentScanned",  ColType= ColTypeDef.BL}, 
                new SelectCmd() { ColName="PatientIDVerified",  ColType= ColTypeDef.INT}, 
                new SelectCmd() { ColName="TestSubjectIDScanned",  ColType= ColTypeDef.BL}, 
                new SelectCmd() { ColName="MeterTempInRange",  ColType= ColTypeDef.BL}, 
                new SelectCmd() { ColName="StripTempInRange",  ColType= ColTypeDef.BL}, 
                new SelectCmd() { ColName="ConfigProfileName",  ColType= ColTypeDef.ST},
                new SelectCmd() { ColName="StatusDecision",  ColType= ColTypeDef.ST},
                new SelectCmd() { ColName="InvalidOperator", ColType= ColTypeDef.INT},
                    new SelectCmd() { ColName="CreateTime",  ColType= ColTypeDef.DTOFFSET},
            
            } ;
            return selectCmd;

        }
   }

    /// <summary>
    /// Data-log search: the view comes from TestRecordViewRouter under the DataLog key and is then
    /// used as the select target.
    /// </summary>
    public class ADODataLogRecordDDO2Seach : ADOTestRecord2Search
    {
        public ADODataLogRecordDDO2Seach()
        {
        }
        protected override string GetSelectedTarget()
        {
            // Returns the lazily resolved view name, which stays empty until Search or SearchCount
            // has run _FindView.
            return this.SelectedViewName;
        }
        
        protected override string _FindView<T>(DataRequest<T> request) 
        {
            return TestRecordViewRouter.Instance().GetViewName(request,"DataLog");
        }
        protected override SelectCmd[] GetSelectedColDef() 
        {
            // Starts from the 25 parent columns, so the appended entries take ordinals 25 to 28,
            // as the inline notes say.
            var baseResult = base.GetSelectedColDef().ToList();

            List<SelectCmd> addiitonal= new List<SelectCmd>()
            {
                new SelectCmd() 
                    { ColName="Status",  ColType= ColTypeDef.ST}, //25
                new SelectCmd() 
                    { ColName="PatientID",  ColType= ColTypeDef.ST},  //26
                new SelectCmd() 
                    { ColName="Failed",  ColType= ColTypeDef.BL},  //27
                new SelectCmd() 
                    { ColName="PatientID",  ColType= ColTypeDef.ST}//28
                   
            };
            baseResult.AddRange(addiitonal);
            return baseResult.ToArray();
        }

    }

    /// <summary>
    /// Fixed-view search over DM_V_EQCReport: _FindView and GetSelectedTarget return the same name,
    /// and this column list replaces the parent's rather than extending it. ID has no filler here,
    /// so it is written directly as a long.
    /// </summary>
    public class EQCReportSearch : ADODataLogRecordDDO2Seach
    {

        protected override string _FindView<T>(DataRequest<T> request) 
        {
            return "DM_V_EQCReport";
        }
        protected override string GetSelectedTarget()
        {
            return "DM_V_EQCReport";
        }
        protected override SelectCmd[] GetSelectedColDef()
        {
            List<SelectCmd> eqcResult = new List<SelectCmd>()
            {
                new SelectCmd() 
                    { ColName="ID",  ColType= ColTypeDef.BIGINT}, 
                new SelectCmd() 
                    { ColName="OperatorPKID",  ColType= ColTypeDef.BIGINT, DataFiller = InCacheValueSearch.FillOperatorData}, 
                new SelectCmd() 
                    { ColName="LocationPKID",  ColType= ColTypeDef.BIGINT, DataFiller = InCacheValueSearch.FillLocationData}, 
                 new SelectCmd() 
                    { ColName="DevicePKID",  ColType= ColTypeDef.BIGINT, DataFiller = InCacheValueSearch.FillDeviceData}, 
                new SelectCmd() 
                    { ColName="TestTime",  ColType= ColTypeDef.DTOFFSET},
                 new SelectCmd() { ColName="Comment",  ColType= ColTypeDef.ST}


            };
            return eqcResult.ToArray();
            
        }

    }

    /// <summary>
    /// Fixed-view search over DM_V_AnalyteResult with its own full column list. The id columns use
    /// the cache fillers, and PatientDOB is the only DT column.
    /// </summary>
    public class AnalyteResultSearch : ADODataLogRecordDDO2Seach
    {
        protected override string _FindView<T>(DataRequest<T> request) 
        {
            return "DM_V_AnalyteResult";
        }
        protected override string GetSelectedTarget()
        {
            return "DM_V_AnalyteResult";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
           List<SelectCmd> eqcResult = new List<SelectCmd>()
            {
                //ID
                new SelectCmd() 
                    { ColName="ID",  ColType= ColTypeDef.BIGINT, DataFiller= InCacheValueSearch.FillID}, 
                 new SelectCmd() 
                    { ColName="TestTypePKID",  ColType= ColTypeDef.BIGINT, DataFiller = InCacheValueSearch.FillTestTypeData}, 
                new SelectCmd() 
                    { ColName="OperatorPKID",  ColType= ColTypeDef.BIGINT, DataFiller = InCacheValueSearch.FillOperatorData}, 
                 new SelectCmd() 
                    { ColName="DevicePKID",  ColType= ColTypeDef.BIGINT, DataFiller = InCacheValueSearch.FillDeviceData}, 

                   new SelectCmd() 
                    { ColName="LocationPKID",  ColType= ColTypeDef.BIGINT, DataFiller = InCacheValueSearch.FillLocationData},
                    new SelectCmd() 
                    {ColName="CartridgeLotPKID",  ColType= ColTypeDef.BIGINT, DataFiller = InCacheValueSearch.FillCartridgeLotData},
                    new SelectCmd() 
                    {ColName="CartridgeTypePKID",  ColType= ColTypeDef.BIGINT, DataFiller = InCacheValueSearch.FillCartridgeTypeData},
                     new SelectCmd() 
                        { ColName="FacilityPKID",  ColType= ColTypeDef.BIGINT}, 
                   new SelectCmd() 
                    { ColName="DeptPKID",  ColType= ColTypeDef.BIGINT},    
                  new SelectCmd() 
                        { ColName="TestTime",  ColType= ColTypeDef.DTOFFSET}, 
                 new SelectCmd() 
                        { ColName="CreateTime",  ColType= ColTypeDef.DTOFFSET}, 
                 new SelectCmd() 
                        { ColName="TransferTime",  ColType= ColTypeDef.DTOFFSET}, 
                 new SelectCmd() 
                        { ColName="QCLevel",  ColType= ColTypeDef.ST}, 
                   new SelectCmd() { ColName="Status",  ColType= ColTypeDef.ST}, 
                     new SelectCmd() 
                        { ColName="SampleType",  ColType= ColTypeDef.ST}, 
                   new SelectCmd() 
                        { ColName="TransferStatus",  ColType= ColTypeDef.ST},
                 new SelectCmd() 
                        { ColName="PatientID",  ColType= ColTypeDef.ST},

                 new SelectCmd() 
                        { ColName="PatientName",  ColType= ColTypeDef.ST},

                 new SelectCmd() 
                        { ColName="PatientSex",  ColType= ColTypeDef.ST},

                 new SelectCmd() 
                        { ColName="PatientDOB",  ColType= ColTypeDef.DT},

                 new SelectCmd() 
                        { ColName="AnalyteName",  ColType= ColTypeDef.ST},

                 new SelectCmd() 
                        { ColName="AnalyteValue",  ColType= ColTypeDef.ST},

                 new SelectCmd() 
                        { ColName="RefLow",  ColType= ColTypeDef.ST},

                 new SelectCmd() 
                        { ColName="RefHigh",  ColType= ColTypeDef.ST},
             
                 new SelectCmd() 
                        { ColName="UnitLabel",  ColType= ColTypeDef.ST},

                 new SelectCmd() 
                        { ColName="AnalyteNotes",  ColType= ColTypeDef.ST},
                 new SelectCmd() 
                        { ColName="FlagAbbr",  ColType= ColTypeDef.ST},
                   new SelectCmd() 
                        { ColName="QCFileDefPKID",  ColType= ColTypeDef.BIGINT},
                 new SelectCmd() 
                        { ColName="Comment",  ColType= ColTypeDef.ST}
         

            };
            return eqcResult.ToArray();
            
        }
    }

    /// <summary>
    /// Configures ADOOtherRecordSearch for the work-facility view under alias dev, with no ordering
    /// and filters passed through unchanged. The count is over dev.OperatorPKID, which in SQL skips
    /// rows where that column is NULL.
    /// </summary>
    public class WorkFacilityReportSearch : ADOOtherRecordSearch
    {
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }
        protected override string GetSelectedTarget()
        {
            return "[DM_V_WorkFacilityDDO]";
        }
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }     
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".OperatorPKID)";
        }
        protected override SelectCmd[] GetSelectedColDef()
        {
            List<SelectCmd> selectCmd = new List<SelectCmd>()
            {new SelectCmd() 
                { ColName="OperatorID",  ColType= ColTypeDef.ST}, 
                new SelectCmd() 
                { ColName="FullName",  ColType= ColTypeDef.ST}, 
                new SelectCmd() 
                { ColName="DeviceModelName",  ColType= ColTypeDef.ST},
                new SelectCmd() 
                { ColName="DeviceModelDescription",  ColType= ColTypeDef.ST},
                new SelectCmd() 
                { ColName="WorkFacility",  ColType= ColTypeDef.ST},
                new SelectCmd() 
                { ColName="UpdateTime",  ColType= ColTypeDef.DTOFFSET},
                new SelectCmd() 
                { ColName="IsHomefacility",  ColType= ColTypeDef.ST},
                new SelectCmd() 
                { ColName="OperatorPKID",  ColType= ColTypeDef.BIGINT},
                new SelectCmd() 
                { ColName="FacilityLocPKID",  ColType= ColTypeDef.BIGINT}

            } ;
            return selectCmd.ToArray();


        }      

    }
    /// <summary>
    /// Same pattern for the DM_V_LJQCRecordDDO view under alias dev, counting dev.PKID; its 21
    /// columns are read by position.
    /// </summary>
    public class ADOLJTestRecordSearch : ADOOtherRecordSearch
    {

        public ADOLJTestRecordSearch()
        {
        }
        protected override string GetSelectedTarget()
        {
            return "DM_V_LJQCRecordDDO";
        }
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }
        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".PKID)";
        }
        protected override SelectCmd[] GetSelectedColDef()
        {
            List<SelectCmd> listSelected = new List<SelectCmd>()
            {
                new SelectCmd()
                { ColName="RecordPKID",  ColType= ColTypeDef.BIGINT},
                new SelectCmd()
                { ColName="LotNum",  ColType= ColTypeDef.ST},
                new SelectCmd()
                { ColName="QCLevel",  ColType= ColTypeDef.ST},
                new SelectCmd()
                { ColName="QCFileDefPKID",  ColType= ColTypeDef.BIGINT},
                new SelectCmd()
                { ColName="TestTime",  ColType= ColTypeDef.DTOFFSET},
                 new SelectCmd()
                { ColName="AnalyteName",  ColType= ColTypeDef.ST},
                 new SelectCmd()
                { ColName="Value",  ColType= ColTypeDef.DOUBLE},
                  new SelectCmd()
                { ColName="ReportedValue",  ColType= ColTypeDef.ST},
                   new SelectCmd()
                { ColName="UnitLabel",  ColType= ColTypeDef.ST},
                  
                     new SelectCmd()
                { ColName="OperatorName",  ColType= ColTypeDef.ST},
                  new SelectCmd()
                { ColName="OperatorID",  ColType= ColTypeDef.ST},
                   new SelectCmd()
                { ColName="DeviceModelName",  ColType= ColTypeDef.ST},
                   new SelectCmd()
                { ColName="DeviceName",  ColType= ColTypeDef.ST},
                   new SelectCmd()
                { ColName="CartridgeLotNum",  ColType= ColTypeDef.ST},
                   new SelectCmd()
                { ColName="CartridgeTypeName",  ColType= ColTypeDef.ST},
                  new SelectCmd()
                { ColName="Excluded",  ColType= ColTypeDef.BL},
                  new SelectCmd()
                { ColName="CartridgeLotPKID",  ColType= ColTypeDef.BIGINT},
                   new SelectCmd()
                { ColName="CartridgeTypePKID",  ColType= ColTypeDef.BIGINT},
                 new SelectCmd()
                { ColName="DeviceModelPKID",  ColType= ColTypeDef.BIGINT},
                  new SelectCmd()
                { ColName="DevicePKID",  ColType= ColTypeDef.BIGINT},
                      new SelectCmd()
                { ColName="TestRecordPKID",  ColType= ColTypeDef.BIGINT}


            };
            return listSelected.ToArray();
        }
    }

    /// <summary>
    /// Detects a change in the number of partition tables by comparing a count held by the caller
    /// with a fresh query.
    /// </summary>
    public static  class NewPartitionDetector
    {
        /// <summary>
        /// Always queries and writes newCount, so the caller can keep it for the next call, and any
        /// difference up or down returns true. Example: previous 12 with a query result of 13
        /// returns true and newCount 13, while 13 and 13 return false.
        /// </summary>
        public static bool HasNewParition(int previousPartitionCount, out int newCount)
        {

            newCount = _QueryPartitionTableCount();
            if (previousPartitionCount != newCount)
            {
                return true;
            }
            return false;
        }

        static int _QueryPartitionTableCount()
        {
            int count = DirectDBQuery.QueryIntNum(StaticSQLDef.QueryPartitionTableCount());

            return count;
        }
    }
    /// <summary>
    /// Quality-check search: the view is routed under the QualityCheck key, and three columns are
    /// appended at ordinals 25 to 27. QCCCode has a by-code filler, so its text goes to FillQCCInfo
    /// instead of a property, while LabelUIID has no filler and is written by reflection.
    /// </summary>
    public class ADOFailedRecordDDO2Search : ADOTestRecord2Search
    {
        public ADOFailedRecordDDO2Search()
        {
        }

        protected override string GetSelectedTarget()
        {
            return this.SelectedViewName;
        }

        protected override string _FindView<T>(DataRequest<T> request) 
        {
            return TestRecordViewRouter.Instance().GetViewName(request, "QualityCheck");
        }
        protected override SelectCmd[] GetSelectedColDef() 
        {
            var baseResult = base.GetSelectedColDef().ToList();

            List<SelectCmd> addiitonal= new List<SelectCmd>()
            {
                    new SelectCmd() 
                        { ColName="QCCCode",  ColType= ColTypeDef.ST, 
                               DataFillerByCode= InCacheValueSearch.FillQCCInfo }, 
                    new SelectCmd() 
                        { ColName="PatientID",  ColType= ColTypeDef.ST}, 
                    new SelectCmd() 
                        { ColName="LabelUIID",  ColType= ColTypeDef.BIGINT}
                   
            };
            baseResult.AddRange(addiitonal);
            return baseResult.ToArray();
        }

    }
}
