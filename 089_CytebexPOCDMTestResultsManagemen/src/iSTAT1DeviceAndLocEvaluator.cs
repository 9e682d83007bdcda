/*
 * Resolves device and location for an i-STAT test record. A DL device whose computer name equals
 * the record's test location is looked up as a possible location source. The reporting device is
 * found by serial number or, when missing, created as an i-STAT300 placeholder in the Unassigned
 * location and saved. The record gets that device and its model. Its location comes from the DL
 * device when the reporting type is GetLocFromTest and a DL device was found; otherwise it comes
 * from the reporting device. Department and facility keys are then taken from the device's
 * location key.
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
    class iSTAT1DeviceAndLocEvaluator : DeviceAndLocationEvaluator
    {
        internal override bool Evaluate(TestRecordDO fromRec, TestRecordDO toRec, IDataAccessSearch da)
        {
            bool retVal = false;
            DeviceDO targetDevice = null;
            DeviceModelDO deviceModel = null;
            LocationDO unassignedLoc = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "Unassigned").FirstOrDefault();

            // A null or empty test location skips the DL lookup, leaving targetDevice null, so the
            // reporting device's own location is used below.
            if (fromRec.TestLocation != null && fromRec.TestLocation != "")
            {
                targetDevice = da.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ComputerName == fromRec.TestLocation && c.DeviceModel.Name == "i-STATDL").FirstOrDefault();
            }
            else if (targetDevice != null)
            {
                toRec.TestLocation = targetDevice.Location.Name;
            }


            DeviceDO tempDevice = da.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.SerialID == fromRec.Device.SerialID).FirstOrDefault();

            if (tempDevice == null)
            {
                // First throws if no model named i-STAT300 exists.
                deviceModel = da.LoadQuery<DeviceModelDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "i-STAT300").First();
                tempDevice = new DeviceDO
                {
                    SerialID = fromRec.Device.SerialID,
                    Name = DeviceConstants.TempDevicName,
                    LocationPKID = unassignedLoc.ID,
                    DeviceModelPKID = deviceModel.ID,

                };
                tempDevice.SetState(DOState.Created, true);
                da.SaveChanges(tempDevice);
            }

            toRec.Device = tempDevice;
            toRec.DeviceModelPKID = tempDevice.DeviceModelPKID;

            if (tempDevice.ReportingType == (int)DeviceReportingTypes.GetLocFromTest && targetDevice != null)
            {
                toRec.Location = targetDevice.Location;

            }
            else
            {
                toRec.Location = tempDevice.Location;
            }

            if (toRec.Location != null)
            {
                long locPKID = toRec.Device.LocationPKID.Value;
                LocationIDSet ids = LocationMgr.GetLocationIDSet(locPKID);

                toRec.DeptPKID = ids.DeptPKID;
                toRec.FacilityPKID = ids.FacilityuPKID;
            }
            retVal = true;
            return retVal;
        }
    }

}
