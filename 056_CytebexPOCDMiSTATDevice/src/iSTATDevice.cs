/*
 * Stores i-STAT patient and QC test results. Both ProcessData and ProcessQCData first replace the
 * record's device with the stored i-STAT300 device matching its serial number, creating and saving
 * one when none exists. They then choose the record's location from the downloader whose computer
 * name matches the incoming one, or from the device's own location, depending on its reporting
 * type. After the result manager adds the record, the device's test count and location name are
 * updated, with the count parsed from the record key. DBException is logged and rethrown; other
 * exceptions pass through unlogged.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.Common.DataProvider;



namespace Cytebex.POC.DM.iSTATDevice
{
    /// <summary>
    /// i-STAT device handler.
    /// </summary>
    public class iStatDevice : IDevice
    {
        /// <summary>
        /// Compared as an int against DeviceDO.ReportingType: Physical takes the location from the
        /// downloader, Logical uses the location assigned to the device.
        /// </summary>
        public enum ReportingType
        {
            Physical = 0,
            Logical = 1
        }

        /// <summary>
        /// Fallback location name used when a device's named location or its downloader cannot be
        /// found; code here expects a location with this name to exist in the database.
        /// </summary>
        public static String UnknownLocation
        {
            get
            {
                return "Unassigned";
            }
        }

        private AuditTrailMgr _auditTrailMgr = new AuditTrailMgr();

        /// <summary>
        /// Create device DO
        /// </summary>
        public DeviceDO CreateDO()
        {

            DeviceDO deviceDO = new DeviceDO();
            return deviceDO;
        }

        /// <summary>
        /// Get the connectivity type of the device.
        /// </summary>
        public string GetConnectivityType()
        {
            return "DM.iSTATConnectivity";
        }


        public void ProcessQCData(DeviceDO notUsed, QCRecordDO record)
        {
            try
            {
                // Read before the record's device is replaced, because the stored or newly created
                // device may carry a different computer name than the incoming one.
                string IpAddress = record.TestRecord.Device.ComputerName;
                record.TestRecord.Device = _CreateDevicesWhenNecessary(record.TestRecord);
                if (record.TestRecord.Device.ReportingType == (int)ReportingType.Physical)
                    record.TestRecord.Location = _GetDownloaderLocation(IpAddress);
                else
                    record.TestRecord.Location = record.TestRecord.Device.Location;
                // LocationPKID is set from the chosen location so the key and the navigation
                // property agree before the record is added.
                record.TestRecord.LocationPKID = record.TestRecord.Location.ID;

                QCTestRecordMgr qctesVerifyMgr = new QCTestRecordMgr();

                // A null return from Add means nothing was stored, and then the device's test info
                // is left unchanged.
                if (qctesVerifyMgr.Add(record) != null)
                {
                    _LogInfo("i-STAT QC Test Result, count,  saved to database: " + record.TestRecord.RecordKey);
                    // note: i-STAT DL stack uses this value in RecordKey to indicate zero
                    //       test count is not available for QC
                    long? testCount = (record.TestRecord.Device.DeviceModel.Name == "i-STATDL") ? 0
                        : _GetTestCount(record.TestRecord.RecordKey);
                    String locationName = record.TestRecord.Location.Name;

                    DeviceManager devMgr = new DeviceManager();
                    // Updates the device found or created above, by ID, with the parsed count and
                    // the name of the location chosen for this record.
                    devMgr.UpdateDeviceTestInfo(record.TestRecord.Device.ID, testCount, locationName);
                }
            }
            catch (DBException dbe)
            {
                // Only DBException is logged here; DErrorDBException derives directly from
                // Exception, so a missing Unassigned location passes through this catch unlogged.
                TraceLog.LogException(ObjectNames.iSTATDevice, dbe);
                throw;
            }
        }

        private long _GetTestCount(string key)
        {
            long testCount = 0;

            // A null, empty or whitespace key returns 0 without any parsing attempt.
            if (key != null && !string.IsNullOrWhiteSpace(key) && !string.IsNullOrEmpty(key))
            {
                try
                {
                    string countText = key.Trim();
                    // The whole trimmed key is parsed when it has no space; with a space, parsing
                    // starts at index 15. For example, "  42 " parses to 42. A key shorter than 15
                    // characters that contains a space, or any non-numeric text, throws; the catch
                    // logs it and the count stays 0.
                    if (key.Contains(' '))
                        countText = key.Substring(15).Trim();
                    testCount = Convert.ToInt64(countText);

                }
                catch (Exception)
                {

                    _LogInfo("!!!! Cannot convert device test count from test result key data.");
                }
            }
            return testCount;
        }

        private DeviceDO _CreateDevicesWhenNecessary(TestRecordDO testRecord)
        {
            DeviceDO device;
            // Existing devices are looked up by serial number together with the i-STAT300 model
            // name, so a match returns early and no location lookup or creation happens.
            device = DeviceManager.FindDeviceBySerialNo(testRecord.Device.SerialID, "i-STAT300");
            if (device == null)
            {
                // Reads testRecord.Device.Location.Name, so the incoming device must carry a
                // location. An unknown name falls back to Unassigned, and DErrorDBException is
                // thrown if that is missing too.
                LocationDO loc = LocationMgr.FindLocationByName(testRecord.Device.Location.Name);
                if (loc == null)
                    loc = LocationMgr.FindLocationByName(UnknownLocation);
                if (loc == null)
                    throw new DErrorDBException(new Exception("Error: Missing Unassigned location data!"));
                if (loc.Name == UnknownLocation)
                {
                    DeviceDO device1 = LookupDownloader(testRecord.Device.ComputerName);
                    if (device1 == null)
                    {
                        device = DeviceManager.FindDeviceBySerialNo(testRecord.Device.SerialID, "i-STAT300");
                        loc = LocationMgr.FindLocationByName(UnknownLocation);
                    }
                    else
                        loc = LocationMgr.FindLocationByName(UnknownLocation);
                }

                // The location is looked up again by name, so the new device references the stored
                // location row whichever branch chose it.
                loc = LocationMgr.FindLocationByName(loc.Name);
                device = new DeviceDO();
                device.Location = loc;
                device.ID = 0;
                device.DeviceModel = DeviceManager.FindDeviceModelByName("i-STAT300");
                device.SerialID = testRecord.Device.SerialID;
                // New devices get fixed defaults: i-STAT300 model, unmanaged, active, a test count
                // of 1, a fresh SequenceNum and a name built from the model description and serial
                // number, e.g. description "X" and serial "123" give "X(123)".
                device.Port = "6004";
                device.HWVersion = string.Empty;
                device.SWVersion = testRecord.Device.SWVersion;
                device.SequenceNum = Guid.NewGuid();
                device.Description = device.DeviceModel.Description;
                device.Name = device.DeviceModel.Description + "(" + testRecord.Device.SerialID + ")";
                device.InProduction = "Y";
                device.Confirmed = true;
                device.OperationStartDate = DateTime.Now;
                device.DeviceRunHour = 0;
                device.ConditionStatus = "NEW";
                device.LocationType = Constants.LOCATION_LOCATION;
                device.DeviceTestCount = 1;
                device.WorkStatus = "ACTIVE";
                device.ConnectivityType = "iStatDEConnectivity";
                device.ConnectorType = "iStatDEConnector";
                device.DeviceModel.Managed = false;
                device.ComputerName = testRecord.Device.ComputerName;
                try
                {
                    DeviceManager mgr = new DeviceManager();
                    bool historyFlag = true;
                    string locInfo = string.Empty;
                    // The record's device is replaced by what CreateDevice returns, and that
                    // object is returned, so callers continue with the persisted device rather
                    // than the template.
                    testRecord.Device = mgr.CreateDevice(device, "System", out historyFlag, out locInfo, false);
                }
                catch (DBException dbe)
                {
                    _LogInfo(dbe.ToString());
                    throw;
                }
                catch (Exception e)
                {
                    TraceLog.LogException("iSTATdevice", e);
                    throw;
                }
                return testRecord.Device;
            }
            return device;
        }

        private void _CreateDownloader(TestRecordDO testRecord)
        {
            LocationDO loc = LocationMgr.FindLocationByName(UnknownLocation);

            DeviceDO device = new DeviceDO();
            device.Location = loc;
            device.ID = 0;
            device.DeviceModel = DeviceManager.FindDeviceModelByName("i-STATDL");
            device.SerialID = "DL" + testRecord.Device.SerialID;
            device.ComputerName = testRecord.Device.ComputerName;
            device.Port = "6004";
            device.HWVersion = string.Empty;
            device.SWVersion = testRecord.Device.SWVersion;
            device.InProduction = "Y";
            device.SequenceNum = Guid.NewGuid();
            device.Description = "iSTAT-1 DL";
            device.Name = device.Description;
            device.Confirmed = true;
            device.OperationStartDate = DateTime.Now;
            device.DeviceRunHour = 0;
            device.ConditionStatus = "NEW";
            device.LocationType = Constants.LOCATION_LOCATION;
            device.DeviceTestCount = 1;
            device.WorkStatus = "Ready";
            device.ConnectivityType = "iStatDEConnectivity";
            device.ConnectorType = "iStatDEConnector";
            device.DeviceModel.Managed = false;
            try
            {
                DeviceManager mgr = new DeviceManager();
                bool historyFlag = true;
                string locInfo = "";
                mgr.CreateDevice(device, "System", out historyFlag, out locInfo, false);
            }
            catch (DBException dbe)
            {
                _LogInfo(dbe.ToString());
                throw;
            }
            catch (Exception e)
            {
                TraceLog.LogException("iSTATdevice", e);
                throw;
            }
        }

        /// <summary>
        /// Scans every i-STATDL device and keeps the last one whose ComputerName equals the given
        /// value; null when none match.
        /// </summary>
        private DeviceDO LookupDownloader(string physicalAddress)
        {
            DeviceDO ret = null;

            List<DeviceDO> list = DeviceManager.FindDevicesByModelName("i-STATDL");
            foreach (var device in list)
            {
                if (device.ComputerName == physicalAddress)
                    ret = device;
            }

            return ret;
        }

        private void _LogInfo(string text)
        {
            TraceLog.LogInfo(ObjectNames.iSTATDevice, text);
        }

        /// <summary>
        /// Process sample and store into database.
        /// </summary>
        /// <param name="record"></param>
        public void ProcessData(DeviceDO notUsed, TestRecordDO record)
        {


            try
            {
                string IpAddress = record.Device.ComputerName;
                // The incoming device is replaced here, so everything below reads the stored or
                // newly created device, not the one sent by the instrument.
                record.Device = _CreateDevicesWhenNecessary(record);

                // set current timestamp to override time from device
                record.CreateTime = new DateTimeOffset(DateTime.Now);

                if (record.Device.ReportingType == (int)ReportingType.Physical)
                    record.Location = _GetDownloaderLocation(IpAddress);
                else
                    record.Location = record.Device.Location;
                // Location is never null here, because _GetDownloaderLocation falls back to
                // Unassigned; in the Logical branch it relies on the stored device having a
                // location.
                record.LocationPKID = record.Location.ID;

                PatientTestRecordMgr ptrMgr = new PatientTestRecordMgr();
                TestRecordDO result = ptrMgr.Add(record);

                if (result != null)
                {
                    _LogInfo("i-STAT Patient Test Result saved to database: " + result.RecordKey);
                    // note: i-STAT DL stack uses this value in RecordKey to indicate zero
                    //       test count is not available for direct patient talbe
                    long? testCount = (record.Device.DeviceModel.Name == "i-STATDL") ? 0
                        : _GetTestCount(record.RecordKey);
                    String locationName = record.Location.Name;

                    DeviceManager devMgr = new DeviceManager();
                    // Uses the device from the returned record, which is the device the result
                    // manager stored against.
                    devMgr.UpdateDeviceTestInfo(result.Device.ID, testCount, locationName);
                }
            }
            catch (DBException dbe)
            {
                TraceLog.LogException(ObjectNames.iSTATDevice, dbe);
                throw;
            }
        }

        /// <summary>
        /// Lookup downloader using physicalAddress. Used when the reportingType of
        /// the DEVICE is set to 'physicalLocation'
        /// </summary>
        /// <param name="ipAddress">IP address of downloader</param>
        private LocationDO _GetDownloaderLocation(string ipAddress)
        {
            LocationDO location = null;
            // An empty computer name skips the downloader search and goes straight to the
            // Unassigned fallback.
            if (!string.IsNullOrEmpty(ipAddress))
            {
                List<DeviceDO> list = DeviceManager.FindDevicesByModelName("i-STATDL");
                if (list != null)
                {
                    // Takes the first i-STATDL device whose ComputerName equals the given address,
                    // unlike LookupDownloader, which keeps the last match.
                    DeviceDO targetDevice = list.Where(c => c.ComputerName == ipAddress).FirstOrDefault();
                    if (targetDevice != null)
                    {
                        location = targetDevice.Location;
                    }
                }
            }

            // downloader not found, default to the unassigned location
            if (location == null)
            {
                location = LocationMgr.FindLocationByName(UnknownLocation);
            }
            // Dereferences location.Name, so the Unassigned location must exist whenever no
            // downloader matches.
            _LogInfo("Looking up downloader location (for device last download location) due to reporting type of device set to physical location:" + location.Name);

            return location;
        }

    }
}
