/*
 * Splits a requested record count across six threads that all call CreateRecords on one shared
 * ADORecordSimulator, which the constructor builds and initializes before Start launches the
 * threads.
 */
using System;
using System.Threading;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class SpeedSimMgr
    {
        private static int ThreadPoolSize = 6 ;

        private ADORecordSimulator sim;

        public SpeedSimMgr (int count)
        {
            Console.WriteLine("Total count to generate: " + count.ToString()) ;

            // Integer division means a count of 100 passes 16, and the remainder of 4 is not
            // passed on.
            sim = new ADORecordSimulator (count/ThreadPoolSize) ;
            sim.Init ( ) ;
        }

        public void Start ( )
        {
            
            for ( int i = 0 ; i < ThreadPoolSize ; i++ )
            {
                Console.WriteLine ( "new thread created No: " + i ) ;

                Thread _thread1 = new Thread ( sim.CreateRecords ) {Priority = ThreadPriority.Highest} ;
                _thread1.Start ( ) ;
            }

        }
    }
}
