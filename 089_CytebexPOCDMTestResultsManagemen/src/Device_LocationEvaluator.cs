/*
 * Decides which stored device a merged test record belongs to and copies that device's keys onto
 * the target record. The EVVETIA evaluator finds the device by the source record's serial ID. If
 * none exists, it creates and saves a placeholder device at the Unassigned location, using the
 * Pegasus or Gemini model. The model and location IDs are looked up once and kept in static fields
 * for all later calls.
 */
using System.Data.Objects;
using System.Linq;

using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    abstract class DeviceAndLocationEvaluator
    {
        abstract internal bool Evaluate(TestRecordDO fromRec, TestRecordDO toRec, IDataAccessSearch da);
    }

    class EVVETIADeviceAndLocationEvaluator : DeviceAndLocationEvaluator
    {
        /// <summary>
        /// -1 means not loaded yet. _LoadDefaultData fills these fields on the first Evaluate call,
        /// and every instance shares them.
        /// </summary>
        private static long _DevicePegasusModelPKID = -1;
        private static long _DeviceGeminiModelPKID = -1;
        private static long _UnassignedLocPKID = -1;

        internal override bool Evaluate(TestRecordDO fromRec, TestRecordDO toRec, IDataAccessSearch da)
        {
            bool success = false;
            _LoadDefaultData(da);

            // Matched only by serial ID; when several devices share a serial, the first match is
            // used.
            DeviceDO deighborDev = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.SerialID == fromRec.Device.SerialID).FirstOrDefault();

            LocationIDSet neighborDevLocIDs = null;
            if (deighborDev == null)
            {
                neighborDevLocIDs = LocationMgr.GetLocationIDSet(_UnassignedLocPKID);

                // Any model name other than Pegasus, including unknown names, gets the Gemini
                // model ID.
                deighborDev = new DeviceDO()
                {
                    SerialID = fromRec.Device.SerialID,
                    Name = DeviceConstants.TempDevicName,
                    FacilityPKID = neighborDevLocIDs.FacilityuPKID,
                    DeptPKID = neighborDevLocIDs.DeptPKID,
                    LocationPKID = _UnassignedLocPKID,
                    DeviceModelPKID = fromRec.Device.DeviceModel.Name == "Pegasus" ? _DevicePegasusModelPKID : _DeviceGeminiModelPKID
                };
                deighborDev.SetState(DOState.NEW, true);
                da.SaveChanges(deighborDev);
            }
            else
            {
                // .Value throws if the stored device has no location key.
                neighborDevLocIDs = LocationMgr.GetLocationIDSet(deighborDev.LocationPKID.Value);
            }

            toRec.Device = deighborDev;
            toRec.DeviceModelPKID = deighborDev.DeviceModelPKID;
            // the device's own location key: a device made just above has no Location loaded
            toRec.LocationPKID = deighborDev.LocationPKID;
            toRec.DeptPKID = neighborDevLocIDs.DeptPKID;
            toRec.FacilityPKID = neighborDevLocIDs.FacilityuPKID;
            // Every path that completes returns true; a failed lookup surfaces as an exception
            // instead.
            success = true;

            return success;
        }

        protected static void _LoadDefaultData(IDataAccessSearch da)
        {
            if (_DevicePegasusModelPKID == -1)
            {
                // First throws when no matching row exists, so models named Pegasus and Gemini and
                // a location named Unassigned must be stored before any evaluation.
                _DevicePegasusModelPKID = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "Pegasus").First().ID;
            }

            if (_DeviceGeminiModelPKID == -1)
            {
                _DeviceGeminiModelPKID = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "Gemini").First().ID;
            }

            if (_UnassignedLocPKID == -1)
            {
                _UnassignedLocPKID = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "Unassigned").First().ID;
            }
        }
    }
}
