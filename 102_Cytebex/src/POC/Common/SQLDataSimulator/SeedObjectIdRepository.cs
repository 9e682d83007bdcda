/*
 * Caches the IDs of existing patient ADT, operator, device, test record and audit trail rows, and
 * returns one at random on request. The private constructor fills all five arrays when the static
 * _instance is created at type initialization, so the database is read once and later picks only
 * index into memory. The arrays are never refreshed, so rows added or deleted afterwards are not
 * reflected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    //
    //  Params: SeedObject-, Repository
    //
    public class SeedObjectIdRepository
    {
        public static SeedObjectIdRepository Instance
        {
            get
            {
                return _instance;
            }
        }

        /*
         * The Seed Object Names/Ids Repository have to be loaded from DB
         */
        public long getRandomPatientADTID()
        {
            // Random.Next excludes its upper bound, so indexes run from 0 to Length-1. With an
            // empty array, Next returns 0 and the indexing throws IndexOutOfRangeException.
            int randomIndex = _random.Next(0, _patientADTIDs.Length);
            return _patientADTIDs[randomIndex];
        }

        public long getRandomOperatorID()
        {
            int randomIndex = _random.Next(0, _operatorIDs.Length);
            return _operatorIDs[randomIndex];
        }

        public long getRandomDeviceID()
        {
            int randomIndex = _random.Next(0, _deviceIDs.Length);
            return _deviceIDs[randomIndex];
        }

        public long getRandomSeedTestRecordID()
        {
            int randomIndex = _random.Next(0, _seedTestRecordIDs.Length);
            return _seedTestRecordIDs[randomIndex];
        }
        public long getRandomSeedAuditTrailRecordID()
        {
            int randomIndex = _random.Next(0, _seedAuditTrailRecordIDs.Length);
            return _seedAuditTrailRecordIDs[randomIndex];
        }

        //Privates
        private long[] _patientADTIDs;
        private long[] _operatorIDs;
        private long[] _deviceIDs;
        private long[] _seedTestRecordIDs;
        private long[] _seedAuditTrailRecordIDs;
        /// <summary>
        /// Static initializers run in text order, so _random and _da exist before _instance's
        /// constructor uses them. Moving _instance above them would leave _da null while the arrays
        /// load.
        /// </summary>
        static private Random _random = new Random();
        static private DataAccessor _da = DataAccessor.GetInstance();
        static private SeedObjectIdRepository _instance = new SeedObjectIdRepository();

        private SeedObjectIdRepository()
        {
            _LoadPatientADTIDs();
            _LoadOperatorIDs();
            _LoadDeviceIDs();
            _LoadSeedTestRecordIDs();
            _LoadSeedAuditTrailRecordIDs();
        }

        
        private void _LoadOperatorIDs()
        {
            List<OperatorDO> queryResult = _da.LoadQuery<OperatorDO>().ToList();
            List<long> IDs = new List<long>();
            foreach (OperatorDO opDO in queryResult)
            {
                IDs.Add(opDO.ID);
            }
            _operatorIDs = IDs.ToArray();
        }

        private void _LoadDeviceIDs()
        {
            // Only devices whose DeviceModelPKID equals 3 are kept, so getRandomDeviceID never
            // returns any other device model.
            List<DeviceDO> queryResult = _da.LoadQuery<DeviceDO>().Where(c => c.DeviceModelPKID == 3).ToList();
            List<long> IDs = new List<long>();
            foreach (DeviceDO dvDO in queryResult)
            {
                IDs.Add(dvDO.ID);
            }
            _deviceIDs = IDs.ToArray();
        }

        private void _LoadPatientADTIDs()
        {
            List<PatientADTDO> queryResult = _da.LoadQuery<PatientADTDO>().ToList();
            List<long> IDs = new List<long>();
            foreach (PatientADTDO ptADTDO in queryResult)
            {
                IDs.Add(ptADTDO.ID);
            }
            _patientADTIDs = IDs.ToArray();
        }

        private void _LoadSeedTestRecordIDs()
        {
            // The seeds are the 99 lowest test record IDs. Ordering by ID before Take keeps the
            // chosen set stable, and a table with fewer rows just gives a shorter array.
            List<TestRecordDO> queryResult = _da.LoadQuery<TestRecordDO>().OrderBy<TestRecordDO,Int64>(c=>c.ID).Take(99).ToList();
            List<long> IDs = new List<long>();
            foreach (TestRecordDO testDO in queryResult)
            {
                IDs.Add(testDO.ID);
            }
            _seedTestRecordIDs = IDs.ToArray();
        }

        private void _LoadSeedAuditTrailRecordIDs()
        {
            // The audit trail seeds are the 100 lowest IDs; AuditTrailRecord picks one of these
            // rows to copy.
            List<AuditTrailDO> queryResult = _da.LoadQuery<AuditTrailDO>().OrderBy<AuditTrailDO, Int64>(c => c.ID).Take(100).ToList();
            List<long> IDs = new List<long>();
            foreach (AuditTrailDO atDO in queryResult)
            {
                IDs.Add(atDO.ID);
            }
            _seedAuditTrailRecordIDs = IDs.ToArray();
        }
    }
}
