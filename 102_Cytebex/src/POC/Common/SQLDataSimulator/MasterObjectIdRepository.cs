/*
 * Caches the IDs of all test types, operators, orders, devices, patient ADT records and patients
 * in one process-wide singleton, so simulator code can pick keys that already exist. The entities
 * are loaded once, when the static instance is first created, and are never refreshed. The
 * properties return the live lists, so any caller that edits one changes the shared cache for
 * every other caller.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Data.Objects;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class MasterObjectIdRepository
    {

        /// <summary>
        /// Static initializers run in textual order. This field must stay above _instance, or _da
        /// would still be null when the constructor queries through it.
        /// </summary>
        private static DataAccessor _da = DataAccessor.GetInstance();
        private static MasterObjectIdRepository _instance = new MasterObjectIdRepository();

        private List<long> _listofPatientIds = new List<long>();
        private List<long> _listofPatientADTIds = new List<long>();
        private List<long> _listofOperatorIds = new List<long>();
        private List<long> _listofDeviceIds = new List<long>();
        private List<long> _listOfOrderIds = new List<long>();
        private List<long> _listOfTestTypeIds = new List<long>();

        /// <summary>
        /// Each loader appends only to its own list. Their order has no effect on the results, and
        /// because the constructor runs once, no ID is added twice.
        /// </summary>
        private MasterObjectIdRepository()
        {
            _LoadPatientADTIds();
            _LoadOperatorIds();
            _LoadDeviceIds();
            _LoadOrderIds();
            _LoadTestTypeIds();
            _LoadPatientIds();

        }

        /// <summary>
        /// Returns the cached list itself, not a copy.
        /// </summary>
        public List<long> PatientIds
        {
            get { return _listofPatientIds; }
        }

        public List<long> PatientADTIds
        {
            get { return _listofPatientADTIds; }
        }

        public List<long> OperatorIds
        {
            get { return _listofOperatorIds; }
        }

        public List<long> DeviceIds
        {
            get { return _listofDeviceIds; }
        }

        public List<long> OrderIds
        {
            get { return _listOfOrderIds; }
        }

        public List<long> TestTypeIds
        {
            get { return _listOfTestTypeIds; }
        }



        public static MasterObjectIdRepository Instance
        {
            get { return _instance; }
        }


        /// <summary>
        /// ToList runs the whole query before the loop. An empty table leaves the list empty rather
        /// than failing.
        /// </summary>
        private void _LoadTestTypeIds()
        {
            List<TestTypeDO> filters = _da.LoadQuery<TestTypeDO>(MergeOption.OverwriteChanges).ToList();
            foreach (var test in filters)
            {
                _listOfTestTypeIds.Add(test.ID);
            }
        }

        private void _LoadOperatorIds()
        {
            List<OperatorDO> filters = _da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).ToList();
            foreach (var ops in filters)
            {
                _listofOperatorIds.Add(ops.ID);
            }
        }

        private void _LoadOrderIds()
        {
            List<OrderDO> filters = _da.LoadQuery<OrderDO>(MergeOption.OverwriteChanges).ToList();
            foreach (var order in filters)
            {
                _listOfOrderIds.Add(order.ID);
            }
        }

        private void _LoadDeviceIds()
        {
            List<DeviceDO> filters = _da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).ToList();
            foreach (var device in filters)
            {
                _listofDeviceIds.Add(device.ID);
            }
        }

        private void _LoadPatientADTIds()
        {
            List<PatientADTDO> filters = _da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).ToList();
            foreach (var patient in filters)
            {
                _listofPatientADTIds.Add(patient.ID);
            }
        }

        private void _LoadPatientIds()
        {
            List<PatientDO> filters = _da.LoadQuery<PatientDO>(MergeOption.OverwriteChanges).ToList();
            foreach (var patient in filters)
            {
                _listofPatientIds.Add(patient.ID);
            }
        }

    }
}
