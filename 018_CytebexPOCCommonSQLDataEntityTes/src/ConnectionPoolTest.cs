using System;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DBInfo;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    /// <summary>
    /// Tests to verify Entity5100 supports connection pool by closing connection 
    /// automatically without explicit closing or using statement 
    /// </summary>
    public class ConnectionPoolTest
    {
        /// <summary>
        /// Test not explicit closing open connection without disposing EntityContext.
        /// If entity supports troubleshooting  connection pool, then select connection 
        /// should not leak undetermined occasion. Open connection instance created on 
        /// this run could be around 50 or 60. 
        /// From SQL Server, use command "select * from sys.sysprocesses where dbid=db_id(databaseName)" 
        /// to view active connectin instance count on the mean time when console is
        /// running here.
        /// 1. When select is executed around connection counts achieved around 55, then run stops.
        /// 2. Wait around 30 seconds, run "select * from sys.sysprocesses where dbid=db_id(databaseName)"
        ///    from SQL Server, the count decrease to less the beginning time.The less time the this 
        ///    program runs, the less decrease count back. 
        /// </summary>
        public static void TestNoExplicConnClosing()
        {
            // Each iteration creates a context that is never disposed, so connections are left for
            // the pool and finalizers to reclaim.
            int testTimes = 500;

            for (int j = 0; j < testTimes; j++)
            {
                EntityContext context = new EntityContext();
                ObjectSet<AnalyteDO> AnayteList = context.Analytes;
                Console.WriteLine("anayte count {0}", AnayteList.Count());
            }

        }

        /// <summary>
        /// Test select with explicit context disposal, select connection instance should not leak open 
        /// when Test is running no matter how long the time. Connection open until disposal
        /// then immediately closed
        /// </summary>
        public static void TestUsingDisposalContext()
        {
            int testTimes = 500;

            for (int j = 0; j < testTimes; j++)
            {
                EntityContext context = new EntityContext();

                ObjectSet<AnalyteDO> AnayteList = context.Analytes;
                Console.WriteLine("anayte count {0}", AnayteList.Count());
                // Disposing each context inside the loop releases its connection before the next
                // iteration opens one.
                context.Dispose();
            }

        }

        /// <summary>
        /// Test accessor not explicit disposal data accessor instace. Select/insert
        /// related tables so as to make open connection lasting long time. Open connection instance is around
        /// 300-500 
        /// </summary>
        public static void TestDataAccessorNoDisposal()
        {
            // Every iteration does a read and an insert through an undisposed accessor, so open
            // connections pile up faster than in the read-only tests.
            int testTimes = 2000; //big enougth  to meet opened connection instance around 1000 or more

            for (int j = 0; j < testTimes; j++)
            {
                DataAccessor dataAccessor = new DataAccessor();

                IQueryable<AnalyteDO> AnayteList = dataAccessor.LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges);
                Console.WriteLine("anayte count {0}", AnayteList.Count());

                // Each run adds 2000 audit trail rows; the timestamp in Detail tells the rows
                // apart.
                AuditTrailDO  auditTrail = new AuditTrailDO()
                { 
                    FunctionType = "test",
                    Detail = "some test for connnection pool" + DateTime.Now.ToString()
                };
                dataAccessor.SaveChanges(auditTrail);
            }
            
        }

        /// <summary>
        /// Opened connection instance around 40, prove each time when DataAccessor object is called, 
        /// some id retrival connection instances are kept open as test run. Also a small of amount of 
        /// connection instances around 6 to 8 are reused. Most of the instances are kept open- which
        /// is not good to enlarge 4 insert call.  Before  the time 2012-3-28, the behavior didn't 
        /// exist. Connection is disposed right after db interaction  
        /// NOTE: from DataAccessor new behavior, each tranaction connection is closed immediately.
        /// </summary>
        public static void TestDataAccessorWithDisposal()
        {
            int testTimes = 2000; //big enougth  to meet opened connection instance around 1000 or more

            for (int j = 0; j < testTimes; j++)
            {
                DataAccessor dataAccessor = new DataAccessor();

                IQueryable<AnalyteDO> AnayteList = dataAccessor.LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges);
                Console.WriteLine("anayte count {0}", AnayteList.Count());
                // Disposing per iteration is what this test compares against the undisposed
                // variant.
                dataAccessor.Dispose();
            }

        }

    }
}
