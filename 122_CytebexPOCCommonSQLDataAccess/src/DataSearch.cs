/*
 * Builds Entity SQL query strings from a DataRequest and runs them against an Entity Framework
 * ObjectContext. Search first calls the ReprocessRequest hook, then ComposeEntitySQLCmd.
 * ComposeEntitySQLCmd joins with "and" the dimensional condition from ParseDimCondition and the
 * CreateTime range from DateRangeFilterProcessor. It resolves the entity set through
 * EntitySetProcessor and runs the command with CreateQuery. SearchEx builds the same shape of
 * command with extra per-property equality tests. Each instance lazily owns its context, and
 * string literals placed in commands are quote-escaped.
 */
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.SQLDataEntity;
using System.Reflection;
using System.Data.Metadata.Edm;

namespace Cytebex.POC.Common.SQLDataAccess
{
    /// <summary>
    /// DataSearch class serves the quering data from the database.
    /// 
    /// It implements the IDataSearch interface. The interface defines
    /// two typles of search: Search and TextSearch.
    /// 
    /// Search method accepts the data request that defines the condition
    /// to search the data set.
    /// </summary>
    public abstract class DataSearch : IDataSearch
    {
        #region Field
        protected static ObjectContext _Context = null;
        /// <summary>
        /// Each instance has its own context: the one DAContext sets, or else one of its own made
        /// on first use. Setting DAContext replaces it for that instance only.
        /// </summary>
        private ObjectContext _EntityContext = null;

        /// <summary>
        /// Maps a DO type's short name to the property path compared with the object's ID, for
        /// example a UserDO with ID 5 becomes Record.Operator.ID=5. Types not listed here fall back
        /// to their name minus its last two characters plus "PKID" (see ParseDimCondition).
        /// </summary>
        protected static string[,] _ObjectTypeFilterMaps = new string[,]
        {
            {"UserDO", "Operator.ID"},
            {"DeviceDO", "Device.ID"},
            {"PatientDO", "Patient.ID"}            
        };
        #endregion

        /// <summary>
        /// Property names that the extended search never turns into equality conditions, even when
        /// their value is a string.
        /// </summary>
        public readonly string[] FIELD_TO_EXCLUDE = new string[] { "ID", "CreateTime", "SequenceNum", "MajorVersion", "MinorVersion", "Deleting", "State", "DOTypeName", "PropertyBag" };

        #region Override IDataAccessBase interface
        public object DAContext
        {
            get
            {
                return _EntityContext ?? (_EntityContext = new EntityContext());
            }
            // A non-null value that is not an ObjectContext makes the cast below throw
            // InvalidCastException. Null is accepted and makes the next read create a fresh
            // EntityContext.
            set
            {
                _EntityContext = (ObjectContext)value;
            }
        }

        /// <summary>
        /// Reading this goes through DAContext, so it creates the instance's EntityContext on first
        /// use if none was set.
        /// </summary>
        public ObjectContext Context
        {
            get
            {
                return (ObjectContext)DAContext;
            }           
        }
        #endregion

        #region IDataSearch interface methods
        
        public int SearchCount<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// The base returns null rather than an empty list, so callers must check for null unless a
        /// derived class overrides it. ComposeEntitySQLCmd4TextSearch is available to build such an
        /// override's command.
        /// </summary>
        public virtual List<T> TextSearch<T>(System.Collections.Generic.IDictionary<string, string> parameters) where T : BaseDO, new()
        {
            return null;
        }


        /// <summary>
        /// This is the search method which we want to call
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <returns></returns>
        public virtual List<T> Search<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            // Derived classes can adjust the request here before any filter text is produced. The
            // base hook does nothing.
            ReprocessRequest(request);
            List<T> retList = new List<T>();
            string entitySQLCmd = ComposeEntitySQLCmd(request);
            // CreateQuery only defines the query; it is sent to the database when the foreach
            // below enumerates it.
            var query = Context.CreateQuery<T>(entitySQLCmd);
            // OverwriteChanges makes the database values replace any tracked entities in the
            // context, so a repeated search returns current data rather than cached state.
            query.MergeOption = MergeOption.OverwriteChanges;
            foreach (T res in query)
            {
                retList.Add(res);
            }
            return retList;
        }


        /// <summary>
        /// Called only by Search, not by SearchEx, and only before the command is composed, so
        /// changes to FilterList or the dates here affect the generated filters.
        /// </summary>
        virtual protected void ReprocessRequest<T>(DataRequest<T> request) where T : BaseDO, new()
        {

        }


        /// <summary>
        /// ComposeEntitySQLCmd uses this one value both in the from clause and in every filter, so
        /// an override stays consistent. SearchEx ignores it and uses "record".
        /// </summary>
        virtual protected string SelectedAlias
        {
            get
            {
                return "Record";
            }
        }

        
        /// <summary>
        /// This method composes the EntitySQL statement from the DataRequest object
        /// which contains the query parameters including Dimensional data(such as Machine, Cassette..etc),
        /// Date Range etc
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <returns></returns>
        virtual protected string ComposeEntitySQLCmd<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            // There are at most two expressions: the dimensional filter and the date range.
            List<string> filterExpressions = new List<string>(2);

            string dimFilter = ParseDimCondition(request, SelectedAlias);
            // An empty result means every filter sublist was null or empty, so no dimensional
            // condition is added.
            if (!dimFilter.Equals(""))
            {
                filterExpressions.Add(dimFilter);
            }

            // ***for testing***
            Console.WriteLine(dimFilter);

            // Returns empty when both dates are DateTime.MinValue, leaving the query unbounded in
            // time.
            string dateRangeFilter = DateRangeFilterProcessor.Process(request.StartDate, request.EndDate, SelectedAlias);

            if (!dateRangeFilter.Equals(""))
            {
                filterExpressions.Add(dateRangeFilter);
            }

            // The path is the context class's short name and the set name found from T, which
            // gives ContextName.SetName for the from clause.
            string entitySetPathName = EntitySetProcessor.GetEntityContextShortName(Context) + "." + EntitySetProcessor.GetEntitySetNameByType(typeof(T), Context);

            string EntitySQLCmd = "select value " + SelectedAlias + " from " + entitySetPathName + " as " + SelectedAlias;

            string entitySQLWhereClause = "";
            // Joins expressions with " and ", each padded with spaces. With two filters, A and B,
            // the clause becomes " A  and  B ", which Entity SQL accepts.
            for (int i = 0; i < filterExpressions.Count; i++)
            {
                if (i > 0)
                {
                    entitySQLWhereClause += " and ";
                }
                entitySQLWhereClause = entitySQLWhereClause + " " + filterExpressions[i] + " ";
            }

            // The where keyword is added only when at least one filter exists, so an empty request
            // selects the whole entity set.
            EntitySQLCmd = entitySQLWhereClause.Equals("") ? EntitySQLCmd : (EntitySQLCmd + " where " + entitySQLWhereClause);

            return EntitySQLCmd;
        }

        
        /// <summary>
        /// This method composes the condition statement from the BaseDo objects
        /// in the attribute request.FilterList
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <returns></returns>
        virtual protected string ParseDimCondition<T>(DataRequest<T> request, string selectedAlias, bool isSearchEx = false) where T : BaseDO, new()
        {
            // Each inner list is one dimension: its objects are ORed together, and the dimensions
            // are ANDed with each other.
            List<List<BaseDO>> FilterList = request.FilterList;

            string condition = "";

            int filterNum = 0;

            foreach (List<BaseDO> subFilterList in FilterList)
            {
                // Skipped lists do not increase filterNum, so no stray " and " is produced for
                // them.
                if (subFilterList == null || subFilterList.Count == 0)
                    continue;

                if (filterNum++ > 0)
                    condition += " and ";

                // process one filter in the filter list
                string objectTypeName = subFilterList.First().GetType().Name;
                // A runtime type name longer than 50 characters that contains an underscore is cut
                // at its first underscore, so "UserDO_" followed by a long suffix maps back to
                // "UserDO".
                if (objectTypeName.Length > 50 && objectTypeName.IndexOf("_") != -1)
                    objectTypeName = objectTypeName.Substring(0, objectTypeName.IndexOf("_"));

                string subFilter = "";
                int objectNum = 0;

                int typeNameLen = objectTypeName.Count();
                
                // An unlisted name falls back to the name minus its last two characters plus
                // "PKID", so "CassetteDO" gives "CassettePKID". The name must have at least two
                // characters for Substring to succeed.
                string filter = GetObjectFilterByType(objectTypeName);
                if (String.IsNullOrEmpty(filter))
                    filter = objectTypeName.Substring(0, typeNameLen - 2) + "PKID";

                // Each object opens its own parenthesised term, and terms are separated by " or ".
                // The dimension's column is taken from the first object's type and reused for the
                // others.
                foreach (BaseDO deviceObject in subFilterList)
                {
                    if (objectNum++ > 0)
                        subFilter += " or ";

                    // A positive ID takes precedence: Name is used only when ID is zero or
                    // negative.
                    if (deviceObject.ID > 0) {
                        long id = deviceObject.ID;
                        subFilter += "(" + selectedAlias + "." + filter + "=" + id;
                    } 
                    else if (!String.IsNullOrEmpty(deviceObject.Name))
                    {
                        // The name is compared on the alias's own Name property, with single
                        // quotes doubled so the literal stays one string.
                        subFilter += "(" + selectedAlias + ".Name='" + EscapeLiteral(deviceObject.Name) + "'";
                    }

                    if (isSearchEx)
                    {
                        // The extended search adds an equality test for every non-null string
                        // property, except excluded fields and navigation properties, reached
                        // through the navigation property on T that points to this object's type.
                        PropertyInfo[] propertyInfos = deviceObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                        // Public instance properties are read from the runtime type, so properties
                        // added by a subtype are included too.
                        foreach (PropertyInfo propertyInfo in propertyInfos)
                        {
                            object propValue = propertyInfo.GetValue(deviceObject, null);
                            if (propValue is string)
                            {
                                string fieldName = propertyInfo.Name;
                                // Navigation properties are looked up on the entity type mapped to
                                // the DO's type, so a string-valued navigation would not be
                                // treated as a column.
                                if (!FIELD_TO_EXCLUDE.Contains(fieldName) && !EntitySetProcessor.IsNavigationProperty(fieldName, EntitySetProcessor.GetEntityTypeByDOType(deviceObject.GetType(), Context)))
                                {
                                    // The path goes through T's navigation property whose EDM type
                                    // name equals the DO's short type name. Without one, First
                                    // throws InvalidOperationException. Example: " and
                                    // record.Device.Serial = 'x'".
                                    string filterCondition = " and " + selectedAlias + "." + EntitySetProcessor.GetForeignKeyNavigationPropertyNameByDOType(deviceObject.GetType(), EntitySetProcessor.GetEntityTypeByDOType(typeof(T), Context)) + "." + fieldName + " = '" + EscapeLiteral(propValue.ToString()) + "'";
                                    // The check runs on the whole condition text, so a condition
                                    // is dropped if "WinMode" appears in the navigation name, the
                                    // field name or the value.
                                    if (!filterCondition.Contains("WinMode")) {
                                        subFilter += filterCondition;
                                    }
                                }
                            }
                        }
                    }

                    subFilter += ")";

                }

                // With UserDO IDs 5 and 7 in one list and alias Record, condition becomes
                // "((Record.Operator.ID=5) or (Record.Operator.ID=7))".
                condition = condition + "(" + subFilter + ")";
            }

            return condition;
        }


        /// <summary>
        /// Linear, case-sensitive scan of the first column. It returns the empty string when the
        /// name is not listed.
        /// </summary>
        protected static string GetObjectFilterByType(string objectTypeShortName) {
            string result = string.Empty;
            int mapEntryNum = _ObjectTypeFilterMaps.GetLength(0);
            for (int i = 0; i < mapEntryNum; i++) {
                if (objectTypeShortName.Equals(_ObjectTypeFilterMaps[i, 0])) {
                    result = _ObjectTypeFilterMaps[i, 1];
                    break;
                }
            }
            return result;
        }


        /// <summary>
        /// Works like Search but passes isSearchEx so each object also adds string-property
        /// equality tests. It does not call ReprocessRequest and does not set a MergeOption, so the
        /// query runs with the context's default merge behaviour.
        /// </summary>
        public virtual List<T> SearchEx<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            List<T> retList = new List<T>();
            List<string> filterExpressions = new List<string>(2);

            // This fixed lowercase alias replaces SelectedAlias throughout this method, in both
            // the filters and the from clause.
            string selectedAlias = "record";
            string dimFilter = ParseDimCondition(request, selectedAlias, true);
            if (!dimFilter.Equals(""))
            {
                filterExpressions.Add(dimFilter);
            }

            // ***for testing***
            Console.WriteLine(dimFilter);

            string dateRangeFilter = DateRangeFilterProcessor.Process(request.StartDate, request.EndDate, selectedAlias);

            if (!dateRangeFilter.Equals(""))
            {
                filterExpressions.Add(dateRangeFilter);
            }

            string entitySetPathName = EntitySetProcessor.GetEntityContextShortName(Context) + "." + EntitySetProcessor.GetEntitySetNameByType(typeof(T), Context);

            string EntitySQLCmd = "select value " + selectedAlias + " from " + entitySetPathName + " as " + selectedAlias;

            string entitySQLWhereClause = "";
            for (int i = 0; i < filterExpressions.Count; i++)
            {
                if (i > 0)
                {
                    entitySQLWhereClause += " and ";
                }
                entitySQLWhereClause = entitySQLWhereClause + " " + filterExpressions[i] + " ";
            }

            EntitySQLCmd = entitySQLWhereClause.Equals("") ? EntitySQLCmd : (EntitySQLCmd + " where " + entitySQLWhereClause);

            SharedDAO dao = new SharedDAO();

            ObjectContext oc = Context;

            // The query runs when the foreach below enumerates it, and the results are returned in
            // the order the query yields them.
            var query = oc.CreateQuery<T>(EntitySQLCmd);

            foreach (T res in query)
            {
                retList.Add(res);
            }

            return retList;
        }


        /// <summary>
        /// Builds a "like '%value%'" test for each key, ANDed together. For {"Name": "a'b"} and set
        /// Users it gives "select value c from EntityContext.Users as c where  c.Name like '%a''b%'
        /// ". The context name is fixed here rather than read from Context.
        /// </summary>
        protected string ComposeEntitySQLCmd4TextSearch(System.Collections.Generic.IDictionary<string, string> parameters, string entitySetName)
        {
            List<string> keys = parameters.Keys.ToList<string>();

            // With no keys there is no command at all, and callers receive null instead of an
            // unfiltered select.
            if (keys.Count == 0) return null;

            string strEntitySQLStatement = "select value c from EntityContext." + entitySetName + " as c where ";

            string entitySQLWhereClause = "";
            int i = 0;

            foreach (string key in keys)
            {
                // A key is placed into the command unquoted, so it must be a dotted identifier
                // path; anything else throws ArgumentException before any text is built.
                if (!IsPropertyPath(key))
                    throw new ArgumentException("Invalid property name: " + key, "parameters");
                if (i > 0)
                    entitySQLWhereClause += " and ";
                entitySQLWhereClause = entitySQLWhereClause + " c." + key + " like '%" + EscapeLiteral(parameters[key]) + "%' ";
                i++;
            }

            if (!String.IsNullOrEmpty(entitySQLWhereClause))
            {
                strEntitySQLStatement = strEntitySQLStatement + entitySQLWhereClause;
            }

            return strEntitySQLStatement;
        }

        #endregion

        /// <summary>
        /// Doubles each single quote so the value cannot close the Entity SQL string literal early.
        /// A null value returns null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts dotted paths whose parts each start with a letter or underscore and contain only
        /// letters, digits and underscores. "Patient.Name" passes, while "a..b", "1x" and "Name x"
        /// fail.
        /// </summary>
        private static bool IsPropertyPath(string key)
        {
            if (String.IsNullOrEmpty(key))
                return false;
            foreach (string part in key.Split('.'))
            {
                if (part.Length == 0 || !(Char.IsLetter(part[0]) || part[0] == '_') || !part.All(ch => Char.IsLetterOrDigit(ch) || ch == '_'))
                    return false;
            }
            return true;
        }
    }
}
