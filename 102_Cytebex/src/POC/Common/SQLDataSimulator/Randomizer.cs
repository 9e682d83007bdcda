/*
 * Serves random values to the data simulator from one lazily created instance, guarded by a single
 * static lock. InitSeed must fill the name queues before GetUniqueFemaleName or GetUniqueMaleName
 * is called, and each name is handed out once. Medical record IDs come from a counter, while
 * codes, phone numbers, zip codes and list picks come from one shared Random. The race and
 * clinical assessment lists are read from raw data files on first pick and kept.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Common.SQLDataEntity.Test;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <summary>
    /// The simulation's one random source, shared by its threads: random numbers, dates, codes and
    /// picks from the raw data, and the unique names and medical record IDs InitSeed prepares.
    /// </summary>
    public class Randomizer
    {
        private static readonly object _lock = new object();
        private static Randomizer _instance;

        public static Randomizer Instance
        {
            get
            {
                lock (_lock)
                {
                    // Creating the instance under the lock means concurrent first calls still
                    // share one instance.
                    return _instance ?? (_instance = new Randomizer());
                }
            }
        }

        private readonly Random _random = new Random();
        private readonly Queue<string> _femaleNames = new Queue<string>();
        private readonly Queue<string> _maleNames = new Queue<string>();
        private List<string> _races;
        private List<string> _clinAssessments;
        /// <summary>
        /// Starts at the current time in whole seconds so runs start from different values; a start
        /// of 1000 gives "MR1001" first.
        /// </summary>
        private long _medicalRecordId = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;

        /// <summary>
        /// Prepares the given numbers of distinct female and male "First Last" names.
        /// </summary>
        public void InitSeed(int femaleCount, int maleCount)
        {
            var female = new GenerateUniqueFemaleNames(femaleCount);
            female.Run();
            var male = new GenerateUniqueMaleNames(maleCount);
            male.Run();
            // The generators run outside the lock and only the enqueueing is locked. Calling
            // InitSeed again appends names rather than replacing them.
            lock (_lock)
            {
                female.Names.ForEach(_femaleNames.Enqueue);
                male.Names.ForEach(_maleNames.Enqueue);
            }
        }

        public AutoDataGenName GetUniqueFemaleName()
        {
            return _NextName(_femaleNames);
        }

        public AutoDataGenName GetUniqueMaleName()
        {
            return _NextName(_maleNames);
        }

        public string GetUniqueMedicalRecordId()
        {
            lock (_lock)
            {
                // The counter is incremented inside the lock so two threads never get the same ID.
                return "MR" + (++_medicalRecordId);
            }
        }

        public string PickMedicalRecordId()
        {
            // Gives seven digits, MR1000000 to MR9999999, and unlike GetUniqueMedicalRecordId it
            // may repeat.
            return "MR" + GetRandomNumber(1000000, 10000000);
        }

        public string GenRandomCode()
        {
            return "T" + GetRandomNumber(100000, 1000000);
        }

        public string GenRandomPhoneNumber()
        {
            // Upper bounds are exclusive, so the first two parts run 200 to 999 and the last 1000
            // to 9999.
            return string.Format("{0}-{1}-{2}", GetRandomNumber(200, 1000), GetRandomNumber(200, 1000), GetRandomNumber(1000, 10000));
        }

        public string PickZipCode()
        {
            return GetRandomNumber(10000, 100000).ToString();
        }

        public int PickRandNumber()
        {
            return GetRandomNumber(1, 10000);
        }

        public string PickRandomRace()
        {
            return PickOne(_races ?? (_races = RawDataRepository.Read(Constants.RACE_FILE)));
        }

        public string PickRandomClinAssessment()
        {
            return PickOne(_clinAssessments ?? (_clinAssessments = RawDataRepository.Read(Constants.CLIN_ASSESS_FILE)));
        }

        public string PickRandomSource()
        {
            return TestConstants.PatientDataInputType;
        }

        /// <summary>
        /// A number from min up to, but not including, max.
        /// </summary>
        public int GetRandomNumber(int min, int max)
        {
            lock (_lock)
            {
                return _random.Next(min, max);
            }
        }

        public DateTime GetRandomDate(DateTime from, DateTime to)
        {
            double fraction;
            lock (_lock)
            {
                // Only the draw is locked. A span of 10 days with fraction 0.5 gives from plus 5
                // days, and to itself is never returned since NextDouble stays below 1.
                fraction = _random.NextDouble();
            }
            return from.AddTicks((long)((to - from).Ticks * fraction));
        }

        public T PickOne<T>(List<T> list)
        {
            // An empty list gives Next(0, 0) = 0, and the index then throws
            // ArgumentOutOfRangeException.
            return list[GetRandomNumber(0, list.Count)];
        }

        private static AutoDataGenName _NextName(Queue<string> names)
        {
            string fullName;
            lock (_lock)
            {
                // Dequeue throws InvalidOperationException when the queue is empty, either before
                // InitSeed or after every name is used.
                fullName = names.Dequeue();
            }
            // First is the text before the first space and Last the text after the last, so middle
            // parts are dropped. A name with no space gives the same word for both.
            string[] parts = fullName.Split(' ');
            return new AutoDataGenName { First = parts[0], Last = parts[parts.Length - 1] };
        }
    }
}
