/*
 * Loads the first name, last name, state, street and town lists once, in the private constructor
 * run by the first Instance call under the lock. The properties have private setters, though the
 * lists themselves can still be changed. Read is also called directly by Randomizer for lists not
 * kept here.
 */
using System.Collections.Generic;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <summary>
    /// The raw data lists the simulation picks names and addresses from, one entry a line in the
    /// files of Constants.DB_RAW_DATA_PATH, read once on first use.
    /// </summary>
    public class RawDataRepository
    {
        private static readonly object _lock = new object();
        private static RawDataRepository _instance;

        public static RawDataRepository Instance
        {
            get
            {
                lock (_lock)
                {
                    return _instance ?? (_instance = new RawDataRepository());
                }
            }
        }

        public List<string> FemaleNames { get; private set; }
        public List<string> MaleNames { get; private set; }
        public List<string> LastNames { get; private set; }
        public List<string> States { get; private set; }
        public List<string> Streets { get; private set; }
        public List<string> Towns { get; private set; }

        /// <summary>
        /// If any read throws, _instance stays null and the next Instance call tries again from the
        /// start.
        /// </summary>
        private RawDataRepository()
        {
            FemaleNames = Read(Constants.FEMALE_FIRST_NAMES_FILE);
            MaleNames = Read(Constants.MALE_FIRST_NAMES_FILE);
            LastNames = Read(Constants.LAST_NAMES_FILE);
            States = Read(Constants.STATE_FILE);
            Streets = Read(Constants.STREET_FILE);
            Towns = Read(Constants.TOWN_FILE);
        }

        internal static List<string> Read(string fileName)
        {
            // File names are joined to DB_RAW_DATA_PATH with a backslash, so "x.txt" under "data"
            // becomes "data\x.txt".
            return Utility.ReadFile(Constants.DB_RAW_DATA_PATH + @"\" + fileName);
        }
    }
}
