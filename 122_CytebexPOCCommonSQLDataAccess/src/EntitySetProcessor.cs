/*
 * Static helpers that map DO types to Entity Framework metadata. They find entity set names by
 * scanning the context's public generic properties, and they fetch entity types, navigation
 * properties and key members from the conceptual model. GetDataTable copies any sequence into a
 * DataTable by reflection. A lazily created file logger records the failures of the two object-set
 * loaders, which then return null instead of throwing.
 */
using Cytebex.POC.Common.ExceptionHandling;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.SQLDataEntity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace Cytebex.POC.Common.SQLDataAccess
{
    public class EntitySetProcessor
    {
        private static ILogger _logger = null;

        public static ILogger Logger
        {
            get
            {
                // Created on first read with the DLL's config name. A value set through the setter
                // replaces it, and a null set makes the next read create a new one.
                if (_logger == null)
                {
                    _logger = LogManager.GetLogger<FileLogger>("Cytebex.POC.Common.SQLDataAccess.dll.Config", "Common.SQLDataAccess Log", false, true);
                }

                return _logger;
            }

            set { _logger = value; }
        }

        public static string GetClassNameFromProxy(Type doType)
        {
            // ObjectContext.GetObjectType returns the mapped entity type when given a generated
            // proxy type, so lookups compare against the real DO class name.
            return ObjectContext.GetObjectType(doType).ToString();
        }


        /// <summary>
        /// Columns come from the first element's runtime type, and later elements are read with
        /// those same PropertyInfos, so they must be of that type or derive from it. The columns
        /// argument, when given, limits which properties become columns.
        /// </summary>
        public static DataTable GetDataTable<T>(IEnumerable<T> varlist, string[] columns = null, string tableName = null)
        {
            DataTable dtReturn = new DataTable(tableName == null ? "dummy" : tableName);

            // column names 
            PropertyInfo[] oProps = null;

            // A null sequence yields an empty table named tableName, or "dummy" when no name is
            // given; an empty sequence gives the same, because the loop never runs.
            if (varlist == null) return dtReturn;

            foreach (T rec in varlist)
            {
                // Use reflection to get property names, to create table, Only first time, others will follow 
                if (oProps == null)
                {
                    // Without an explicit name, the table is named after the first element's
                    // ToString().
                    dtReturn.TableName = tableName == null ? rec.ToString() : tableName;
                    oProps = rec.GetType().GetProperties();
                    foreach (PropertyInfo pi in oProps)
                    {
                        Type colType = pi.PropertyType;

                        // DataColumn cannot take Nullable<T>, so int? becomes an int column, and
                        // nulls are stored as DBNull below.
                        if ((colType.IsGenericType) && (colType.GetGenericTypeDefinition() == typeof(Nullable<>)))
                        {
                            colType = colType.GetGenericArguments()[0];
                        }

                        if (columns == null || columns.Contains(pi.Name))
                        {
                            if (!dtReturn.Columns.Contains(pi.Name))
                            {
                                dtReturn.Columns.Add(new DataColumn(pi.Name, colType));
                            }

                        }
                    }
                }

                DataRow dr = dtReturn.NewRow();

                foreach (PropertyInfo pi in oProps)
                {
                    if (columns == null || columns.Contains(pi.Name))
                    {
                        dr[pi.Name] = pi.GetValue(rec, null) == null ? DBNull.Value : pi.GetValue(rec, null);
                    }
                }
                dtReturn.Rows.Add(dr);
            }
            return dtReturn;
        }


        #region Utilities for DAL meta data

        /// <summary>
        /// To get all EntitySet with given ObjectContext's Metadata
        /// </summary>
        ///<param name="oc">ObjectContext from which you want to get EntitySet list</param>
        /// <returns>EntitySets</returns>
        public static IEnumerable<EntitySet> GetEntitySets(ObjectContext oc)
        {

            // Deferred: the metadata workspace is queried again each time the result is
            // enumerated, and only conceptual-model (CSpace) containers are read.
            var entitySetList =
            oc.MetadataWorkspace.GetItems<EntityContainer>(DataSpace.CSpace)
            .SelectMany(
                container =>
                container.BaseEntitySets.OfType<EntitySet>()
                    .Select(set => set));

            return entitySetList;
        }

        /// <summary>
        /// Get EntityType base on EntitySet name
        /// </summary>
        /// <param name="tableName">EntitySet name </param>
        /// <param name="context">ObjectContext from which you want to get EntityType </param>
        /// <returns>EntityType</returns>
        public static EntityType GetEntityTypeFromTableName(string tableName, ObjectContext context)
        {
            var findEntityType =
             from entityset in GetEntitySets(context)
             where entityset.Name.Equals(tableName)
             select entityset.ElementType;

            // First throws InvalidOperationException when no entity set has that exact,
            // case-sensitive name.
            return findEntityType.First();
        }

        public static string GetEntitySetNameByType(Type doType, System.Data.Objects.ObjectContext ec)
        {
            PropertyInfo[] ecProps = ec.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

            string entitySetName = "";

            string doTypeName = GetClassNameFromProxy(doType);

            // Matches the context property whose first generic argument has the DO's full name,
            // such as an ObjectSet of the UserDO class, and returns that property's name.
            var propertyEntitySetNames = from p in ecProps
                                         where p.PropertyType.IsGenericType && p.PropertyType.GetGenericArguments()[0].ToString() == doTypeName
                                         select p.Name;

            // Throws InvalidOperationException when the context exposes no such property, which
            // also makes GetEntityTypeByDOType and the searches throw.
            entitySetName = propertyEntitySetNames.First().ToString();

            return entitySetName;
        }


        /// <summary>
        /// True when fieldName is a key member of the entity type at the far end of any navigation
        /// property of entityType. The context argument is not used.
        /// </summary>
        public static bool IsForeignKey(string fieldName, EntityType entityType, ObjectContext context)
        {
            foreach (NavigationProperty np in entityType.NavigationProperties)
            {
                // The entity type is read from the end member's reference type, so it does not
                // depend on the role name matching an entity set name.
                var referingEntityType = ((RefType)np.ToEndMember.TypeUsage.EdmType).ElementType;

                if (referingEntityType.KeyMembers.Contains(fieldName))
                {
                    return true;
                }
            }

            return false;
        }


        public static EntityType GetEntityTypeByDOType(Type doType, ObjectContext context)
        {
            // Throws before the null return below is reached if the context has no property for
            // the DO type.
            string entitySetName = GetEntitySetNameByType(doType, context);

            var linqToEntities = from entityset in
                                                GetEntitySets(context)
                                 where entityset.Name == entitySetName
                                 select entityset.ElementType;

            // The query is enumerated twice, once by Count and once by First. A null result means
            // the property name matched no entity set in the model.
            if (linqToEntities.Count() > 0)
                return linqToEntities.First();
            else
                return null;
        }

        public static bool IsNavigationProperty(string fieldName, EntityType entityType)
        {
            // Lookup is by member name in the navigation-property collection.
            return entityType.NavigationProperties.Contains(fieldName);
        }


        public static string GetEntityContextShortName(ObjectContext ec)
        {
            string fullEntityContextName = ec.ToString();
            // Uses the context's ToString. For a type without an override this is the full type
            // name, so "A.B.EntityContext" gives "EntityContext". A string with no dot is returned
            // whole.
            return fullEntityContextName.Substring(fullEntityContextName.LastIndexOf(".") + 1);
        }

        public static string GetForeignKeyNavigationPropertyNameByDOType(Type doType, EntityType entityType)
        {
            string doTypeFullName = doType.ToString();

            string doTypeShortName = doTypeFullName.Substring(doTypeFullName.LastIndexOf(".") + 1);

            var referredEntityType =
                from prop in entityType.NavigationProperties
                where prop.TypeUsage.EdmType.Name == doTypeShortName
                select prop.Name;
            // Matches on the EDM type name against the text after the last dot of the CLR type
            // name. First throws when nothing matches.
            return referredEntityType.First();
        }

        public static ObjectSet<T> GetObjectSetByDOType<T>(EntityContext cont) where T : BaseDO
        {
            try
            {
                PropertyInfo[] cntProps = cont.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

                // Compares against typeof(T) directly, without resolving proxies, so T must be the
                // mapped entity class itself.
                var entitySetProperties = from p in cntProps
                                          where p.PropertyType.IsGenericType && p.PropertyType.GetGenericArguments()[0].ToString() == typeof(T).ToString()
                                          select p;

                return entitySetProperties.First().GetValue(cont, null) as ObjectSet<T>;
            }
            catch (System.Exception ex)
            {
                // Any failure, including no matching property, is logged as Critical and reported
                // to the caller only as a null result.
                Log("Error encountered in GetObjectSetByDOType " + System.Environment.NewLine + ex.ToString(), Cytebex.POC.Common.Utilities.Logger.Utils.LogLevel.Critical, "GetObjectSetByDOType<T>");
                return null;
            }
        }

        public static List<BaseDO> LoadObjectSetByDOType(Type obType, ObjectContext cont)
        {
            try
            {
                PropertyInfo[] cntProps = cont.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

                var entitySetProperties = from p in cntProps
                                          where p.PropertyType.IsGenericType && p.PropertyType.GetGenericArguments()[0].ToString() == obType.ToString()
                                          select p;

                // obType is compared by its full name as given, so a proxy type finds no property,
                // and First throws into the catch below.
                object objSet = entitySetProperties.First().GetValue(cont, null);

                IEnumerable<BaseDO> objects = objSet as IEnumerable<BaseDO>;

                // ToList enumerates the object set, which runs a query returning every entity of
                // that set.
                List<BaseDO> objectLists = objects.ToList<BaseDO>();

                return objectLists;
            }
            catch (System.Exception ex)
            {
                Log("Error encountered in GetObjectSetByDOType " + System.Environment.NewLine + ex.ToString(), Cytebex.POC.Common.Utilities.Logger.Utils.LogLevel.Critical, "LoadObjectSetByDOType");
                return null;
            }
        }



        #endregion

        #region Common Logging Method

        /// <summary>
        /// Logging Method   :Added this method to encapsulate the logging code from applicationException and other business logic
        /// </summary>
        /// <param name="message"></param>
        /// <param name="logLevel"></param>
        public static void Log(String message, Utils.LogLevel logLevel, String source = "")
        {
            // Adds the machine name to every entry and passes null for the final argument, so
            // callers supply only text, level and source.
            Logger.Log(message, logLevel, source, System.Environment.MachineName, null);
        }

        #endregion

    }
}
