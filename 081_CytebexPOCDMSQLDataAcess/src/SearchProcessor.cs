/*
 * Builds Entity SQL queries over a DMEntities context from a DataRequest and returns typed
 * entities. Search first calls SearchCount to set the request's query count and allowed limit. It
 * then checks the order-by column and adds paging. _ParseDimCondition turns the request filters
 * into a where condition, and _PreProcessRequest first rewrites some filter values for certain
 * record types. Results from the request (count, over-limit flag, rows returned) are written back
 * onto the request object.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.SQLDataEntity;
using System.Collections.Generic;
using System.Data.Objects;
using Cytebex.POC.Common.SQLDataAccess;
using System.Linq;
using System.Text.RegularExpressions;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class SearchProcessor : ISearchProcessor
    {
        /// <summary>
        /// The alias appears in the from clause, the order-by clause and the filter text given to
        /// FilterParser, so all three must use this same name.
        /// </summary>
        private static string SelectedAlias = "Record";
        /// <summary>
        /// Accepts a comma-separated list of dotted identifiers, each with an optional asc or desc.
        /// For example, "Name desc, Site.Code" matches, while "Name; x" and "Name)" do not.
        /// </summary>
        private static readonly Regex OrderByColumnPattern = new Regex(
            @"^\s*[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)*(\s+(asc|desc))?(\s*,\s*[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)*(\s+(asc|desc))?)*\s*$",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        private static bool IsOrderByColumn(string orderByCol)
        {
            return !string.IsNullOrEmpty(orderByCol) && OrderByColumnPattern.IsMatch(orderByCol);
        }

        #region ISearchProcessor Members


        /// <summary>
        /// Each call returns a new context.
        /// </summary>
        private DMEntities GetContext()
        {
            return new DMEntities();
        }

        /// <summary>
        /// Returns the row count of the given table for the filters of the request.
        /// </summary>
        public int SearchCount<T>(DataRequest<T> request,string dbTableName) where T:BaseDO, new()
        {
            // The count itself comes from SearchCountProcessorWithADO, which is given a new
            // context along with the request and the table name.
            int shecount = 0;
            string typeName = typeof(T).Name;
            DMEntities context = new DMEntities();
            shecount = SearchCountProcessorWithADO.GetRowCount<T>(request, dbTableName, context);
            return shecount;
       }

        // Search variant that supports the user specified orderby column
        public List<T> Search<T>(DataRequest<T> request, string fromClause,string defaultOrderByCol,string dbTableName) where T : BaseDO, new()
        {
            // Counting happens before the fetch so the request already carries QueryCount and the
            // limit when the row loop checks it.
            int shecount = SearchCount<T>(request,dbTableName);
            request.QueryCount = shecount;
            string configstr=AppCacheMgr.GetInstance().GetSysConfigItemValue("RecordDisplayCountLimit").ToString();
            // A request limit of -1 means no limit, so the full count becomes the limit. Otherwise
            // the RecordDisplayCountLimit setting is used, and int.Parse throws if that setting is
            // not an integer. For example, 1200 rows with a setting of 500 sets OverLimit and
            // stops the loop after 500 entities.
            request.AllowedCountLimit = request.AllowedCountLimit == -1 ? shecount : int.Parse(configstr);
            if (request.QueryCount > request.AllowedCountLimit)
            {
                request.OverLimit = true;
            }

            int rowCountReturned = 0;
            string whereClause = "";
            string orderByCol = request.OrderByColumn;
            // A user column that fails the pattern is replaced by the default, so only identifier
            // lists are ever put into the query text.
            if (string.IsNullOrEmpty(orderByCol) || !IsOrderByColumn(orderByCol))
            {
                orderByCol = defaultOrderByCol;
            }

           int currRow = request.RequestedStartRowNum;
            int pageSizeRows = request.PageSize;

            string selectLimitClause = "";
            // A page size of 0 means no paging. Otherwise, for example, start row 40 and page size
            // 20 give " skip 40 limit 20". Entity SQL allows skip only after an order by, and one
            // is always present here.
            if (pageSizeRows!=0)
            {
                selectLimitClause = " skip " + currRow + " limit " + pageSizeRows ;
            }
            
            string orderByClause = " order by " + SelectedAlias + "." + orderByCol + " ";
            
            DMEntities context = GetContext();
            string fromWholeClause = " from " + fromClause + " as " + SelectedAlias;
            string filterStr = _ParseDimCondition(request,SelectedAlias);
            
            // When the filter is empty, no where keyword is added.
            if(string.IsNullOrEmpty(filterStr.Trim()))
            {
                fromWholeClause = fromWholeClause ?? "";
            }
            else
            {
                fromWholeClause = fromWholeClause + " where " + filterStr;    
            }
            
            // The finished text has the form "select value Record from X as Record where … order
            // by Record.Col skip … limit …".
            whereClause = "select value " + SelectedAlias + " " 
                + fromWholeClause + " " 
                + orderByClause + selectLimitClause;
            
            SearchProcessor searchprocessor = new SearchProcessor();
            
            List<T> returnList = new List<T>();
            try
            {
                
               {
                   // The query runs only when it is enumerated in the loop below.
                   var ddosobjectQuery = context.CreateQuery<T>(whereClause);

                   // Values read from the store replace the values of entities the context already
                   // tracks.
                   ddosobjectQuery.MergeOption = MergeOption.OverwriteChanges;
                    foreach (T entity in ddosobjectQuery)
                    {
                        returnList.Add(entity);
 
                        rowCountReturned++;
                        // The counter is checked after each add, so at most AllowedCountLimit
                        // entities are returned. A limit of 0 never matches because the counter is
                        // already 1 at the first check.
                        if(rowCountReturned == request.AllowedCountLimit)
                        {
                            break;
                        }
                   }
               }
                
            }
            catch (System.Exception e)
            {
                // On failure an open connection is closed before the exception is thrown again.
                if (context.Connection.State == System.Data.ConnectionState.Open)
                {
                    context.Connection.Close();
                    context = null;
                }

                throw e;
            }
            // This records how many rows were actually returned, which can be fewer than
            // QueryCount when the limit stops the loop.
            request.TotalRowCountReturned = rowCountReturned;
            return returnList;

        }


        /// <summary>
        /// Should be private, but leave it for now until we resolve some of the above return type problems
        /// </summary>
        /// <returns>Filter string with dim condition string in it</returns>
        protected virtual string _ParseDimCondition<T>(DataRequest<T> request, string selectedAlias) where T:BaseDO, new()
        {
            List<List<BaseDO>> fl = request.FilterList; // Make sure to call this to catch any logic errors in the filter constuction, even if it isn't used in this function
            string dimCondStringWithinBrackets = "";

            // Apply All preconfigured additional filter args
            FilterParser sp = new FilterParser();

             // The filters are preprocessed for the record type before FilterParser turns them
             // into condition text that uses the given alias.
             dimCondStringWithinBrackets = sp.Parse(_PreProcessRequest(request),selectedAlias);

            return dimCondStringWithinBrackets;
        }
       /// <summary>
        /// For clients wishing to manipulate the filters of a particular request before the request is parsed.
        /// </summary>
        protected DataRequest<T> _PreProcessRequest<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            // Only the filters are carried into this new request, and it is used only for parsing.
            // Paging and order settings stay on the caller's request.
            DataRequest<T> newRequest = new DataRequest<T>();
            string typeName = typeof(T).Name;
            switch (typeName)
            {
                case "QCTestRecordDDO":
                    {
                        foreach (List<BaseDO> doList in request.FilterList)
                        {
                            // Each filter group contributes only its first element. The cast
                            // throws if that element is not a FilterDO, and an empty group adds a
                            // list holding null.
                            FilterDO filterDO = (FilterDO) doList.FirstOrDefault();
                            if (filterDO != null && filterDO.Name.Equals("AlertStatus"))
                            {
                                // Any value other than "1" becomes "false". The FilterDO is
                                // changed in place, so the caller's request also sees the
                                // rewritten value.
                                if (filterDO.ItemValues.Equals("1"))
                                {
                                    filterDO.ItemValues = "true";
                                }
                                else
                                {
                                    filterDO.ItemValues = "false";
                                }

                                newRequest.AddFilterValues(new List<BaseDO>{filterDO});

                            }
                            else
                            {
                                newRequest.AddFilterValues(new List<BaseDO>() {filterDO});
                            }
                        }
                        break;
                    }
                case "OperatorCertificationDDO":
                    {
                        foreach (List<BaseDO> doList in request.FilterList)
                        {
                            FilterDO filterDO = (FilterDO) doList.FirstOrDefault();
                            if (filterDO != null && filterDO.Name.Equals("Status"))
                            {
                                // Codes 1, 2 and 3 become their label constants, and any other
                                // value is kept unchanged. As above, the change is made on the
                                // shared FilterDO.
                                switch (filterDO.ItemValues)
                                {
                                    case "1":
                                    {
                                        filterDO.ItemValues = FilterConstants.OPR_Status_Never_Label;
                                        break;
                                    }
                                    case "2":
                                    {
                                        filterDO.ItemValues=FilterConstants.OPR_Status_Certified_Label;
                                        break;
                                    }
                                    case "3":
                                    {
                                        filterDO.ItemValues=FilterConstants.OPR_Status_Expired_Label;
                                        break;
                                    }  
                                }
                                newRequest.AddFilterValues(new List<BaseDO>{filterDO});
                            }
                            else
                            {
                                newRequest.AddFilterValues(new List<BaseDO>{filterDO});
                            }
                        }
                        break;
                    }

                default:
                    {
                        // Other types get the same request object back, not a copy.
                        newRequest = request;
                        break;
                    }
            }
            return newRequest;
        }


        #endregion

    }
}
