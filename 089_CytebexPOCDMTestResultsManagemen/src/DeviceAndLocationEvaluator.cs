/*
 * Resolves the device a test record came from and copies the device, model, location, department
 * and facility keys onto the target record. The device is looked up by serial number. When none
 * exists, a placeholder is created and saved before use: it gets the temporary device name, the
 * location named Unassigned and a model picked by the subclass. The Bulldog subclass picks the
 * model named IVIS-Hem. The model and location keys live in static fields, so every subclass
 * shares them.
 */
#region NameSpaces

using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.LocationManagement;

#endregion

namespace Cytebex.POC.DM.TestResultsManagement
{
    abstract class DefaultDeviceAndLocationEvaluator : DeviceAndLocationEvaluator
    {
        protected abstract long _GetDeviceModelPKID(IDataAccessSearch da);

        internal override bool Evaluate(TestRecordDO fromRec, TestRecordDO toRec, IDataAccessSearch da)
        {
            DeviceDO tempDevice = null;
            // _Init has to run before the lookup so the static model and location keys are filled
            // in case a new device must be created.
            _Init(da);
            tempDevice = da.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.SerialID == fromRec.Device.SerialID).FirstOrDefault();

            if (tempDevice == null)
            {
                tempDevice = new DeviceDO
                {
                    SerialID = fromRec.Device.SerialID,
                    Name = DeviceConstants.TempDevicName,
                    LocationPKID = _UnassignedLocPKID,
                    DeviceModelPKID = _DeviceModelPKID,

                };
                tempDevice.SetState(DOState.Created, true);
                da.SaveChanges(tempDevice);
            }

            toRec.Device = tempDevice;
            toRec.DeviceModelPKID = tempDevice.DeviceModelPKID;
            toRec.LocationPKID = tempDevice.Location.ID;

            // Department and facility are set only when a location key exists, and are derived
            // from it through LocationMgr.
            if (toRec.LocationPKID != null)
            {
                long locPKID = toRec.LocationPKID.Value;
                LocationIDSet ids = LocationMgr.GetLocationIDSet(locPKID);

                toRec.DeptPKID = ids.DeptPKID;
                toRec.FacilityPKID = ids.FacilityuPKID;
            }
            return true;
        }

        protected void _Init(IDataAccessSearch da)
        {
            if (_Inited) return;

            _DeviceModelPKID = _GetDeviceModelPKID(da);
            _UnassignedLocPKID = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).First(c => c.Name == "Unassigned").ID;
        }

        static long _DeviceModelPKID = -1;
        static long _UnassignedLocPKID = -1;
        static bool _Inited = false;
    }


    class BulldogDeviceAndLocationEvaluator : DefaultDeviceAndLocationEvaluator
    {
        protected override long _GetDeviceModelPKID(IDataAccessSearch da)
        {
            // First throws if no model named IVIS-Hem exists.
            return da.LoadQuery<DeviceModelDO>(System.Data.Objects.MergeOption.OverwriteChanges).First(c => c.Name == "IVIS-Hem").ID;
        }
    }




}
