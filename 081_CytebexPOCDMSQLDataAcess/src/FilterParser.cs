/*
 * Turns lists of filter objects into a text condition for a SQL WHERE clause. The list-level Parse
 * takes the first FilterDO of each inner list and stamps it with the join alias. The single-filter
 * Parse then routes it by DataType to a compose method, which returns a parenthesized condition on
 * "alias.column" built from the tilde-separated ItemValues. Non-empty fragments are joined with "
 * and ". The login stored by the list-level overloads is read later by the location handling in
 * _ComposeNumberInputCmd, so those overloads must be the entry point when location filters are
 * present.
 */
using System;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataAccess;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.SQLDataAcess
{
    //Parses filter list into a string clause to add to SQL Where clause
    public class FilterParser
    {                
        /// <summary>
        /// Holds the same instant as DateTime.MinValue (zero ticks), so the end-date checks in
        /// _ProcessOffsetDateRangeCmd that compare against it behave like comparisons with
        /// DateTime.MinValue.
        /// </summary>
        static public DateTime DataTimeMinValue = new DateTime(1, 1, 1);
        /// <summary>
        /// Set by both list-level Parse overloads and read only by the location branch of
        /// _ComposeNumberInputCmd; calling the single-filter Parse directly leaves whatever login
        /// was stored last, or "" on a new instance.
        /// </summary>
        private string _LoginName = "";
        
        public string Parse<T>(DataRequest<T> request, string fromTargetAlias) where T : BaseDO
        {
            // Stored here and again by the overload it forwards to, which receives the same login.
            _LoginName = request.LoginName;
            return Parse(request.FilterList, fromTargetAlias, request.LoginName);
        }

        public string Parse(List<List<BaseDO>> filtersList, string joinFromAlias, string login)
        {
            // Stored before any filter is composed, because location filters compare it with
            // "ADMIN" and pass it to the location processor.
            _LoginName = login;
            string cmdClause = "";
            // Counts fragments that were actually appended, so " and " goes only between non-empty
            // conditions and never in front of the first.
            int n = -1;
            foreach (List<BaseDO> aFilterList in filtersList)
            {
                // Only the first element of each inner list is used; an empty inner list throws on
                // the index, and a non-FilterDO element throws on the cast.
                FilterDO oneFltDO = (FilterDO)aFilterList.ToArray()[0];
                // The compose methods read the column prefix from filter.FromTarget, so it is
                // assigned here before dispatch; this changes the caller's filter object.
                oneFltDO.FromTarget = joinFromAlias;
                // Padding with spaces keeps joined fragments apart; the Trim check below then
                // drops filters whose compose method returned "". Example: " (t.A=1) " and "
                // (t.B='x') " become " (t.A=1)  and  (t.B='x') ".
                string result = " " + Parse(oneFltDO, joinFromAlias) + " ";
                if (!string.IsNullOrEmpty(result.Trim()))
                {
                    if (++n > 0)
                    {
                        cmdClause = cmdClause + " and " + result;
                    }
                    else
                    {
                        cmdClause = result;
                    }
                }
            }
            return cmdClause;
        }

        public virtual string Parse(FilterDO filter, string fromTarget)
        {
            // Unlisted data types fall to default and give "", so the filter is silently left out
            // of the clause.
            FilterDataType ft = filter.DataType;
            string str = "";
            switch (ft)
            {
                case FilterDataType.STRING_INPUT://for exchange lot no 
                case FilterDataType.String: case FilterDataType.STRING: case FilterDataType.TextBox: case FilterDataType.Text: case FilterDataType.Note: case FilterDataType.Char:
                    FilterUntil.ReplaceSingleQuote(filter);
                    str = _ComposeStringInputCmd(filter);
                    break;
                case FilterDataType.STRING_MATCH: //case: sample loc
                case FilterDataType.CommaSeperatedText: //case: a competency tracker's id
                    FilterUntil.ReplaceSingleQuote(filter);//replace the ' with another ' when contained
                    str = _ComposeStringMatchCmd(filter);
                    break;
                case FilterDataType.NUMBER:
                case FilterDataType.Int: case FilterDataType.Integer: case FilterDataType.Int64: case FilterDataType.Numbers: case FilterDataType.Numeric: case FilterDataType.List:
                case FilterDataType.GUID: case FilterDataType.PKID: case FilterDataType.Lookup: case FilterDataType.LOOKUP_TABLE: case FilterDataType.SelectOne: case FilterDataType.DataKeyList: case FilterDataType.DataObject:
                    str = _ComposeNumberInputCmd(filter);
                    break;
                case FilterDataType.BOOL: case FilterDataType.Boolean: case FilterDataType.Bool: case FilterDataType.YesNo:
                    //case  pass/fail single 0,1 
                    str = _ComposeBoolInputCmd(filter);
                    break;
                // DATE_TIME_RANGE and the other range types call the same method, which branches
                // on DataType again: only DATE_TIME_RANGE gets plain full-day DATETIME bounds, the
                // rest get DATETIMEOFFSET bounds.
                case FilterDataType.DATE_TIME_RANGE:
                    str = _ComposeDateRangeInputCmd(filter);
                    break;
                case FilterDataType.DATE_RANGE: case FilterDataType.DateRange: case FilterDataType.DateTimeRange: case FilterDataType.DateTimeType: case FilterDataType.DateType:
                    str = _ComposeDateRangeInputCmd(filter);
                    break;
                case FilterDataType.DATE_GREATER_THAN:
                    str = _ComposeDateInputCmd(filter, FilterOperator.GreaterThan);
                    break;
                case FilterDataType.DATE: case FilterDataType.Date: case FilterDataType.DateWithCalendar:
                    str = _ComposeDateInputCmd(filter, FilterOperator.Equal);
                    break;
                case FilterDataType.DATE_LESS_THAN:
                    str = _ComposeDateInputCmd(filter, FilterOperator.LessThan);
                    break;
                case FilterDataType.DATE_LessThanOrEqual:
                    str = _ComposeDateInputCmd(filter, FilterOperator.LessThanOrEqual);
                    break;                                   
                case FilterDataType.DATE_ONLY: case FilterDataType.DateOnly:
                    // A DATE_ONLY filter that is a DateRangeFilterDO is composed as an offset
                    // range rather than as a single-day equality.
                    if (filter is DateRangeFilterDO) goto case FilterDataType.DATE_RANGE; // a range on the date only, such as the result screens' TestTime
                    //replace leaving the compare text empty with the start of allowable
                    str = _ComposeDateOnlyInputCmd(filter);
                    break;
                case FilterDataType.DATE_OFFSET:
                    str = _ComposeDateOffsetInputCmd(filter, FilterOperator.Equal);
                    break;
                case FilterDataType.DATE_OFFSET_LESS_THAN:  
                    str = _ComposeDateOffsetInputCmd(filter, FilterOperator.LessThan);
                    break;
                case FilterDataType.NTEXT:
                    str = _ComposeNTextCmd(filter);
                    break;
                case FilterDataType.STRING_STARTSWITH: 
                    //ex data exchange lot no, string should start with filter text
                    FilterUntil.ReplaceSingleQuote(filter);
                    str = _ComposeStringStartWithCmd(filter);
                    break;
                case FilterDataType.Combo: case FilterDataType.DropDownList: //ids, or text such as a facility name or LIS status
                    long id;
                    // Chooses by content: every tilde part must parse as a long. "3~7" goes the
                    // numeric way, "North~7" goes the string-match way. Null ItemValues, or ""
                    // (which splits to one empty part), goes to string match and yields the
                    // null-or-blank fragment. A value that fits a long but not an int passes here
                    // and then makes ValidateNumericFilterValues throw.
                    if (filter.ItemValues != null && filter.ItemValues.Split('~').All(v => long.TryParse(v, out id))) goto case FilterDataType.NUMBER;
                    goto case FilterDataType.STRING_MATCH;
                default:
                    break;
            }
            return str;
        }

        protected string _ComposeNTextCmd(FilterDO filter)
        {                    
            string str = "";
            //only check when it's blank for now
            if (filter.ItemValues.Equals("Blank"))
            {
                str = filter.FromTarget + "." + filter.Name + " like " + "''" + " ";
            }
            return str;
        }

        protected string _ComposeNumberInputCmd(FilterDO filter)
        {        
            //case:  locations
            {
                // Every part is checked as an Int32 before anything else, so null ItemValues
                // throws at Split and any empty or non-integer part throws "ErrFilterParse".
                // Values produced later by the location processing are not checked again.
                string[] nums = filter.ItemValues.Split(new char[] { '~' });
                ValidateNumericFilterValues(nums);
            }

            // Location filters use special values: "1" means the user's home location, "2" means
            // unassigned, and "-1" is emitted as a single equality. Any other value is expanded to
            // its descendant locations by _ParseLocationFilter, which parses the whole ItemValues
            // as one Int64, so this path expects a single location id.
            if (filter.Name.Equals(SharedFilterDef.LocationPKIDString) && !string.IsNullOrEmpty(filter.ItemValues))
            {
                LocationFilterProcessorExt locPro = new LocationFilterProcessorExt();
                //admin user checks HOME location
                if (filter.ItemValues == "1" && _LoginName.ToUpper() == "ADMIN")
                {
                    return "";//not filtering by location for administrator
                }
                if (filter.ItemValues == "1")
                {
                    filter = locPro.ProcessHomeLocation(filter, this._LoginName);
                }

                //if current user not an administator and not allowed to see unassigned location, locID=-1 will be sufficent,*not a refine location search
                else if (filter.ItemValues == "2" && _LoginName.ToUpper() != "ADMIN" && !locPro.AllowUnassignedLoc(this._LoginName))
                {
                    filter.ItemValues = "-1";
                }
                // A "-1" value, whether given directly or set just above, returns a bare equality
                // and skips both the hierarchy expansion and the OR wrapping below.
                if (filter.ItemValues.Equals("-1"))
                {
                    string uloc = filter.FromTarget + "." + filter.Name + "=" + filter.ItemValues;
                    return uloc;
                }
                filter = this._ParseLocationFilter(filter);
            }

            string result = "";
            
            // Used to put " or " before every value except the first.
            int n = 0;
            string cmdFrag = filter.FromTarget + "." + filter.Name;

            //parse all the value first
            string[] vals = filter.ItemValues.Split(new char[] { '~' });

            foreach (string aValue in vals)
            {
                if (n++ > 0)
                {
                    result += " or ";
                }
                // Values are emitted without quotes, relying on the integer check above. Example:
                // alias t, column Loc, "3~7" gives "((t.Loc=3) or (t.Loc=7))".
                result += "(" + cmdFrag + "=" + aValue + ")";
            }
            result = "(" + result + ")";

            return result;
        }
        //process location facility node and get all its descents location end node ID
        protected virtual FilterDO _ParseLocationFilter(FilterDO filter)
        {
            // LocationFilterProcessor.Process receives a one-item list holding a LocationDO with
            // this id, and the ids it returns are joined with '~'. A null result returns null. The
            // filter is cloned so the caller's ItemValues stay unchanged. Example: id 5 whose
            // descendants are 11 and 12 gives "11~12~5".
            BaseDO aSearchedLocDO = new LocationDO { ID = Int64.Parse(filter.ItemValues) };
            string orgValues = filter.ItemValues;//locationPKID
            List<BaseDO> SelectedLocDOsList = new List<BaseDO>();
            SelectedLocDOsList.Add(aSearchedLocDO);
            List<BaseDO> result = LocationFilterProcessor.Process(SelectedLocDOsList);
            if (result == null)
            {
                return null;
            }
            
            string lst = "";            
            foreach (var aResultLoc in result)
            {
                if (lst == "")
                {
                    lst = "" + aResultLoc.ID;
                }
                else
                {
                    lst = lst + "~" + aResultLoc.ID.ToString();
                }
            }

            //add back the original value to allow search to continue for that location
            if (!string.IsNullOrEmpty(lst))
            {
                // The searched id is appended only when at least one descendant came back; with an
                // empty result the clone's ItemValues becomes "".
                lst = lst + "~" + orgValues;
            }
            FilterDO cloneFilter = (FilterDO)filter.Clone();
            cloneFilter.ItemValues = lst;
            return cloneFilter;
        }


        /// <summary>
        /// Every result has the form "alias.column= true " or "= false" inside parentheses. A name
        /// containing '/' or '_' is split into several columns ORed together, so an underscore
        /// inside one column name also splits it.
        /// </summary>
        protected virtual string _ComposeBoolInputCmd(FilterDO filter)
        {
            string str = "";
            //--check for /_ 
            if (filter.Name.Contains("_") || filter.Name.Contains("/"))
            {
                char[] delimiter = new char[] {'/', '_'};
                string[] varNames = filter.Name.Split(delimiter);
                int n = 0;

                foreach (string name in varNames)
                {
                    if (++n > 1)
                    {
                        str += " or ";
                    }
                    str = str + filter.FromTarget + "." + name + "= " + _ConvertInt2Bool(filter.ItemValues) + " ";
                    // The running text is re-wrapped on each pass, which nests the parentheses.
                    // Example: Name "Pass/Fail", value "1", alias r gives "((r.Pass= true ) or
                    // r.Fail= true )" before the final wrap.
                    str = "(" + str + ")";
                }
            }
            else
            {
                str = str + filter.FromTarget + "." + filter.Name + "= " + _ConvertInt2Bool(filter.ItemValues) + " "; 
            }
            str = "(" + str + ")";
            return str;
        }

        /// <summary>
        /// Only "0" or "false" in any letter case gives "false"; every other value, including ""
        /// and "2", gives "true". A null value throws at ToUpper.
        /// </summary>
        protected virtual string _ConvertInt2Bool(string bValue)
        {
            string str = bValue.ToUpper();
            string retStr = "true";
            if (bValue.Equals("0") || str.Equals("FALSE"))
            {
                retStr = "false";
            }
            return retStr;
        }

        protected virtual string _ComposeDateRangeInputCmd(FilterDO filter)
        {
            // The cast throws InvalidCastException for any filter that is not a DateRangeFilterDO,
            // so every data type routed here must use that class.
            DateRangeFilterDO filterRange = (DateRangeFilterDO)filter;
            string selectedProp = filter.FromTarget + "." + filter.Name;
            if (filter.DataType == FilterDataType.DATE_TIME_RANGE)
            {
                return this._ProcessDateTimeRangeCmd(filterRange.StartDate, filterRange.EndDate, selectedProp);
            }

            return this._ProcessOffsetDateRangeCmd(filterRange.StartDate, filterRange.EndDate, selectedProp);
        }

        protected virtual string _ComposeDateOffsetInputCmd(FilterDO filter, FilterOperator oprSign = FilterOperator.Equal)
        {
            string selectedProp = filter.FromTarget + "." + filter.Name;
            DateTime outDt = DateTime.MinValue;
            // A null or unparsable value returns "" and drops the filter. The time of day is
            // discarded later by the midnight format in ProcessSingleDTTOffset.
            bool isValidDt = DateTime.TryParse(filter.ItemValues, out outDt);
            if (!isValidDt)
            {
                return "";
            }
            DateTime dt = outDt;
            DateTime nextDay = dt;
            return ProcessSingleDTTOffset(nextDay, selectedProp, oprSign);
        }

        protected virtual string _ComposeDateOnlyInputCmd(FilterDO filter)
        {
            if (string.IsNullOrEmpty(filter.ItemValues))
            {
                // Mutates the filter so that an empty date compares against _InvalidDate rather
                // than throwing at Split.
                filter.ItemValues = _InvalidDate;//to make it the earliest date
            }
            string selectedProp = filter.FromTarget + "." + filter.Name;
            string[] vals = filter.ItemValues.Split(DateUtilities.DatePatternDelimiters);
            // Fewer than three parts after splitting on the date delimiters is treated as no
            // usable date, and the column is compared with the _InvalidDate literal instead.
            if (vals.Length > 2)
            {                
                DateTime oneDay = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                return selectedProp + "=" + DBDateTimePattern.FormatToSQLDateEqualValueClause(oneDay);
            }
            return selectedProp + "=" + string.Format("CAST('{0}' AS DATETIME)", _InvalidDate + " ");
        }


        protected virtual string _ComposeDateInputCmd(FilterDO filter, FilterOperator opr)
        {          
            string selectedProp = filter.FromTarget + "." + filter.Name;
            // Null ItemValues throws here. A value with fewer than three date parts returns "", so
            // the filter is dropped.
            string[] vals = filter.ItemValues.Split(DateUtilities.DatePatternDelimiters);
            if (vals.Length > 2)
            {
                DateTime oneDay = DateUtilities.ConvertToDateTime(filter.ItemValues, "00:00");
                DateTime nextDay = oneDay;                
                return ProcessSingle(nextDay, selectedProp, opr);
            }
            return "";
        }

        protected virtual string _ProcessDateTimeRangeCmd(DateTime begin, DateTime end, string selectedFrom)
        {
            // The time of day in the arguments is ignored: the lower bound is midnight of the
            // begin day and the upper bound is 23:59:59 of the end day, both inclusive. Values
            // with fractional seconds after 23:59:59 on the end day fall outside the range.
            string beginStr = string.Format("DATETIME '{0:yyyy-MM-dd 00:00}'", begin);
            string endStr = string.Format("DATETIME '{0:yyyy-MM-dd 23:59:59}'", end);

            string result = "";
            result += selectedFrom + " >= " + beginStr + " and ";
            result += selectedFrom + " <= " + endStr + " ";
            result = "(" + result + ")";
            return result;
        }

        //begin and end at midnight for simplicity
        protected virtual string _ProcessOffsetDateRangeCmd(DateTime begin, DateTime end, string selectedProp)
        {
            // Any year-1 value, which is how an unentered date arrives, is reset to exactly
            // DateTime.MinValue, so a stray time part cannot slip past the equality checks below.
            if (begin.Year == 1) //for the date not entered in the search page
            {
                begin = DateTime.MinValue;
            }

            if (end.Year == 1)
            {
                end = DateTime.MinValue;
            }

            // Both bounds are midnight in the current site offset, so the "<=" upper bound is the
            // start of the end day, and later times on that day fall outside the range.
            string beginStr = FormatDateTimeOffset(begin);
            string endStr = FormatDateTimeOffset(end);

            string result = "";

            //if both empty exit with empty string, no case
            if (begin.Equals(DateTime.MinValue) && end.Equals(DataTimeMinValue))
            {
                return result;
            }

            //no begin
            if (begin.Equals(DateTime.MinValue) && !end.Equals(DataTimeMinValue))
            {
                result += selectedProp + " <= " + endStr;
            }
            else if (!begin.Equals(DateTime.MinValue) && end.Equals(DataTimeMinValue))
            {
                result += selectedProp + " >= " + beginStr;
            }
            else
            {
                result += selectedProp + " >= " + beginStr + " and ";
                result += selectedProp + " <= " + endStr + " ";
            }

            return "(" + result + ")";
        }
        
        //one date is input,create a search rage at end  - as in lot search
        public static string ProcessSingle(DateTime dt, string selectedProp, FilterOperator opr = FilterOperator.Equal)
        {
            string cmd = "";
            string beginStr = DBDateTimePattern.FormatToSQLDateTimeOffsetEqualValueClause(dt);
            // GreaterThan maps to ">=" (inclusive), LessThan to "<", LessThanOrEqual to "<=", and
            // any other operator keeps "=". No spaces are added around the operator, and the
            // literal comes from DBDateTimePattern.
            string mark = "=";
            switch (opr)
            {
                case FilterOperator.GreaterThan: mark = ">="; break;
                case FilterOperator.LessThan: mark = "<"; break;
                case FilterOperator.LessThanOrEqual: mark = "<="; break;
            }
            cmd = selectedProp + mark + beginStr + " ";
            return cmd;
        }

        /// <summary>
        /// Builds a literal "('yyyy-MM-dd 00:00 &lt;offset&gt;')" from the date and the current
        /// site offset. Only GreaterThan (mapped to "&gt;=") and LessThan (mapped to "&lt;") change
        /// the operator; every other value, LessThanOrEqual included, gives "=".
        /// </summary>
        public static string ProcessSingleDTTOffset(DateTime dt, string selectedProp, FilterOperator opr = FilterOperator.Equal)
        {
            string cmd = "";
            string site_offset_dtt = DateRangeFilterProcessorExt.GetCurrentTimeZoneOffset();
            string beginStr = "('" + string.Format("{0:yyyy-MM-dd 00:00}", dt) + " " + site_offset_dtt + "')";            
            string mark = "=";
            switch (opr)
            {
                case FilterOperator.GreaterThan:
                    mark = ">=";
                break;                
                case FilterOperator.LessThan:
                    mark = "<";
                break;
            }
            cmd = selectedProp + mark + beginStr + " ";
            return cmd;
        }

        public virtual string FormatDateTimeOffset(DateTime dt)
        {
            string site_offset_dtt = DateRangeFilterProcessorExt.GetCurrentTimeZoneOffset();
            // The date is cut to midnight and the site offset is added after a space, producing
            // "DATETIMEOFFSET'yyyy-MM-dd 00:00 <offset>'".
            string output = "DATETIMEOFFSET'" + string.Format("{0:yyyy-MM-dd 00:00}", dt) + " " + site_offset_dtt + "'";
            return output.ToString();
        }

        private string _CreateIsNullOrBlankFragment(string tableName, string colName)
        {
            // Matches both SQL NULL and the empty string, since an equality with '' alone would
            // miss NULL rows.
            return " (" + tableName + "." + colName + " is null or " + tableName + "." + colName + " ='') ";
        }

        protected virtual string _ComposeStringMatchCmd(FilterDO filter)
        {
            // Quotes in the values were already doubled by ReplaceSingleQuote in Parse before this
            // point.
            string result = "";
            if (string.IsNullOrEmpty(filter.ItemValues))
            {
                return result = this._CreateIsNullOrBlankFragment(filter.FromTarget, filter.Name);
            }

            // Each tilde part becomes an exact equality, ORed together. Example: "A~B" on t.C
            // gives "(t.C ='A'  or t.C ='B' )".
            string[] vals = filter.ItemValues.Split(new char[] { '~' });
            if (vals.Length == 1)
            {
                result = filter.FromTarget + "." + filter.Name + " ='" + filter.ItemValues + "' ";
                return "(" + result + ")";
            }
            else
            {
                int n = 0;
                foreach (string val in vals)
                {
                    if (++n > 1)
                    {
                        result += " or ";
                    }
                    result += filter.FromTarget + "." + filter.Name + " ='" + val + "' ";                    
                }
            }
            return "(" + result + ")";
        }        

        public string _ComposeStringInputCmd(FilterDO filter)
        {
            //fix for empty string  
            string result = "";
            // Empty input searches for null or blank instead of building a LIKE pattern that would
            // match every row.
            if (string.IsNullOrEmpty(filter.ItemValues))
            {                
                return _CreateIsNullOrBlankFragment(filter.FromTarget, filter.Name);
            }

            // A '/' or '_' in the name splits it into several columns, each searched with LIKE
            // '%value%' and ORed together, with parentheses nested on each pass as in
            // _ComposeBoolInputCmd.
            if (filter.Name.Contains("_") || filter.Name.Contains("/"))
            {               
                char[] sep = new char[] {'/', '_'};
                string[] varNames = filter.Name.Split(sep);                                   
                int k = 0;
                foreach (string name in varNames)
                {
                        if (++k > 1)
                        {
                            result = result + " or ";
                        }
                        if (filter.ItemValues != null)
                        {
                            //allow blank to be searched
                            if (filter.ItemValues.Equals(""))
                            {
                                result = result + filter.FromTarget + "." + name + " ='' ";
                            }
                            else
                            {
                                result = result + filter.FromTarget + "." + name + " like'%" + filter.ItemValues + "%' ";
                            }
                            result = "(" + result + ")";
                        }
                }
            }
            else
            {
                // For a single column, a non-empty rule from FilterRuleEvaluator is used verbatim
                // in place of the default contains match.
                FilterRuleEvaluator eval = new FilterRuleEvaluator();
                string rule = eval.EvalFilter(filter, filter.FromTarget, true);
                if (!string.IsNullOrEmpty(rule))
                {
                    result = result + " " + rule + " ";
                }
                //catch the null or empty case, otherwise prints '%xyz%'
                else if (string.IsNullOrEmpty(filter.ItemValues))
                {
                    result = result + "(" + filter.FromTarget + "." + filter.Name + " is null "  + " or " +filter.FromTarget+ "."+filter.Name + "='')";
                }
                else
                {
                    // Default contains match: value "ab" on t.N gives "(t.N like '%ab%' )".
                    result = result + filter.FromTarget + "." + filter.Name + " like '%" + filter.ItemValues + "%' ";
                }
            }


            return "(" + result + ")";
        }

        public string _ComposeStringStartWithCmd(FilterDO filter)
        {
            //fix for empty string  
            string result = "";
            // Empty input returns the null-or-blank fragment rather than a prefix pattern.
            if (string.IsNullOrEmpty(filter.ItemValues))
            {
                return _CreateIsNullOrBlankFragment(filter.FromTarget, filter.Name);
            }

            if (filter.Name.Contains("_") || filter.Name.Contains("/"))
            {
                char[] sep = new char[] { '/', '_' };
                string[] varNames = filter.Name.Split(sep);
                int k = 0;
                foreach (string name in varNames)
                {
                    if (++k > 1)
                    {
                        result = result + " or ";
                    }

                    if (filter.ItemValues.Equals(""))
                    {
                        result = result + filter.FromTarget + "." + name + " ='' ";
                    }
                    else
                    {
                        // Prefix match only: value "ab" on column N gives "N like 'ab%'", with no
                        // leading wildcard.
                        result = result + filter.FromTarget + "." + name + " like '" + filter.ItemValues + "%' ";
                    }
                    result = "(" + result + ")";
                }
            }
            else
            {
                // As in _ComposeStringInputCmd, a non-empty evaluator rule takes precedence over
                // the prefix LIKE.
                FilterRuleEvaluator eval = new FilterRuleEvaluator();
                string rule = eval.EvalFilter(filter, filter.FromTarget, true);
                if (!string.IsNullOrEmpty(rule))
                {
                    result = result + " " + rule + " ";
                }
                //catch the null or empty case, otherwise prints '%xyz%'
                else if (string.IsNullOrEmpty(filter.ItemValues))
                {
                    result = result + "(" + filter.FromTarget + "." + filter.Name + " is null " + " or " + filter.FromTarget + "." + filter.Name + "='')";
                }
                else
                {
                    result = result + filter.FromTarget + "." + filter.Name + " like '" + filter.ItemValues + "%' ";
                }
            }


            return "(" + result + ")";
        }

       
        /// <summary>
        /// Used both as the substitute for an empty DATE_ONLY value and as the fallback literal
        /// when the value has too few date parts.
        /// </summary>
        private string _InvalidDate = "1800-1-1";//before 1/1/1900,sql min value

        /// <summary>
        /// Every value must parse as an Int32: "", "1.5" and "3000000000" each fail. The first
        /// failure throws a plain Exception with the message "ErrFilterParse", and no partial
        /// clause is returned.
        /// </summary>
        protected void ValidateNumericFilterValues(string[] values)
        {
            int dummy = -1;
            foreach (string val in values)
            {
                bool isNumeric = Int32.TryParse(val, out dummy);
                if (!isNumeric)
                {
                    throw new Exception("ErrFilterParse");
                }
            }
        }
    }
}
