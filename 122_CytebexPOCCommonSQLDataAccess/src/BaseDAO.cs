/*
 * Wraps an Entity Framework ObjectContext, held in DAContext, to load, find and save BaseDO
 * entities and to read model metadata. Instance members reach the context through the Context
 * getter, which turns on lazy loading and proxy creation and opens the connection on every read,
 * so DAContext (or Context) must be set first. Entity set names are found in one of two ways: by
 * matching the context's generic public properties against the unproxied type name, or by trimming
 * the last two characters of the type name and pluralising. Writes follow each object's DOState.
 * SaveChange marks an add, update or delete in the context and commits through the protected
 * SaveChanges(ObjectContext) unless asked only to mark. Errors go to DMExceptionMgr or to a lazily
 * created file logger.
 */
using System;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Objects;
using System.Reflection;
using System.Data.Metadata.Edm;

using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.SQLDataEntity;
using Cytebex.POC.Common.Utilities.Logger;

namespace Cytebex.POC.Common.SQLDataAccess
{
    public class BaseDAO : IDataAccess
    {
        private string _Name;

        static protected volatile ObjectContext _context = null;
        private static object entityContextLocker = new object();

        /// <summary>
        /// Backing field for the Logger property; it is created on the first read of Logger unless
        /// a logger was assigned before that.
        /// </summary>
        private static ILogger _logger;

        #region IDataAccess Methods

        /// <summary>
        /// Untyped holder for the context; Context reads and writes this same value, so setting
        /// either one sets both.
        /// </summary>
        public object DAContext { get; set; }
        public ObjectContext Context
        {

            get
            {
                ObjectContext value = null;
                if (DAContext != null)
                {
                    // The cast requires DAContext to hold an ObjectContext; any other object makes
                    // the getter throw InvalidCastException.
                    value = (ObjectContext)DAContext;
                    // These options are reset on every read, so changes made to them elsewhere do
                    // not survive the next access through Context.
                    value.ContextOptions.LazyLoadingEnabled = true;
                    value.ContextOptions.ProxyCreationEnabled = true;
                    // Only a connection that is not already Open is opened, so repeated reads
                    // reuse an open connection.
                    if (value.Connection.State != ConnectionState.Open)
                    {
                        try
                        {
                            value.Connection.Open();
                        }
                        catch (System.Exception ex)
                        {
                            // An open failure is wrapped with the exception text and the key
                            // ErrCannotOpenDB and handed to DMExceptionMgr.DispatchError; if that
                            // call returns, the context is returned with its connection unopened.
                            ExtraExceptionErrorInfo extraInfo = new ExtraExceptionErrorInfo()
                            {
                                WhereThrown = typeof(BaseDAO).FullName,
                                DiagnosticInfo = ex.ToString(),
                            };
                            CustomException exp = new CustomException("ErrCannotOpenDB", extraInfo);
                            DMExceptionMgr.DispatchError(exp, null);
                        }
                    }
                }

                // Null when DAContext is null.
                return value;
            }
            set
            {
                this.DAContext = value;
            }
        }

        #endregion IDataAccess Methods

        /// <summary>
        /// Gets the entity context.
        /// </summary>
        /// <returns>ObjectContext.</returns>
        public ObjectContext GetEntityContext()
        {
            // Same as reading Context, including the option reset and the connection opening.
            return this.Context;
        }

        /// <summary>
        /// Load all data instance of specified domain object type.
        /// </summary>
        /// <param name="loadType">Specified domain object type.</param>
        /// <returns>Loaded data.</returns>
        public virtual List<T> Load<T>(T loadType) where T : BaseDO
        {
            // The set name is the name of the context property whose generic argument is T; for
            // example, a property of type ObjectSet<Ns.Order> named Orders gives Orders.
            string loadCmd = GetEntitySetNameByType(typeof(T));

            List<T> obList = new List<T>();
            ObjectContext cont = GetEntityContext();
            // Requires the context to be an EntityContext; any other ObjectContext type fails this
            // cast.
            EntityContext context = (EntityContext)cont;
            
            // ObjectContext.CreateQuery accepts a bare entity set name as query text and resolves
            // it against the context's default container.
            IQueryable<T> es = context.CreateQuery<T>(loadCmd);
            List<T> es0 = new List<T>();

            // Count() sends a count query to the store and the foreach below sends the select, so
            // a non-empty set is read twice; an empty set returns a fresh empty list.
            if (es == null || es.Count() == 0)
                return obList;

            foreach (T item in es)
            {
                es0.Add(item);
            }

            return es0;
        }

        /// <summary>
        /// Load all data instance of specified domain object type with a query.
        /// </summary>
        /// <param name="loadType">Specified domain object type.</param>
        /// <returns>Loaded data query.</returns>
        public virtual IQueryable<T> LoadQuery<T>(MergeOption mergeOption = MergeOption.OverwriteChanges) where T : BaseDO
        {
            // Returns an unexecuted ObjectQuery; nothing reaches the database until the caller
            // enumerates it.
            string loadCmd = GetEntitySetNameByType(typeof(T));

            // CommandTimeout is set on the shared context, so this 3600-second limit stays for
            // every later command on it until something changes it, such as the 600 set in
            // SaveChanges.
            this.Context.CommandTimeout = 3600; 
            ObjectQuery<T> es = this.Context.CreateQuery<T>(loadCmd);
            // MergeOption decides how already tracked rows are treated when the query runs; the
            // default OverwriteChanges replaces tracked values with store values.
            es.MergeOption = mergeOption;
            
            return es;
        }


        /// <summary>
        /// Load all data instance of specified domain object type with a query.
        /// </summary>
        /// <param name="loadType">Specified domain object type.</param>
        /// <returns>Loaded data query.</returns>
        public virtual IQueryable<T> LoadQuery<T>(MergeOption mergeOption, int commandTimeOut) where T : BaseDO
        {
            string loadCmd = GetEntitySetNameByType(typeof(T));

            // Same as the overload above but with a caller-chosen timeout, which also stays on the
            // shared context.
            this.Context.CommandTimeout = commandTimeOut;
            ObjectQuery<T> es = this.Context.CreateQuery<T>(loadCmd);
            es.MergeOption = mergeOption;

            return es;
        }

        /// <summary>
        /// Load all data instance of specified domain object type with a query.
        /// </summary>
        /// <param name="loadType">Specified domain object type.</param>
        /// <returns>Loaded data query.</returns>
        internal virtual IQueryable<T> LoadQuery<T>(ObjectContext cont, MergeOption mergeOption = MergeOption.OverwriteChanges) where T : BaseDO
        {
            // Resolves the set name against the given context through EntitySetProcessor and
            // leaves that context's CommandTimeout unchanged.
            string loadCmd = EntitySetProcessor.GetEntitySetNameByType(typeof(T), cont);

            ObjectQuery<T> es = cont.CreateQuery<T>(loadCmd);
            es.MergeOption = mergeOption;

            return es;
        }

        /// <summary>
        /// Find specified data by identity in the database
        /// </summary>
        /// <param name="findingType">Specified domain object type.</param>
        /// <returns>Found data.</returns>
        public virtual T Find<T>(T baseDO) where T : BaseDO
        {
            // Uses the object's own ID as the lookup key.
            return this.Find<T>(baseDO, baseDO.ID);
        }

        /// <summary>
        /// Builds Entity SQL by hand from the runtime type name minus its last two characters plus
        /// s, so a type named OrderDO with id 42 queries EntityContext.Orders where c.ID=42.
        /// </summary>
        public virtual T Find<T>(T findingType, long id) where T : BaseDO
        {
            ObjectContext cont = GetEntityContext();
            string typeName = findingType.GetType().Name;
            string setName = typeName.Substring(0, typeName.Count() - 2) + "s";

            string sqlLoadCmd = "select value c from " + DAOConstants.ENTITY_CONTEXT_INSTANCE_NAME + "." + setName + " as c ";
            // The long id is inlined as a literal rather than passed as a parameter.
            sqlLoadCmd = sqlLoadCmd + " where c.ID=" + id;
            ObjectQuery<T> es = cont.CreateQuery<T>(sqlLoadCmd);
            // OverwriteChanges makes the returned entity carry current store values even if it was
            // tracked with local edits; null is returned when no row matches.
            es.MergeOption = MergeOption.OverwriteChanges;
            if (es == null)
                return default(T);
            return es.FirstOrDefault();
        }

        public T Find<T>(T findingType, string name) where T : BaseDO
        {
            ObjectContext cont = GetEntityContext();
            string typeName = findingType.GetType().Name;
            string setName = typeName.Substring(0, typeName.Count() - 2) + "s";

            string sqlLoadCmd = "select value c from " + DAOConstants.ENTITY_CONTEXT_INSTANCE_NAME + "." + setName + " as c ";

            sqlLoadCmd = sqlLoadCmd + " where c.Name=@name";
            ObjectQuery<T> es = cont.CreateQuery<T>(sqlLoadCmd, new ObjectParameter("name", name ?? string.Empty));
            if (es != null)
                return es.FirstOrDefault();
            return default(T);
        }


        /// <summary>
        /// Save changed data which is passed as parameter into the persistence mechanism.
        /// </summary>
        /// <param name="obList">Data contains changes.</param>
        public virtual void SaveChanges(List<BaseDO> obList)
        {
            // Each item is only marked in the context, then a single SaveChanges call commits them
            // all together.
            ObjectContext cont = GetEntityContext();

            foreach (BaseDO obItem in obList)
            {
                SaveChange(obItem, cont, true);
            }

            SaveChanges(cont);
        }

        /// <summary>
        /// Save changed data which is passed as parameter into the persistence mechanism.
        /// </summary>
        /// <param name="obList">Data contains changes.</param>
        public virtual void SaveChanges(BaseDO baseDO)
        {
            // isMarkOnly defaults to false, so this single object is committed at once.
            ObjectContext cont = GetEntityContext();

            SaveChange(baseDO, cont);
        }

        /// <summary>
        /// Name of DataAccess instance.
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// Get load sql for relative domain object type.
        /// </summary>
        /// <param name="loadType">Specified domain object type.</param>
        /// <returns>Load sql string.</returns>
        protected string GetLoadCmd(BaseDO loadType)
        {
            // Pluralising rule: drop the last two characters, then add es after a trailing s, or s
            // otherwise; ClassDO gives Classes and ItemDO gives Items. Names shorter than three
            // characters make the Substring or index step throw.
            string typeName = loadType.GetType().Name;
            
            string setName = typeName.Substring(0, typeName.Count() - 2);
            if (setName[setName.Length - 1] == 's')
            {
                setName += "es";
            }
            else
            {
                setName += "s";
            }

            // Exact-name override for this one type: the trim turns LiquidQCStatus into
            // LiquidQCStat, which would otherwise become LiquidQCStats.
            if (typeName == "LiquidQCStatus")
            {
                setName = "LiquidQCStatuses";
            }

            string entitySetName = DAOConstants.ENTITY_CONTEXT_INSTANCE_NAME + "." + setName;

            return "select value c from " + entitySetName + " as c ";
        }

        /// <summary>
        /// Get domain object identity item name by data alias.
        /// </summary>
        /// <param name="loadType">Specified domain object type.</param>
        /// <param name="alias">Alias name of the container.Mostly it's "c".</param>
        /// <returns>Identity string.e.g "c.AttributeID".</returns>
        protected string GetIDString(BaseDO ob, string alias)
        {
            string typeName = ob.GetType().Name;
            // For AttributeDO and alias c this gives c.AttributeID.
            return alias + "." + typeName.Substring(0, typeName.Count() - 2) + "ID";
        }

        /// <summary>
        /// Save data instance changes into the persistence mechanism.
        /// </summary>
        /// <param name="baseDO">The data contains changes.</param>
        protected void SaveChange(BaseDO baseDO, ObjectContext cont, bool isMarkOnly = false)
        {
            // Update and AddNew both end in AddUpdate, where whether the key already exists, not
            // the state, chooses insert or update.
            switch (baseDO.State)
            {
                case DOState.Delete:
                     Delete(baseDO, cont, isMarkOnly);
                    break;

                case DOState.Updated:
                     Update(baseDO, cont);
                    break;

                case DOState.New:
                     AddNew(baseDO, cont);
                    break;

                default:
                    // Other states only print to the console; with isMarkOnly false, pending
                    // changes are still committed below.
                    System.Console.WriteLine("unsupported action");
                    break;
            }

            // With isMarkOnly true nothing is sent here; SaveChanges(List<BaseDO>) commits once
            // after its loop.
            if (!isMarkOnly)
            {
                SaveChanges(cont);
            }
        }

        protected virtual void Delete(BaseDO baseDO, ObjectContext cont, bool isMarkOnly = false)
        {

            object originalBaseDO = null;
            EntityKey key = null;

            // The set name is looked up on this DAO's Context, and the key is built from baseDO's
            // key values in that set.
            string entitySetName = EntitySetProcessor.GetEntitySetNameByType(baseDO.GetType(), GetEntityContext());
            key = cont.CreateEntityKey(entitySetName, baseDO);
            // TryGetObjectByKey checks tracked objects first and otherwise queries the store; when
            // no row has that key, nothing is deleted and no error is raised.
            if (cont.TryGetObjectByKey(key, out originalBaseDO))
             {
                 // Deletes the instance that was found, which may be baseDO itself.
                 cont.DeleteObject(originalBaseDO);

                 // With isMarkOnly false the delete is committed here, and SaveChange then calls
                 // SaveChanges as well.
                 if (!isMarkOnly)
                 {
                     SaveChanges(cont);
                 }
            }
        }
        protected virtual void Update(BaseDO baseDO, ObjectContext cont)
        {
            AddUpdate(baseDO, cont);
        }
        protected virtual void AddNew(BaseDO baseDO, ObjectContext cont)
        {
            AddUpdate(baseDO, cont);
        }
        protected virtual void AddUpdate(BaseDO baseDO, ObjectContext cont)
        {
            object originalBaseDO = null;
            EntityKey key = null;

            string entitySetName = EntitySetProcessor.GetEntitySetNameByType(baseDO.GetType(), GetEntityContext());
            key = cont.CreateEntityKey(entitySetName, baseDO);
            // A key that is already tracked or stored means update: ApplyCurrentValues copies
            // baseDO's scalar values onto the tracked instance and marks the changed ones
            // modified.
            if (cont.TryGetObjectByKey(key, out originalBaseDO))
            {
                cont.ApplyCurrentValues(key.EntitySetName, baseDO);
            }
            else
            {
                // New objects get defaults by reflection; CreateTime is set to now only when it
                // reads null, which can happen only for a nullable or reference-typed property.
                PropertyInfo createTimeProp = baseDO.GetType().GetProperty("CreateTime");
                if (createTimeProp != null)
                {
                    if (createTimeProp.GetValue(baseDO, null) == null)
                        createTimeProp.SetValue(baseDO, DateTimeOffset.Now, null);
                }
                PropertyInfo sequenceNumProp = baseDO.GetType().GetProperty("SequenceNum");
                if (sequenceNumProp != null)
                {
                    // SequenceNum must hold a Guid; a null or Guid.Empty value is replaced with a
                    // new Guid, and any other type fails the cast.
                    if (sequenceNumProp.GetValue(baseDO, null) == null ||
                        (Guid)sequenceNumProp.GetValue(baseDO, null) == Guid.Empty)
                        sequenceNumProp.SetValue(baseDO, Guid.NewGuid(), null);
                }
                
                // AddObject marks baseDO as Added, so it is inserted on the next commit.
                cont.AddObject(entitySetName, baseDO);
            }
        }

        public List<BaseDO> LoadObjectSetByDOType(Type type)
        {
            ObjectContext cont = GetEntityContext();
            // Passes this DAO's context, so the connection is opened first through Context.
            return EntitySetProcessor.LoadObjectSetByDOType(type, cont);
        }

        public BaseDAO(ObjectContext entityContext=null)
        {

        }

        public static string GetClassNameFromProxy(Type doType)
        {
            // GetObjectType maps an EF proxy type to its entity type and returns other types
            // unchanged; ToString gives the full name used for property matching.
            return ObjectContext.GetObjectType(doType).ToString();
        }

        public static DataTable GetDataTable<T>(IEnumerable<T> varlist, string[] columns = null, string tableName = null)
        {
            // A null list yields a table with no columns and no rows, named dummy or tableName.
            DataTable dtReturn = new DataTable(tableName == null ? "dummy" : tableName);

            // column names 
            PropertyInfo[] obProperties = null;

            // no DB Objs ? 
            if (varlist == null)
                return dtReturn;

            // Use reflection to get property names to get column names 
            foreach (T obRec in varlist)
            {
                // The schema is taken from the first item's runtime type only, and its
                // PropertyInfo array is reused for every later row.
                if (obProperties == null)
                {
                    // Without tableName, the first item's ToString() replaces the dummy name.
                    dtReturn.TableName = tableName == null ? obRec.ToString() : tableName;
                    obProperties = obRec.GetType().GetProperties();
                    foreach (PropertyInfo pi in obProperties)
                    {
                        Type itemType = pi.PropertyType;
                        // DataColumn does not accept Nullable<T>, so an int? property becomes an
                        // int column and nulls are stored as DBNull below.
                        if (itemType.IsGenericType && itemType.GetGenericTypeDefinition() == typeof(Nullable<>))
                        {
                            itemType = itemType.GetGenericArguments()[0];
                        }

                        // When columns is given, only the listed property names become columns; a
                        // name already present is not added twice.
                        if (
                            columns == null ||
                            columns.Contains(pi.Name)
                            )
                            if (!dtReturn.Columns.Contains(pi.Name) ) { dtReturn.Columns.Add(new DataColumn(pi.Name, itemType)); }
                    }
                }
                DataRow drNewRow = dtReturn.NewRow();
                foreach (PropertyInfo pi in obProperties)
                {
                    // Applies the same filter as the schema step, so every name assigned here has
                    // a column.
                    if (
                       columns == null ||
                       columns.Contains(pi.Name)
                       )
                        drNewRow[pi.Name] = pi.GetValue(obRec, null) == null ? DBNull.Value : pi.GetValue(obRec, null);
                }
                dtReturn.Rows.Add(drNewRow);
            }

            // return the dataset created. 
            return dtReturn;
        }

        public IEnumerable<EntitySet> GetEntitySets()
        {
            // Reads conceptual-model (CSpace) metadata from every entity container and flattens
            // their entity sets; OfType<EntitySet> drops association sets.
            return Context.MetadataWorkspace.GetItems<EntityContainer>(DataSpace.CSpace).SelectMany(container => container.BaseEntitySets.OfType<EntitySet>(), (container, set) => set);
        }
        /// <summary>
        /// Returns the entity type for a specified table name
        /// </summary>
        /// <param name="tableName">name of the table to find the EntityType</param>
        /// <returns>EntityType</returns>
        public EntityType GetEntityTypeFromTableName(string tableName)
        {
            // Matches on the conceptual entity set name, case-sensitive; First throws
            // InvalidOperationException when nothing matches.
            return GetEntitySets().Where(entityset => entityset.Name.Equals(tableName)).Select(entityset => entityset.ElementType).First();
        }
        /// <summary>
        /// returns the columns for a table name.
        /// </summary>
        /// <param name="tableName">name of the table to get columns for</param>
        /// <returns>array of columns</returns>
        public string[] GetTableColumns(string tableName)
        {
            string[] columns = null;
            // EntityType.Properties lists scalar and complex properties, so navigation properties
            // are not in the result.
            columns = GetEntityTypeFromTableName(tableName).Properties.Select(a => a.Name).Cast<string>().ToArray();
            return columns;
        }

        /// <summary>
        /// Gets the name of the context property holding the object set for the given (possibly proxy) type.
        /// </summary>
        /// <param name="doType"></param>
        /// <returns></returns>
        public string GetEntitySetNameByType(Type doType)
        {
            // Only public instance properties with a generic type are considered; their first
            // generic argument's full name must equal the unproxied type's full name.
            PropertyInfo[] properties = Context.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            string retval = "";
            string doTypeName = GetClassNameFromProxy(doType);
            var result = properties.Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericArguments()[0].ToString() == doTypeName).Select(p => p.Name);
            result.FirstOrDefault();
            // First throws when the context has no property for the type, so Load, LoadQuery and
            // GetEntityTypeByDOType fail here for unknown types.
            retval = result.First().ToString();


            return retval;
        }

        public bool IsForeignKey(string fieldName, EntityType entityType)
        {
            // Matches by name only: returns true when fieldName is a key member of the entity at
            // the far end of any navigation property, so for Order navigating to Customer keyed by
            // CustomerID, CustomerID gives true.
            foreach (NavigationProperty navigationProperty in entityType.NavigationProperties)
            {
                // The entity type is read from the end member's reference type, so it does not
                // depend on the role name matching an entity set name.
                EntityTypeBase navigatableEntityType = ((RefType)navigationProperty.ToEndMember.TypeUsage.EdmType).ElementType;
                if (navigatableEntityType.KeyMembers.Contains(fieldName))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Get EntityType by doType, required by lookup load
        /// </summary>
        /// <param name="doType"></param>
        /// <returns></returns>
        public EntityType GetEntityTypeByDOType(Type doType)
        {
            string entitySetName = GetEntitySetNameByType(doType);
            var anonymousEntityType = GetEntitySets().Where(entityset => entityset.Name == entitySetName).Select(entityset => entityset.ElementType);
            // Returns null only when the name exists as a context property but not as a conceptual
            // entity set; an unknown type has already thrown in GetEntitySetNameByType.
            if (anonymousEntityType.Count() > 0)
                return anonymousEntityType.First();

            return null;
        }

        public bool IsNavigationProperty(string fieldName, EntityType entityType)
        {
            // Lookup by name in the navigation property collection.
            return entityType.NavigationProperties.Contains(fieldName);
        }

        public string GetEntityContextShortName()
        {
            string entityContextName = Context.ToString();
            // Keeps the text after the last dot, so A.B.MyEntities gives MyEntities; with no dot,
            // LastIndexOf gives -1 and the whole string is kept.
            return entityContextName.Substring(entityContextName.LastIndexOf(".") + 1);
        }
        /// <summary>
        /// Given a DO class, it search the property of the class to check if the type is a foreign key
        /// required by :lookup concurrency load
        /// </summary>
        /// <param name="doType"></param>
        /// <param name="entityType"></param>
        /// <returns></returns>
        public string GetForeignKeyNavigationPropertyNameByDOType(Type doType, EntityType entityType)
        {
            string doTypeName = doType.ToString();
            // For Ns.Customer the short name is Customer, which is compared with each navigation
            // property's EDM type name; First throws when none matches.
            string doTypeShortName = doTypeName.Substring(doTypeName.LastIndexOf(".") + 1);
            var propertyName = from prop in entityType.NavigationProperties where prop.TypeUsage.EdmType.Name == doTypeShortName select prop.Name;
            return propertyName.First();
        }

        /// <summary>
        /// Given the DO class type, return its object set.
        /// This method is required by : ( lookup concurrency load)
        ///                              (binding Combo with load)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="doType"></param>
        /// <returns></returns>
        public ObjectSet<T> GetObjectSetByDOType<T>(ObjectContext cont) where T:BaseDO
        {
            PropertyInfo[] properties;
            IEnumerable<PropertyInfo> result;
           
            try
            {
                properties = cont.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

                result = properties.Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericArguments()[0].ToString() == typeof(T).ToString());

                // The as cast gives null if the property is not an ObjectSet<T>; a missing
                // property throws in First, which is logged and also gives null.
                return result.First().GetValue(cont, null) as ObjectSet<T>;
            }
            catch (Exception ex)
            {
                Log("Error encountered in GetObjectSetByDOType " + Environment.NewLine + ex.ToString(), Utilities.Logger.Utils.LogLevel.Error, "GetObjectSetByDOType");
                return null;
            }
        }

        public List<BaseDO> LoadObjectSetByDOType(Type obType, ObjectContext cont)
        {
            PropertyInfo[] properties;
            IEnumerable<PropertyInfo> result;
            object objectSet;
            IEnumerable<BaseDO> enumerableBaseDO;
            List<BaseDO> returnListBaseDO;

            try
            {
                properties = cont.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

                result = properties.Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericArguments()[0].ToString() == obType.ToString());

                // Reading the property returns the set object, and ToList below enumerates it,
                // running a query for every row.
                objectSet = result.First().GetValue(cont, null);

                // IEnumerable<T> is covariant, so an ObjectSet of a BaseDO subclass converts;
                // otherwise the result is null, ToList throws, and the catch logs it and returns
                // null.
                enumerableBaseDO = objectSet as IEnumerable<BaseDO>;

                returnListBaseDO = enumerableBaseDO.ToList();

                return returnListBaseDO;
            }
            catch (System.Exception ex)
            {
                Log("Error encountered in GetObjectSetByDOType " + Environment.NewLine + ex.ToString(), Utilities.Logger.Utils.LogLevel.Error, "LoadObjectSetByDOType");
                return null;
            }
        }

        /// <summary>
        /// Execute a function of the entity context.  This function will be execute synchronously.
        /// </summary>
        /// <param name="funcName"></param>
        public void ExecFunction(string funcName)
        {
            // Null or empty names, and names with no public method on the context, return without
            // doing anything.
            if (string.IsNullOrEmpty(funcName))
            {
                return;
            }

            //Method with the same name must exist in the ObjectContext class
            MethodInfo methodInfo = Context.GetType().GetMethod(funcName);
            if (methodInfo == null)
            {
                return;
            }

            // The method is called with exactly one argument, an Int32 ObjectParameter named
            // retval, so it must accept that single parameter; the parameter's value is not read
            // afterwards.
            ObjectParameter[] funcParams = new ObjectParameter[1];
            funcParams[0] = new ObjectParameter("retval", typeof(System.Int32));

            try
            {
                methodInfo.Invoke(Context, funcParams);
            }
            catch (System.Exception ex)
            {
                // Exceptions thrown inside the call arrive wrapped in TargetInvocationException
                // and are only logged, not rethrown.
                Log("Error encountered in ExecFunction " + Environment.NewLine + ex.ToString(), Utilities.Logger.Utils.LogLevel.Error, "ExecFunction");
            }
        }

        public static ILogger Logger
        {

            get
            {
                // Created from the named config file on first read, unless a logger was already
                // assigned through the setter.
                if (_logger == null)
                {
                    _logger = LogManager.GetLogger<FileLogger>("Cytebex.POC.Common.SQLDataAccess.dll.Config", "Common.SQLDataAccess Log");
                }

                return _logger;
            }
            set
            {
                _logger = value;
            }
        }

        public static void Log(string message, Utilities.Logger.Utils.LogLevel logLevel, string source = "")
        {
            // Adds the machine name to every entry.
            Logger.Log(message, logLevel, source, System.Environment.MachineName);
        }

        protected void SaveChanges(ObjectContext context, bool enableProxy=true, bool enableLazyLoad=true)
        {
            // The connection is opened outside the try, so an open failure reaches the caller
            // directly.
            if (context.Connection.State != ConnectionState.Open)
            {
                context.Connection.Open();
            }
            
            try
            {
                // The 600-second timeout stays on the context for later commands.
                context.CommandTimeout = 600;
                context.SaveChanges();
            }
            catch (System.Exception ex)
            {
                ExtraExceptionErrorInfo extraInfo = new ExtraExceptionErrorInfo()
                {
                    WhereThrown = typeof(BaseDAO).FullName,
                    DiagnosticInfo = " Save Data error with " + (ex.InnerException ?? ex).ToString(),
                };
                CustomException exp = new CustomException("ErrDBSave ", extraInfo);
                // The caught exception itself is passed to DispatchError, with the third argument
                // true.
                DMExceptionMgr.DispatchError(ex, null, true);
            }
        }

    }
}
