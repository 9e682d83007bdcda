/*
 * Exercises insert, delete, update and read paths against the entity model and writes what it
 * loads to the console. Some methods work on a new EntityContext directly, others go through
 * DataAccessor. The delete path fetches the entity and deletes it in the same context. Queries
 * that filter on ID build their lambda by hand as an expression tree over BaseDO's ID getter.
 */
using Cytebex.POC.Framework;
using System;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class GenericMehtodForCRUD
    {
        /// <summary>
        /// Adds t to the object set for T in a new context, so that context's SaveChanges inserts
        /// it.
        /// </summary>
        public static void SaveTest<T>(T t) where T : BaseDO
        {
            EntityContext context = new EntityContext();
            context.CreateObjectSet<T>().AddObject(t);

            context.SaveChanges();
        }

        /// <summary>
        /// cont has to be the context that loaded t, because DeleteObject acts on entities that
        /// context tracks. The DO's own state is set to Delete before SaveChanges sends the delete.
        /// </summary>
        public static void TestDelete<T>(EntityContext cont, T t) where T : BaseDO
        {
            cont.CreateObjectSet<T>().DeleteObject(t);

            t.SetState(DOState.Delete, true);
            cont.SaveChanges();
        }

        public static void RunSaveTest()
        {
            // SequenceNum gets a new Guid on every run, so repeated runs never share it.
            LocationDO o = new LocationDO { Name = "EEEEEEEERRRRRRR", Description = "EEEERRR", SequenceNum = System.Guid.NewGuid() };
            SaveTest<LocationDO>(o);
        }

        public static void RunDeleteTest()
        {
            EntityContext context = new EntityContext();

            var v = context.Locations;
       
            // Builds c => c.ID == 2 by hand. The ID getter is looked up on BaseDO with both public
            // and non-public flags, so it is found whatever its access level. The constant is a
            // long, so Expression.Equal throws unless ID is a long too.
            ParameterExpression locationDOParam = Expression.Parameter(typeof(LocationDO), "c");
            var locationDO = v.Where(Expression.Lambda<Func<LocationDO, bool>>
                                (Expression.Equal(
                                    Expression.Property(locationDOParam, typeof(BaseDO).GetMethod("get_ID",
                                                        BindingFlags.NonPublic |
                                                        BindingFlags.Instance |
                                                        BindingFlags.Public)),
                                                        Expression.Constant(2L)), locationDOParam)).FirstOrDefault();
            // Passes the same context that ran the query, which is what TestDelete relies on.
            TestDelete<LocationDO>(context, locationDO);
            
        }


        public static object LoadDataByObjectName(string obName)
        {
          

            object co = null;

            EntityContext context = new EntityContext();

            // Entity SQL over the Analytes set. CreateQuery<BaseDO> types the rows as BaseDO, so
            // the loop reads only BaseDO members such as Name.
            string objectQueryString = "select value v from Analytes as v";
            ObjectQuery<BaseDO> objectQuery = context.CreateQuery<BaseDO>(objectQueryString);
           
            foreach (BaseDO obj in objectQuery)
            {
                Console.WriteLine(obj.Name);
            }

            return co;
        }

        public static void TestLoadObjectSetByDOType() 
        {
            Assembly ass = Assembly.Load("Cytebex.POC.Framework");

            // The type is made from its namespace-qualified name in the loaded assembly, and only
            // its Type is passed on to LoadObjectSetByDOType.
            BaseDO an = ass.CreateInstance("Cytebex.POC.Framework.AnalyteDO") as BaseDO;
            Type t1 = an.GetType();
            var v = DataAccessor.GetInstance().LoadObjectSetByDOType(t1);
            foreach (BaseDO an1 in v)
            {
                // Each row is cast to AnalyteDO, which throws InvalidCastException for any other
                // DO type.
                AnalyteDO ad = (AnalyteDO)an1;
                Console.WriteLine(ad.Name);
            }
        }

        public static void TestPatientBD()
        {
            var v = DataAccessor.GetInstance().LoadQuery<PatientDO>(MergeOption.OverwriteChanges);

        
            ParameterExpression pDOParam = Expression.Parameter(typeof(PatientDO), "c");

            // Filters on ID == 1 with the same hand-built lambda pattern; First throws if no
            // patient matches.
            var pDO = v.Where(Expression.Lambda<Func<PatientDO, bool>>
                                 (Expression.Equal(
                                     Expression.Property(pDOParam, typeof(BaseDO).GetMethod("get_ID",
                                                         BindingFlags.NonPublic |
                                                         BindingFlags.Instance |
                                                         BindingFlags.Public)),
                                                         Expression.Constant(1L)), pDOParam)).First();


            Console.WriteLine("Original bd: {0}", pDO.BirthDate);
            pDO.BirthDate = new DateTime(2011, 2, 15);
            // The change is marked as an update on the DO before SaveChanges writes it through
            // DataAccessor.
            pDO.SetState(DOState.Update, true);
            DataAccessor.GetInstance().SaveChanges(pDO);

            // A new query with OverwriteChanges replaces tracked values with stored ones, so the
            // value printed next is what the database now holds.
            var v1 = DataAccessor.GetInstance().LoadQuery<PatientDO>(MergeOption.OverwriteChanges);

            pDOParam = Expression.Parameter(typeof(PatientDO), "c");

            pDO = v1.Where(Expression.Lambda<Func<PatientDO, bool>>
                                 (Expression.Equal(
                                     Expression.Property(pDOParam, typeof(BaseDO).GetMethod("get_ID",
                                                         BindingFlags.NonPublic |
                                                         BindingFlags.Instance |
                                                         BindingFlags.Public)),
                                                         Expression.Constant(1L)), pDOParam)).First();
            Console.WriteLine("expected:2/15/2011, db: {0}", pDO.BirthDate);

        }

        public static void CreateUnit()
        {
            Cytebex.POC.Framework.UnitDO unitDO = new UnitDO();
            unitDO.Name = "z100";

            DataAccessor.GetInstance().SaveChanges(unitDO);
        }
    }

 
}
