/*
 * Imports devices from spreadsheet rows into the database, validating the whole sheet before
 * anything is written. ExcelLoad first caches the stored devices, active device models and active
 * locations from the DataAccessor. It then walks the rows and stops at the first bad cell or
 * in-file duplicate, returning that one message plus a fix-it hint. Only when every row passes
 * does it create or update each device through DeviceManager, counting the successful calls for a
 * summary message. The cached dictionaries and the message list live on the instance and are
 * filled during ExcelLoad.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.TemplateService;
using System.Text.RegularExpressions;
using System.Data.Objects;
using Cytebex.POC.DM.PatientTestResultsManagement;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class ExcelDeviceLoader : BaseDataLoader
    {
        /// <summary>
        /// Counts rows whose create or update call returned a non-null device. It is reported
        /// against the number of validated rows, so "8 of 10" means two DeviceManager calls
        /// returned null.
        /// </summary>
        private int _importedCount = 0;

        /// <summary>
        /// Holds the five sheet columns in the same order the validators read them: model, name,
        /// serial, computer, location.
        /// </summary>
        private class DeviceDataRow
        {
            public string DeviceModelName { get; set; }
            public string DeviceName { get; set; }
            public string SerialID { get; set; }
            public string ComputerName { get; set; }
            public string Location { get; set; }
        }

        public override List<string> ExcelLoad(FileEntity entity)
        {
            // One accessor is passed to both the cache load and _Row2DB.
            DataAccessor _da = new DataAccessor();

            // The caches must be filled before validation, because the model and location checks
            // look up these dictionaries. With empty caches, every row would fail as unsupported
            // or nonexistent.
            _RetrieveExistedFromDB(_da);
            string validateMsg = _ValidateInputData(entity.ContentData);

            // Any message here means nothing has been written: validation stops at the first
            // failing row and _Row2DB is skipped entirely.
            if (!string.IsNullOrEmpty(validateMsg))
            {
                _msgList.Add(validateMsg);
                _msgList.Add(FileIOLabelConstants.Msg_FixIt);
            }
            else
            {
                // _importDeviceDataRows holds only rows that passed every check, keyed by serial
                // plus model description, so in-file duplicates never reach this point.
                _Row2DB(new List<DeviceUserInputFieldsDTO>(_importDeviceDataRows.Values), _da);
                // The label receives the success count and the total validated row count, e.g. 9
                // and 10 when one DeviceManager call returned null.
                _msgList.Add(LabelMgr.GetParameterizedLabel("Msg_UploadNewSuccess_2", new string[] { _importedCount.ToString(), _importDeviceDataRows.Count.ToString() }));
            }

            return _msgList;
        }

        private void _RetrieveExistedFromDB(DataAccessor da)
        {
            // Stored devices are keyed by SerialID concatenated with the model Name. Devices with
            // a blank serial or no model are left out, so sheet rows matching them are created
            // rather than updated. Dictionary.Add throws if two stored devices produce the same
            // key.
            foreach(DeviceDO deviceDO in da.Load<DeviceDO>(new DeviceDO()))
            {
                if (!string.IsNullOrWhiteSpace(deviceDO.SerialID) && deviceDO.DeviceModel != null)
                    _existingDevices.Add(deviceDO.SerialID + deviceDO.DeviceModel.Name, deviceDO);
            }

            // Models are keyed by Description, which is the text expected in the sheet's first
            // column; only active models count as supported.
            var deviceModelDOList = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(d => d.Active == true);
            if (deviceModelDOList != null && deviceModelDOList.Count() > 0)
            {
                foreach (var deviceModelDO in deviceModelDOList)
                {
                    this._supportedDeviceModels.Add(deviceModelDO.Description, deviceModelDO);
                }
            }

            // Locations are keyed by Name, matching the fifth column; inactive locations are
            // reported as not existing.
            var locationDOList = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(d => d.Active == true);
            if (locationDOList != null && locationDOList.Count() > 0)
            {
                foreach (var locationDO in locationDOList)
                {
                    this._existingLocations.Add(locationDO.Name, locationDO);
                }
            }
        }       

        private string _ValidateInputData(List<List<string>> data)
        {
            string Msg = "";

            int lineNumber = _LineOffsetNumber();
            foreach (List<string> rowData in data)
            {
                lineNumber++;
                var totalPropertyCount = rowData.Count;
                
                // A fresh DTO per row. Validators fill it even when they fail, but a failed row is
                // never stored.
                DeviceUserInputFieldsDTO row = new DeviceUserInputFieldsDTO();

                // Columns past the fifth are ignored. Missing trailing cells are read as empty,
                // so every validator still runs on a short row.
                for (var i = 0; i < 5; i++)
                {
                    string colValue = i < totalPropertyCount ? rowData[i] : "";

                    switch (i)
                    {
                        case 0: Msg = _ValidateDeviceModel(lineNumber, row, colValue); break;
                        case 1: Msg = _ValidateDeviceName(lineNumber, row, colValue); break;
                        case 2: Msg = _ValidateSerialID(lineNumber, row, colValue); break;
                        case 3: Msg = _ValidateComputerName(lineNumber, row, colValue); break;
                        case 4: Msg = _ValidateLocationName(lineNumber, row, colValue); break;
                    }

                    // Stop at the first failing column in the row; later columns are not checked
                    // and only this message is returned.
                    if (Msg.Length > 0)
                    {
                        break;
                    }
                }

                // The duplicate check runs only on fully valid rows, and it is what adds the row
                // to _importDeviceDataRows.
                if (Msg.Length == 0)
                {
                    Msg = _CheckForDuplicatedDevices(lineNumber, row); 
                }

                // The first bad row ends the scan, so a sheet with several errors reports only the
                // earliest one.
                if (Msg.Length > 0)
                    break;
            }

            return Msg;
        }

        private string _ValidateDeviceModel(int lineNumber, DeviceUserInputFieldsDTO row, string colValue)
        {
            string msg = "";

            long devicePKID = 0;
            // Whitespace-only counts as blank. In both failure cases ModelPKID stays 0.
            if (string.IsNullOrWhiteSpace(colValue))
            {
                msg = _ComposeErrorMsg(lineNumber, "DeviceModelName", colValue, "Msg_CanNotBeEmpty");
            }
            else if(!_IsDeviceModelSupported(colValue, out devicePKID))
            {
                msg = _ComposeErrorMsg(lineNumber, "DeviceModelName", colValue, "Msg_NotSupported");
            }

            // Written even on failure; ModelPKID is 0 unless the description matched an active
            // model.
            row.ModelPKID = devicePKID;
            row.ModelDescription = colValue;

            return msg;
        }

        private string _ValidateDeviceName(int lineNumber, DeviceUserInputFieldsDTO row, string colValue)
        {
            string msg = "";
            // A 21-character name fails; exactly 20 is accepted.
            int maxNameLen = 20;

            if (string.IsNullOrWhiteSpace(colValue))
            {
                msg = _ComposeErrorMsg(lineNumber, "DeviceName", colValue, "Msg_CanNotBeEmpty");
            }
            else if (colValue.Length > maxNameLen)
            {
                // The subject here is a length-specific label key, and the limit is appended after
                // the error text.
                msg = _ComposeErrorMsg(lineNumber, "Msg_DeviceNameLength", colValue, "Msg_IsMoreThan", maxNameLen.ToString());
            }
            
            row.Name = colValue;

            return msg;
        }

        private string _ValidateSerialID(int lineNumber, DeviceUserInputFieldsDTO row, string colValue)
        {
            string msg = "";
            int maxNameLen = 16;

            // The serial is required and limited to 16 characters; a whitespace-only value counts
            // as blank.
            if (string.IsNullOrWhiteSpace(colValue))
            {
                msg = _ComposeErrorMsg(lineNumber, "DeviceSerialNo", colValue, "Msg_CanNotBeEmpty");
            }
            else if (colValue.Length > maxNameLen)
            {
                msg = _ComposeErrorMsg(lineNumber, "Msg_SerialIDLength", colValue, "Msg_IsMoreThan", maxNameLen.ToString());
            }

            row.SerialNumber = colValue;

            return msg;
        }

        private string _ValidateComputerName(int lineNumber, DeviceUserInputFieldsDTO row, string colValue)
        {
            string msg = "";
            int maxNameLen = 20;

            // The computer name is optional: an empty value passes and only a length over 20 is
            // rejected.
            if (colValue.Length > maxNameLen)
            {
                msg = _ComposeErrorMsg(lineNumber, "Msg_ComputerNameLength", colValue, "Msg_IsMoreThan", maxNameLen.ToString());
            }
            
            row.ComputerName = colValue;

            return msg;
        }

        private string _ValidateLocationName(int lineNumber, DeviceUserInputFieldsDTO row, string colValue)
        {
            string msg = "";

            long existingLocationID = 0;
            // Required, and it must match the Name of an active location exactly under the
            // dictionary's default comparer; LocationPKID stays 0 on failure.
            if(string.IsNullOrWhiteSpace(colValue))
            {
                msg = _ComposeErrorMsg(lineNumber, "LocationName", colValue, "Msg_CanNotBeEmpty");
            }
            else if(!_IsLocationExisting(colValue, out existingLocationID))
                msg = _ComposeErrorMsg(lineNumber, "LocationName", colValue, "Msg_NotExist");
            
            row.LocationName = colValue;
            row.LocationPKID = existingLocationID;

            return msg;
        }

        private string _CheckForDuplicatedDevices(int lineNumber, DeviceUserInputFieldsDTO row)
        {
            string msg = "";
            // The key is serial then description with no separator. It has the same shape as the
            // stored-device key but is built from the description rather than the model Name.
            var key = row.SerialNumber + row.ModelDescription;

            // Only rows within this file are compared. A serial already in the database is not an
            // error and leads to an update in _Row2DB.
            if (_importDeviceDataRows.ContainsKey(key))
            {
                // The content shows the description and then the serial, and the error label key
                // passed is empty.
                msg = _ComposeErrorMsg(lineNumber, "Msg_FoundDuplicateDevice", row.ModelDescription + ", " + row.SerialNumber, "");
            }
            else
            {
                _importDeviceDataRows.Add(key, row);
            }

            return msg;
        }

        private void _Row2DB(List<DeviceUserInputFieldsDTO> inputList, DataAccessor da)
        {
            foreach (var device in inputList)
            {
                // This lookup cannot miss, because validation already confirmed the description.
                // The model's Name is needed because stored devices are keyed by Name, not
                // Description.
                var deviceModelDO = _supportedDeviceModels[device.ModelDescription];

                //here we need to check is there any exsting record, if so we just update the record, if not we will create new record for this device
                if (!_existingDevices.ContainsKey(device.SerialNumber + deviceModelDO.Name))                
                {
                    var deviceDO = _deviceMgr.CreateDevice(device);

                    // A null return produces no per-row message; it only lowers the imported
                    // count.
                    if (deviceDO != null)
                        _importedCount++;
                }
                else
                {
                    var deviceDO = _deviceMgr.UpdateDevice(device);

                    if (deviceDO != null)
                    {
                        _importedCount++;
                        // Only updated devices get this follow-up, using the ID of the device
                        // returned by UpdateDevice.
                        _UpdateTestRecordsWithUnassignedLocation(deviceDO.ID, device.LocationName);
                    }                        
                }
            }
        }

        private void _UpdateTestRecordsWithUnassignedLocation(long deviceID, string newLocation)
        {
            // Test records are touched only when the new location text from the sheet differs from
            // "Unassigned", compared exactly and case-sensitively.
            if(newLocation != "Unassigned")
            {
                PatientTestRecordMgr ptrMgr = new PatientTestRecordMgr();
                ptrMgr.UpdateTestRecordWithUnassignedLocation(deviceID);
            }
        }

        /// <summary>
        /// Builds an unsaved DeviceDO with fixed defaults: confirmed, InProduction "Y", active, and
        /// no last download time. The casts throw InvalidCastException if the BaseDO arguments are
        /// other types.
        /// </summary>
        private DeviceDO _CreateNewDeviceDO(DeviceUserInputFieldsDTO row, BaseDO devicemodelDO, BaseDO locationDO)
        {
            DeviceDO deviceDO = new DeviceDO
            {
                DeviceModel = (DeviceModelDO)devicemodelDO,
                Location = (LocationDO)locationDO,
                Name = row.Name,
                SerialID = row.SerialNumber,
                ComputerName = row.ComputerName,
                LastDownloadTime = null,
                Confirmed = true,
                InProduction = "Y",
                Active = true
            };

            return deviceDO;
        }

        /// <summary>
        /// Overwrites the editable fields on the given instance and returns that same instance;
        /// Active, InProduction and LastDownloadTime keep their current values.
        /// </summary>
        private DeviceDO _UpdateExistingDeviceDO(DeviceDO deviceDO, DeviceUserInputFieldsDTO row, BaseDO devicemodelDO, BaseDO locationDO)
        {
            deviceDO.DeviceModel = (DeviceModelDO)devicemodelDO;
            deviceDO.Location = (LocationDO)locationDO;
            deviceDO.Name = row.Name;
            deviceDO.SerialID = row.SerialNumber;
            deviceDO.ComputerName = row.ComputerName;
            deviceDO.Confirmed = true;

            return deviceDO;
        }

        /// <summary>
        /// Tests characters one at a time, so the pattern describes a single allowed character. For
        /// "AB-1" with "[A-Z0-9]" it returns false at '-'. An empty string returns true because the
        /// loop never runs.
        /// </summary>
        private bool _IsValidInputString(string strToCheck, string validPattern)
        {
            bool isValidString = true;
            var conversionStr = strToCheck.ToCharArray();
            for (int k = 0; k < conversionStr.Length; k++)
            {
                if (!Regex.IsMatch(conversionStr[k].ToString(), validPattern))
                {
                    isValidString = false;
                    break;
                }
            }

            return isValidString;
        }

        private int _LineOffsetNumber()
        {
            return 2;
        }

        private string _ComposeLineNumberString(int lineNumber)
        {
            // Produces the localized line prefix that every error message starts with.
            string lineNo = LabelMgr.GetParameterizedLabel("Msg_Line_1", new string[] { lineNumber.ToString() });
            return lineNo;
        }

        private string _ComposeErrorMsg(int lineNumber, string subject, string content, string error, string maxLimit = null)
        {
            string errorMsg = _ComposeLineNumberString(lineNumber);

            if (string.IsNullOrEmpty(content))
                errorMsg = errorMsg + LabelMgr.GetRuntimeLabel(subject) + " " + LabelMgr.GetRuntimeLabel(error);
            else
                errorMsg = errorMsg + LabelMgr.GetRuntimeLabel(subject) + " \"" + content + "\" " + LabelMgr.GetRuntimeLabel(error);
            
            if (!string.IsNullOrEmpty(maxLimit))
                errorMsg += " " + maxLimit;

            return errorMsg;
        }

        /// <summary>
        /// Blank names are rejected without a lookup, and modelPKID is 0 whenever the result is
        /// false.
        /// </summary>
        private bool _IsDeviceModelSupported(string name, out long modelPKID)
        {
            bool found = false;
            modelPKID = 0;

            if (!string.IsNullOrWhiteSpace(name))
                found = this._supportedDeviceModels.ContainsKey(name);

            if (found)
                modelPKID = this._supportedDeviceModels[name].ID;

            return found;
        }

        /// <summary>
        /// Same pattern as the model check, run against active location names.
        /// </summary>
        private bool _IsLocationExisting(string name, out long locationPKID)
        {
            bool found = false;
            locationPKID = 0;

            if (!string.IsNullOrWhiteSpace(name))
                found = this._existingLocations.ContainsKey(name);

            if (found)
               locationPKID = this._existingLocations[name].ID;

            return found;
        }

        /// <summary>
        /// Validated rows keyed by serial plus model description; this dictionary also serves as
        /// the in-file duplicate detector.
        /// </summary>
        private IDictionary<string, DeviceUserInputFieldsDTO> _importDeviceDataRows = new Dictionary<string, DeviceUserInputFieldsDTO>();
        /// <summary>
        /// Active models keyed by Description.
        /// </summary>
        private IDictionary<string, DeviceModelDO> _supportedDeviceModels = new Dictionary<string, DeviceModelDO>();
        /// <summary>
        /// Active locations keyed by Name.
        /// </summary>
        private IDictionary<string, LocationDO> _existingLocations = new Dictionary<string, LocationDO>();
        /// <summary>
        /// Stored devices keyed by SerialID plus model Name; decides between create and update.
        /// </summary>
        private IDictionary<string, DeviceDO> _existingDevices = new Dictionary<string, DeviceDO>();
        /// <summary>
        /// Returned as-is from ExcelLoad: either an error message and the fix-it hint, or one
        /// summary line.
        /// </summary>
        private List<string> _msgList = new List<string>();
        private DeviceManager _deviceMgr = new DeviceManager();
    }
}
