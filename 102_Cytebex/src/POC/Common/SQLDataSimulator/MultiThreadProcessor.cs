/*
 * Runs simulation tasks, each as many times as its Count, with the repetitions of one task
 * executed in parallel. Execute with several tasks handles them one after another, so tasks never
 * overlap, only their own repetitions. Each repetition is timed and logged. Any exception is
 * caught and queued so the other repetitions keep going, and the queue is printed once all
 * repetitions have finished. The completed-run counter is static and shared by every call.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <remarks>
    /// For execution of MultiThread Parallel Processing.
    /// </remarks>
    internal class MultiThreadProcessor
    {
        /// <summary>
        /// Set to the number of tasks in the latest multi-task call.
        /// </summary>
        private static int _totalUniqueTasks = 0;
        /// <summary>
        /// Updated only through Interlocked because parallel iterations increment it at once; it is
        /// never reset, so it counts runs across all Execute calls.
        /// </summary>
        private static int _taskCompleted = 0;
        public static void Execute(params ISimulationTask[] simTasks)
        {
            _totalUniqueTasks = simTasks.Length;
            foreach (var sim in simTasks)
            {
                Execute(sim);
            }
        }

        public static void Execute(ISimulationTask simTask)
        {
			// Thread-safe queue, since several iterations may fail at the same time.
			var exceptions = new ConcurrentQueue<Exception>();
            System.DateTime dttaskStart = System.DateTime.Now;
            System.DateTime dttaskEnd = System.DateTime.Now;

            Console.WriteLine("Started:" + dttaskStart.ToString());

            // A value of -1 places no limit on how many iterations run concurrently.
            var parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = -1 };
			// The array exists only to give Count iterations; its values are unused, so Count 0
			// gives no runs, and a negative Count makes the array allocation throw.
			Parallel.ForEach(new int[simTask.Count], parallelOptions, num =>
            {
                try
                {
                    System.DateTime dttaskStart1 = System.DateTime.Now;
                    Console.WriteLine("Started:{0}  Time:{1} ", simTask.Description,  dttaskStart1);
                    simTask.Run();
                    System.DateTime dttaskEnd1 = System.DateTime.Now;

                    TimeSpan diff = dttaskEnd1.Subtract(dttaskStart1);
                    string diffSeconds = dttaskEnd1.Subtract(dttaskStart1).TotalSeconds.ToString();
                    Console.WriteLine("Finished:{0}  Time:{1} ElapsedSeconds:{2}", simTask.Description, dttaskEnd1,  diffSeconds);
                    System.Threading.Interlocked.Increment(ref _taskCompleted);
                    Console.WriteLine("Total Tasks Finished:{0}", _taskCompleted);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception " + ex.ToString() + ")" + ex.ToString() + ex.StackTrace.ToString());
                    exceptions.Enqueue(ex);
                }
            }); 

            Console.WriteLine("-----------------------Exceptions(Start)----------------------------------");
            int ix = 0;
            Exception ex1;
            // Parallel.ForEach has returned by now, so nothing else touches the queue while it is
            // drained; ix numbers the exceptions from 0.
            while (exceptions.Count > 0)
            {
                if (exceptions.TryDequeue(out ex1))
                {
                    Console.WriteLine("Exception " + ix.ToString() + ")" + ex1.ToString() + ex1.StackTrace.ToString());
                }
                ix++;
            }
            Console.WriteLine("-----------------------Exceptions(End)-----------------------------------");

        }
    }
}
