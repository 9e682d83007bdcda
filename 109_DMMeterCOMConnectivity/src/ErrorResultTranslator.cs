/*
 * Turns an error result from a meter into a test record, then makes sure the record's operator and
 * device exist and stores the error as a device event. Translate gives a missing assay type the
 * value "G" before the shared translation runs. Each persistence step opens its own data accessor.
 * The event step looks the device up by the DTO's serial number, so a device that PersistDevice
 * inserted under a matching serial ID is found in the same call; if no device is found, no event
 * is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.OperatorManagement;
using System.Linq.Expressions;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.AppCacheMgmt;


namespace DM.MeterCOMConnectivity
{
    /// <summary>
    /// This class translates an error ResultDTO into a test record DO and
    /// persists the related operator, device and device events.
    /// </summary>
    public class ErrorResultTranslator : CommonResultTranslator
    {
        public override TestRecordDO Translate(ResultDTO dto)
        {
            TraceLog.LogInfo("", "!!! CONFIRM TESTYPE 'E' SHOWS CORRECTLY and remove this line  ===== TEST ONLY - ErrorResultTranslator class has overrides to force a result value!!!! ");
            // Only null is replaced; an empty assay type passes through unchanged.
            dto.AssayType = dto.AssayType ?? "G";
            TestRecordDO record = _TranslateCommonAttr(dto);

            // The operator is handled before the device, and both use the translated record rather
            // than the raw DTO.
            PersistOperator(record);
            PersistDevice(record);

            ProcessDeviceEvents(dto);

            return record;
        }



        private void PersistOperator(TestRecordDO record)
        {
            OperatorMgr operatorMgr = new OperatorMgr();
            bool isAddedOperator = false;
            using (DataAccessor dbAccess = new DataAccessor() )
            {
                // The out flag is true only when this call created a new operator.
                operatorMgr.CreateCertificate4DeviceCreatedOperator(dbAccess, record.Operator.FirstName, record.Operator.MiddleName,
                            record.Operator.LastName, record.Operator.Code, record.Device, out isAddedOperator);
                if (isAddedOperator)
                {
                    // The operator cache is refreshed only after a new operator is added, so known
                    // operators cost no cache reload.
                    AppCacheMgr.GetInstance().RefreshOperatorCache();
                }
            }
        }



        private void PersistDevice(TestRecordDO record)
        {
            using (DataAccessor dbAccess = new DataAccessor())
            {
                // A device is created only when none has this serial ID, so repeated errors from
                // the same meter do not add duplicate rows.
                DeviceDO deviceDO = dbAccess.LoadQuery<DeviceDO>().FirstOrDefault(c => c.SerialID == record.Device.SerialID);
                if (deviceDO == null)
                {
                    // First throws InvalidOperationException if no "Pegasus" model or "Unassigned"
                    // location exists, and the device is then not saved.
                    long deviceModelPKID = dbAccess.LoadQuery<DeviceModelDO>().First(c => c.Name == "Pegasus").ID;
                    long unAssignedLocationPKID = dbAccess.LoadQuery<LocationDO>().First(c => c.Name == "Unassigned").ID;
                    // The location ID set supplies the facility and department keys for the new
                    // device.
                    LocationIDSet locationIDSet = LocationMgr.GetLocationIDSet(unAssignedLocationPKID);

                    //need to add in the device
                    deviceDO = new DeviceDO()
                    {
                        SerialID = record.Device.SerialID,
                        Name = DeviceConstants.TempDevicName,
                        FacilityPKID = locationIDSet.FacilityuPKID,
                        DeptPKID = locationIDSet.DeptPKID,
                        LocationPKID = unAssignedLocationPKID,
                        DeviceModelPKID = deviceModelPKID
                    };
                    // Marking the object New makes SaveChanges insert it rather than update it.
                    deviceDO.SetState(DOState.New);
                    dbAccess.SaveChanges(deviceDO);
                }
            }
        }

        private void ProcessDeviceEvents(ResultDTO dto)
        {
            List<DeviceEventDTO> deviceEvents = new List<DeviceEventDTO>();

            DeviceEventDTO deviceEvent = new DeviceEventDTO();

            using (DataAccessor dbAccess = new DataAccessor())
            {
                DeviceDO deviceDO = dbAccess.LoadQuery<DeviceDO>().FirstOrDefault(c => c.SerialID == dto.SerialNumber);
                if (deviceDO != null)
                {
                    // The lookup key combines the device's model ID with the error number, so the
                    // same error number can map to different causes on different models.
                    string cacheKey = CachedQCCLookupDTO.GenerateDTOKey(deviceDO.DeviceModel.ID, dto.ErrorNumber.ToString());
                    CachedQCCLookupDTO cachedQCCLookup = AppCacheMgr.GetInstance().GetCachedQCCLookupByKey(cacheKey);
                    if (cachedQCCLookup != null)
                    {
                        deviceEvent.EventType = cachedQCCLookup.Type;
                        // For example, error 12 with cause "Low battery" gives the description
                        // "12-Low battery".
                        deviceEvent.Description = dto.ErrorNumber + "-" + cachedQCCLookup.Cause;
                     }
                    else
                    {
                        // Without a lookup entry, the event type is left at its default and the
                        // description is the bare error number.
                        deviceEvent.Description = dto.ErrorNumber.ToString();
                    }
                    deviceEvent.SeverityCode = dto.Severity.ToString();
                    deviceEvent.OperatorID = dto.OperatorID;
                    deviceEvent.EventTime = dto.TestDTT;

                    deviceEvents.Add(deviceEvent);

                    string errMsg = "";
                    DeviceManager deviceManager = new DeviceManager();
                    // The list holds the single event and is stored under the device's primary
                    // key, not its serial ID.
                    deviceManager.PersistDeviceEvents(deviceEvents, deviceDO.ID, out errMsg);

                }
            }

        }  
    }
}
