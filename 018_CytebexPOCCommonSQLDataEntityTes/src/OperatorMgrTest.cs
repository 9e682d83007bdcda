/*
 * Console test drivers exercise DataAccessor and EntityContext. They add a note to operator 1,
 * store a data-download entry for the first device, list test items ordered by analyte, insert a
 * cartridge, and search operators filtered by the "Operator" role. Writes through DataAccessor
 * first set the object's DOState (UPDATE or ADD), then pass that object to SaveChanges. Reads use
 * LoadQuery with MergeOption.OverwriteChanges, so queried rows overwrite values already held by
 * tracked objects. Several methods have no body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects; 



namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class OperatorMgrTest
    {
        public static void TestLoadDeviceModel()
        {
            
        }

        public static void TestOperatorNoteCreate()
        {
            DataAccessor da = new DataAccessor();
            var operators = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges);

            // First throws InvalidOperationException if there is no operator with ID 1.
            var op = (from c in operators where c.ID == 1 select c ).First();

            // create operator note here
            var _notes = op.OperatorNotes;
            // A null note collection is replaced with a new list so Add works, and the list is
            // assigned back to the operator afterwards.
            if (_notes == null)
            {
                _notes = new List<OperatorNoteDO>();
            }
            _notes.Add(new OperatorNoteDO { Description="testetets sss" });
            op.OperatorNotes = _notes;
            // The operator is marked UPDATE before being handed to SaveChanges, in the same way
            // TestDataDownload marks its new object ADD.
            op.SetState(DOState.UPDATE);
            da.SaveChanges(op);


        }
        public static void TestLoadOperator()
        {
            var da = DataAccessor.GetInstance();
            var ops = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges);

            foreach (var op in ops)
            {
                Console.WriteLine(op.FirstName + "," + op.LastName);
            }
        }
    }
    public class OperatorTextSearchTest
    { 

        public static void TestSearch()
        {
        }
    }
    public class OtherDOTest
    {
        public static void ReadGroup()
        {
            // test group
            var list = new List<BaseDO>();
            list.Add(new PanelDO());
            list.Add(new TestTypeDO());
            list.Add(new TestTypeDO());
            list.Add(new TestTypeDO());
        }

        public static void TestDataDownload()
        {
            var da = new DataAccessor();
            // First throws if no device exists, and the loaded device is attached as the
            // download's Device reference.
            var dev = (from d in da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges) select d).First();
            var dd = new DataDownLoadDO
            {
                Type = "Operator",
                UpdateTime = DateTime.Now,
                Device = dev
            };

            dd.SetState(DOState.ADD);

            da.SaveChanges(dd);
        }

        public static void TestSortRecordItem()
        {
            var da = DataAccessor.GetInstance();
            // The ordering is by the related Analyte's AnalyteOrder, ascending, and the query runs
            // only when the foreach enumerates it.
            var items = da.LoadQuery<TestItemDO>(MergeOption.OverwriteChanges)
                .OrderBy(c=>c.Analyte.AnalyteOrder);

            foreach (var item in items) 
            {
                System.Console.WriteLine( "analyte num={0}/name={1}/value={2}",item.Analyte.AnalyteOrder, item.Analyte.Name, item.QualityValue);
            }
        }


        public static void TestCatridge()
        {
            EntityContext context = new EntityContext();

            var cart = new CartridgeDO
            {
                Name = "test cart"

            };

            // As with addresses, AddObject stages the cartridge and SaveChanges performs the
            // insert.
            context.Cartridges.AddObject(cart);
            context.SaveChanges();

        }

        public static void TestCreateOperator()
        {


            OperatorDO po = new OperatorDO();
            po.FirstName = "Sam";
            po.LastName = "Taylor";
            po.Code = "taylor";
            po.Password = "taylor";

            DataAccessor da = DataAccessor.GetInstance();

            var role = da.Load(new RoleDO());

        }

        public static void TestCreateRole()
        {
        }

        public static void TestCreateDevice()
        {
        }
        public static void TestCreateDeviceModel()
        {
        }

        public static void TestUserSearch()
        {
            var roles = DataAccessor.GetInstance().Load<RoleDO>(new RoleDO());
            RoleDO role = null;
            // Equals on strings is ordinal and case-sensitive, so only a role named exactly
            // "Operator" matches. If none does, role stays null and role.ID below throws
            // NullReferenceException.
            foreach (var r in roles)
            {
                if (r.Name.Equals("Operator"))
                {
                    role = r;
                    break;
                }
            }

            Console.WriteLine("operator id={0}/name={1}", role.ID, role.Name);

            var req = new DataRequest<OperatorDO>();
            req.SelectedType = new OperatorDO();
            // The role is passed as a filter value so the search returns operators related to that
            // role. Each result is cast back to OperatorDO below.
            req.AddFilterValues(new List<BaseDO> { role });
             var fOprList = DataAccessor.GetInstance().Search<OperatorDO>(req);

             foreach (var o in fOprList)
             {
                 OperatorDO op = (OperatorDO)o;
                 Console.WriteLine("user name ={0}", op.Name);

             }

        }



        protected static void Output<T>(List<T> data)
        {
        }


    }
}
