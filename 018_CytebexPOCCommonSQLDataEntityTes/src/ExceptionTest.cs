/*
 * Saves a history record with no test record attached to provoke a database error, then prints the
 * DBException followed by its inner exception's text when one is present.
 */
using System;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DBInfo;
using Cytebex.POC.Common.DataProvider;



namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class ExceptionTest
    {
        public static void CreateNotNullException()
        {
            //  ID is a primary key and not null.
            DataAccessor accessor = new DataAccessor();

            TestRecordDO record = null;
            TestRecordHistoryDO hisrecord = new TestRecordHistoryDO();
            hisrecord.TestRecord = record;

            try
            {
                DataAccessor.GetInstance().SaveChanges(hisrecord);
            }
            catch (DBException dbEx)
            {
                string err = dbEx.ToString();
                // The inner exception's text is appended only when it is non-null. Other exception
                // types are not caught and propagate.
                if (dbEx.InnerException != null)
                {
                    err += dbEx.InnerException.ToString();
                }

                Console.WriteLine(err);
            }
        }
    }
}
