/*
 * Console test drivers run Entity Framework calls on EntityContext directly. They insert an
 * address, list test records and device models, query one record by key with its items, and
 * eager-load test items with their analytes. TestUpdatePatient loads patient 18 and changes its
 * work phone. It then finds the patient's entity set through GetEntitySet, builds an entity key,
 * applies current values, saves, and queries again to print old and new values. GetEntitySet maps
 * a runtime object, possibly a proxy, to its conceptual-model entity set through
 * GetClassNameFromProxy. Each test creates its own context, so no tracked state is shared between
 * tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using System.Data.Metadata.Edm;
using Cytebex.POC.Common.SQLDataEntity; 
using Cytebex.POC.Common.SQLDataAccess;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class TestRecordTest
    {
        public static void TestAddress()
        {
            EntityContext context = new EntityContext();

            var address = new AddressDO()
            {
                City = "Princeton",
                StateProvince = "NJ"
            };

            // AddObject only stages the insert in the context; nothing reaches the database until
            // SaveChanges on the next line.
            context.Addresses.AddObject(address);
            context.SaveChanges();



        }
        public static void TestRecordDeep()
        {
            EntityContext context = new EntityContext();
            // The ObjectSet is a query, so rows are fetched only when the foreach enumerates it.
            var records = context.TestRecords;
            foreach (var r in records)
            {
                System.Console.WriteLine(r.ToString());
            }

        }

        // Entity, and Entity Set
        public static void TestRecord()
        {
            EntityContext context = new EntityContext();
            var records = context.TestRecords;
            // query with PK
            IQueryable<TestRecordDO> r =
                  (from pt in records
                   where pt.ID == 100
                   select pt);

            // The key filter yields zero or one row, so with no record 100 the loop body never
            // runs.
            foreach (var record in r)
            {
                System.Console.WriteLine("dess={0}", record.Description);
                foreach (var titem in record.TestItems)
                {
                    Console.WriteLine("Analyte={0}/value={1}", titem.Analyte.Name, titem.QuantityValue);
                }

            }
        }

    }
    // test reflection DynamicProxies
    public class NativeTest
    {
        public static void TestRecordItem()
        {
            var context = new EntityContext();

            // Include("Analyte") loads each item's Analyte in the same query, and ToList runs that
            // query once before the loop starts.
            var records = context.TestItems.Include("Analyte").ToList();

            foreach (var record in records) 
            {
                var analyte = record.Analyte;
                
                    System.Console.WriteLine("analyteName={0}/qv={1}", analyte.Name, record.QuantityValue);
            }
        }
        public static void TestGenericCreatePOCO()
        {
            EntityContext context = new EntityContext();
            var pat = PatientDataSource.GetPatient();
            GetEntitySet(pat, context);
        }

        public static void TestUpdatePatient() 
        {
            EntityContext context = new EntityContext();

            var patients = context.Patients;
            // First throws InvalidOperationException if no patient with ID 18 exists.
            var p = (from pt in patients
                    where pt.ID == 18
                    select pt).First();


           // The old value is kept before the change so the final line can print it beside the
           // value read back after saving.
           var patientOld = p.WorkPhone;
           p.WorkPhone = "111-222-4444";

           // The set name returned here is what CreateEntityKey and ApplyCurrentValues need to
           // identify the patient's entity set.
           var es =  GetEntitySet(p, context);

            System.Console.WriteLine("from ES.Name={0}/fromcont.Patients.Name={1}",es.Name, context.Patients.Name);

            // CreateEntityKey builds the key from the set name and p's key property values, here
            // ID 18.
            var es_k = context.CreateEntityKey(es.Name, p);

            // GetObjectByKey returns the entity already tracked under that key (p came from this
            // context), or throws ObjectNotFoundException if neither the context nor the store has
            // it.
            context.GetObjectByKey(es_k);

            // ApplyCurrentValues copies p's scalar values onto the attached entity with the same
            // key, so SaveChanges writes the new WorkPhone.
            context.ApplyCurrentValues(es.Name, p);
            context.SaveChanges();


            // This query runs on the same context, so the row is resolved to the instance already
            // tracked, and p2.WorkPhone shows the saved in-memory value.
            var patients2 = context.Patients;
            var p2 = (from pt in patients2
                      where pt.ID == 18
                      select pt).First();

            var patientNew = p2.WorkPhone;

            System.Console.WriteLine("old={0}/new={1}", patientOld, patientNew);

        }

        public void TestExpression()
        {

        }

        

        public static void TestDeviceModel()
        {
            EntityContext context = new EntityContext();

            var devs = context.DeviceModels;

            foreach(var dev in devs)
            {
                System.Console.WriteLine("name={0}/des={1}", dev.Name, dev.Description);
            }

        }


        /// <summary>
        /// his is only for POCO object; entity services are more complicated,
        /// 
        /// TypeUsage -> EntityType -> EntitySet -> EntityContianer
        /// 
        /// EntityClr (POCO), EntityCTS(Entity Data Model), EntitySTS(databaase type? -- schema), EntitySSDL (equal to schema?)
        /// </summary>
        /// <remarks> EntitySetBase is generic; from this one, you cant get EntityKey directly; have the name and can call raw ADO.NET instead</remarks>
        /// 
        /// <param name="entityType">any object has [EdmEntityType] attribute</param>
        /// <param name="cont">this is EntityContext</param>
        protected static EntitySetBase GetEntitySet(object entityType, EntityContext cont)
        {
            var type = entityType.GetType().Name;
            // The runtime type may be a generated proxy such as "Patient_ABC", which is cut back
            // to "Patient" so it can match an entity type name.
            string entityTypeName = GetClassNameFromProxy(entityType.GetType().Name);
            // CSpace is the conceptual model, where each entity set's ElementType carries the
            // entity class name being matched.
            var container = cont.MetadataWorkspace.GetEntityContainer(cont.DefaultContainerName, DataSpace.CSpace);

            foreach (var es in container.BaseEntitySets)
            {
                Console.WriteLine( es.Name);
            }

            Console.WriteLine(entityType.GetType().Name); // this is curious!!!!
            // entityType.GetType = DynamicProxies.Patient_B8F332413B1F36D2B5342C1B42D855A5E509A54BF94616A566FC965E70C09053 -- it could be dynamic generated class.
     
            var found = container.BaseEntitySets.Single(es => es.ElementType.Name == entityTypeName);

            // found comes from Single, which throws if no entity set, or more than one, has an
            // element type with that name.
            return found;

        }

        /// <summary>
        /// Example: "DynamicProxies.Patient_ABC" has the marker at index 0, so Substring(0 + 14 +
        /// 1) drops "DynamicProxies." to give "Patient_ABC", then the cut at the first '_' gives
        /// "Patient". A plain "Patient" passes through unchanged, and any name with an underscore
        /// is cut at it.
        /// </summary>
        private static string GetClassNameFromProxy(string proxyName)
        {
            var found = "DynamicProxies";
            var cls = proxyName;

            if (proxyName.Contains(found))
            {
                cls = proxyName.Substring(proxyName.IndexOf(found) + found.Count() + 1);
            }

            if (proxyName.Contains("_"))
            {
                cls = cls.Substring(0, cls.IndexOf('_'));
            }

            return cls;

        }


        public static void TestPatientTextSearch()
        {
            new PatientSearch();

            var search = new PatientSearch();
            var dic = new Dictionary<string, string>();
            // Keys name PatientDO properties, and values are the text searched for in them, here
            // "ck" in FirstName.
            dic.Add("FirstName", "ck");
            var da = DataProvider.DataAccessor.GetInstance();


            var result =  da.TextSearch<PatientDO>(dic);


            foreach (var p in result)
            {
                System.Console.WriteLine("fn={0},mn={1}/ln={2}/gender={3}/mr#={4}", p.FirstName, p.MiddleName, p.LastName, p.Gender, p.MedicalRecordID);
            }
        }

    }

    class ObjectSetTest
    {

        public static void TestObjects()
        {
  
        }
    }
}
