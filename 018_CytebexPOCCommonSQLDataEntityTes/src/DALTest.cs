/*
 * Console checks of the data layer. One counts test records by patient key; the other saves a
 * certification test with a long question text and prints any DBException.
 */
using System;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DBInfo;
using Cytebex.POC.Common.DataProvider;


namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class DALTest
    {
        public static void TestSelectRowNumber()
        {

            IQueryable<TestRecordDO> recordList = DataAccessor.GetInstance().LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges);
            // Count on the IQueryable runs the filtered query and returns only the number of
            // records whose patient ID exceeds 15.
            var count = recordList.Where(c => c.Patient.ID > 15).Count();

            Console.WriteLine("count =" + count);
        }
       

        public static void TestColSize()
        {
            CertTestDO qc = new CertTestDO();
            qc.SequenceNum = Guid.NewGuid();
            qc.QuestionText = "vvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvv999994343";
            
            try
            {
                DataAccessor.GetInstance().SaveChanges(qc);
            }
            catch (DBException ex)
            {
                 Console.WriteLine("type={0}\nMesaage={1}", ex.GetType(), ex.Message);
            }
         }
    }
}
