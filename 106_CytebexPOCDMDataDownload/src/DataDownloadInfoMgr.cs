/*
 * Tracks, for each device and data type (patient or operator), whether a download is running and
 * when the last download happened. Both are kept in in-memory dictionaries backed by
 * DataDownLoadDO rows in the database. Last-download times are read from the database on first
 * request and cached. SetLastDownloadTime then refreshes the cache, clears the running flag and
 * writes the row through SaveDeviceDownloadInfo. A second group of methods keeps i-STAT/DE upload
 * times keyed by type string alone; these share the same dictionaries under the key long.MaxValue
 * and their own database rows, which have no device. GetInstance returns one shared manager, and
 * building it makes sure an "iSTATDEOperatorChanged" row exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;


namespace Cytebex.POC.DM.DataDownload
{
    public class DataDownloadInfoMgr
    {
        /// <summary>
        /// Keyed by device ID. An entry is added as false the first time GetDownloadingDataFlag
        /// asks about a device, and it is overwritten by SetDownloadingDataFlag and
        /// SetLastDownloadTime. Key long.MaxValue belongs to the i-STAT/DE methods.
        /// </summary>
        private readonly Dictionary<long, bool> _operatorDownloadingFlagMap = new Dictionary<long, bool>();
        private readonly Dictionary<long, bool> _patientDownloadingFlagMap = new Dictionary<long, bool>();
        /// <summary>
        /// A missing key means the database has not yet been read for that device. Key
        /// long.MaxValue holds the i-STAT/DE upload time rather than a device's time.
        /// </summary>
        private readonly Dictionary<long, DateTime?> _lastOperatorDownloadTimeMap = new Dictionary<long, DateTime?>();
        private readonly Dictionary<long, DateTime?> _lastPatientDownloadTimeMap = new Dictionary<long, DateTime?>();

        /// <summary>
        /// Runs database queries at construction. When no "iSTATDEOperatorChanged" row exists, or
        /// its UpdateTime is null, a row with DateTime.MinValue is written. That type matches
        /// neither cache branch in SetiSTATDELastUploadTime, so only the database row changes, not
        /// the dictionaries.
        /// </summary>
        public DataDownloadInfoMgr()
        {
            DataDownLoadDTO dataDownLoadDTO = GetiSTATDEUploadInfo("iSTATDEOperatorChanged");
            if (!(dataDownLoadDTO != null && dataDownLoadDTO.UpdateTime != null))
            {
                SetiSTATDELastUploadTime(DateTime.MinValue, "iSTATDEOperatorChanged");
            }
        }

        private static DataDownloadInfoMgr _instance;
        private DataAccessor _accessor;
        private DataAccessor Accessor
        {
            get
            {
                if (_accessor == null)
                {
                    _accessor = DataAccessor.GetInstance();
                }
                return _accessor;
            }
        }

        /// <summary>
        /// The first call runs the constructor, including its database read and possible write.
        /// </summary>
        public static DataDownloadInfoMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new DataDownloadInfoMgr();
            }
            return _instance;
        }

        /// <summary>
        /// Returns the first DataDownLoadDO for this device ID and type. OverwriteChanges makes the
        /// values come from the database rather than from entity state that is already tracked.
        /// Returns null when no row matches. Only DeviceKID, UpdateTime and Type are filled in the
        /// result. The device must be non-null because device.ID is read inside the query.
        /// </summary>
        public DataDownLoadDTO GetDeviceDownloadInfo(DeviceDO device, string poctDataType)
        {
            using (DataAccessor da = new DataAccessor())
            {
                DataDownLoadDO downloadDTO = da.LoadQuery<DataDownLoadDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                    .Where(c => c.Device.ID == device.ID && c.Type == poctDataType)
                    .FirstOrDefault();

                if (downloadDTO == null)
                {
                    return null;
                }

                DataDownLoadDTO dto = new DataDownLoadDTO()
                {
                    DeviceKID = downloadDTO.DevicePKID,
                    UpdateTime = downloadDTO.UpdateTime,
                    Type = poctDataType
                };

                da.Dispose();

                return dto;
            }
        }

        /// <summary>
        /// Matches on Type alone, with no device, so it returns the first row with that type
        /// string. Returns null when there is none.
        /// </summary>
        public DataDownLoadDTO GetiSTATDEUploadInfo(string iSTATDEDataType)
        {
            DataAccessor da = new DataAccessor();
            {
                DataDownLoadDO downloadDO = 
                    da.LoadQuery<DataDownLoadDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Type == iSTATDEDataType).FirstOrDefault();

                if (downloadDO == null)
                {
                    return null;
                }

                DataDownLoadDTO dto = new DataDownLoadDTO()
                {
                    Type = iSTATDEDataType,
                    UpdateTime = downloadDO.UpdateTime
                };

                da.Dispose();


                return dto;
            }
        }

        /// <summary>
        /// Returns false for a device not seen before and stores that false. For a type that is
        /// neither Patient nor Operator, it returns false and leaves both maps untouched.
        /// </summary>
        public bool GetDownloadingDataFlag(DeviceDO device, string poctDataType)
        {
            bool flag = false;

            if (poctDataType == POCTDataTypes.Patient)
            {
                if (_patientDownloadingFlagMap.ContainsKey(device.ID))
                {
                    flag = _patientDownloadingFlagMap[device.ID];
                }
                else
                {
                    _patientDownloadingFlagMap.Add(device.ID, flag);
                }
            }
            else if (poctDataType == POCTDataTypes.Operator)
            {
                if (_operatorDownloadingFlagMap.ContainsKey(device.ID))
                {
                    flag = _operatorDownloadingFlagMap[device.ID];
                }
                else
                {
                    _operatorDownloadingFlagMap.Add(device.ID, flag);
                }
            }

            return flag;
        }

        /// <summary>
        /// The indexer assignment adds the entry or replaces it. Types other than Patient or
        /// Operator are ignored.
        /// </summary>
        public void SetDownloadingDataFlag(bool isDownloading, DeviceDO device, string poctDataType)
        {
            if (poctDataType == POCTDataTypes.Patient)
            {
                _patientDownloadingFlagMap[device.ID] = isDownloading;
            }
            else if (poctDataType == POCTDataTypes.Operator)
            {
                _operatorDownloadingFlagMap[device.ID] = isDownloading;
            }
        }
        
        /// <summary>
        /// Reads the database only on the first call per device and type. After that the cached
        /// value is returned, even when it is DateTime.MinValue because no record existed (what
        /// the callers take for "nothing sent yet"). Later database changes are not seen until
        /// SetLastDownloadTime replaces the entry.
        /// </summary>
        public DateTime? GetLastDownloadTime(DeviceDO device, string poctDataType)
        {
            // Starting at MinValue means a missing row or a null UpdateTime is cached as MinValue
            // rather than null. A type that is neither Patient nor Operator returns MinValue with
            // no database read.
            DateTime? lastDownloadTime = DateTime.MinValue;

            if (poctDataType == POCTDataTypes.Patient)
            {
                if (!_lastPatientDownloadTimeMap.ContainsKey(device.ID))
                {
                    DataDownLoadDTO dataDownLoadDTO = GetDeviceDownloadInfo(device, poctDataType);
                    if (dataDownLoadDTO != null)
                    {
                        if (dataDownLoadDTO.UpdateTime != null)
                        {
                            lastDownloadTime = dataDownLoadDTO.UpdateTime;
                        }
                    }
                    _lastPatientDownloadTimeMap.Add(device.ID, lastDownloadTime);
                }

                lastDownloadTime = _lastPatientDownloadTimeMap[device.ID];
            }
            else if (poctDataType == POCTDataTypes.Operator)
            {
                if (!_lastOperatorDownloadTimeMap.ContainsKey(device.ID))
                {
                    DataDownLoadDTO dataDownLoadDTO = GetDeviceDownloadInfo(device, poctDataType);
                    if (dataDownLoadDTO != null)
                    {
                        if (dataDownLoadDTO.UpdateTime != null)
                        {
                            lastDownloadTime = dataDownLoadDTO.UpdateTime;
                        }
                    }

                    _lastOperatorDownloadTimeMap.Add(device.ID, lastDownloadTime);
                }

                lastDownloadTime = _lastOperatorDownloadTimeMap[device.ID];
            }

            return lastDownloadTime;
        }

        /// <summary>
        /// The cache is updated and the running flag cleared before the save. So if
        /// SaveDeviceDownloadInfo throws, memory already shows the new time. The database save runs
        /// for any type, even one that matches neither branch.
        /// </summary>
        public void SetLastDownloadTime(DateTime downloadTime, DeviceDO device, string poctDataType)
        {
            if (poctDataType == POCTDataTypes.Patient)
            {
                _lastPatientDownloadTimeMap[device.ID] = downloadTime;
                _patientDownloadingFlagMap[device.ID] = false;
            }
            else if (poctDataType == POCTDataTypes.Operator)
            {
                _lastOperatorDownloadTimeMap[device.ID] = downloadTime;
                _operatorDownloadingFlagMap[device.ID] = false;
            }

            // IsFullUpload is not set here, yet SaveDeviceDownloadInfo still copies it into
            // FullOperatorDownload.
            DataDownLoadDTO dataDownLoadDTO = new DataDownLoadDTO()
            {
                DeviceKID = device.ID,
                Type = poctDataType,
                UpdateTime = downloadTime,
            };
            SaveDeviceDownloadInfo(dataDownLoadDTO);
        }

        /// <summary>
        /// Does the same lookup as GetLastDownloadTime, but it reads the database on every call and
        /// never touches the cache. It returns null rather than MinValue when no row or time
        /// exists, and also for any other type.
        /// </summary>
        public DateTime? GetLastUpdatedTime(DeviceDO device, string poctDataType)
        {
            DateTime? lastDownloadTime = null;

            if (poctDataType == POCTDataTypes.Patient)
            {
                {
                    DataDownLoadDTO dataDownLoadDTO = GetDeviceDownloadInfo(device, poctDataType);
                    if (dataDownLoadDTO != null)
                    {
                        if (dataDownLoadDTO.UpdateTime != null)
                        {
                            lastDownloadTime = dataDownLoadDTO.UpdateTime;
                        }
                    }
                }
            }
            else if (poctDataType == POCTDataTypes.Operator)
            {
                {
                    DataDownLoadDTO dataDownLoadDTO = GetDeviceDownloadInfo(device, poctDataType);
                    if (dataDownLoadDTO != null)
                    {
                        if (dataDownLoadDTO.UpdateTime != null)
                        {
                            lastDownloadTime = dataDownLoadDTO.UpdateTime;
                        }
                    }
                }
            }

            return lastDownloadTime;
        }
        
        /// <summary>
        /// Inserts or updates the row for DeviceKID and Type. FullOperatorDownload is taken from
        /// IsFullUpload in both cases.
        /// </summary>
        public void SaveDeviceDownloadInfo(DataDownLoadDTO dataDownLoadDTO)
        {
            TraceLog.LogInfo("data download", string.Format("Enter datadownload for: {0}", dataDownLoadDTO.Type));
            using (DataAccessor da = new DataAccessor())
            {
                DataDownLoadDO downloadDTO = da.LoadQuery<DataDownLoadDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                    .Where(c => c.Device.ID == dataDownLoadDTO.DeviceKID && c.Type == dataDownLoadDTO.Type)
                    .FirstOrDefault();

                if (downloadDTO == null)
                {
                    // First throws InvalidOperationException when no device has DeviceKID, so a
                    // new row can only be created for an existing device.
                    DeviceDO device = da.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                        .Where(c => c.ID == dataDownLoadDTO.DeviceKID)
                        .First();

                    downloadDTO = new DataDownLoadDO
                    {
                        Device = device,
                        Type = dataDownLoadDTO.Type,
                        UpdateTime = dataDownLoadDTO.UpdateTime,
                        FullOperatorDownload = dataDownLoadDTO.IsFullUpload,
                    };

                    // The new object is marked New here, while an existing row is marked Modified
                    // below. That state comes with the object handed to SaveChanges.
                    downloadDTO.SetState(DOState.New, true);
                }
                else
                {
                    downloadDTO.UpdateTime = dataDownLoadDTO.UpdateTime;
                    downloadDTO.SetState(DOState.Modified, true);
                    downloadDTO.FullOperatorDownload = dataDownLoadDTO.IsFullUpload;
                }
                da.SaveChanges(downloadDTO);

                TraceLog.LogInfo("data download", string.Format("datadownload completed for: {0}", dataDownLoadDTO.Type));
            }
        }

        /// <summary>
        /// Uses long.MaxValue as the dictionary key, so i-STAT/DE upload times sit beside device
        /// entries in the same maps; a device whose ID were long.MaxValue would share that entry.
        /// Types other than "iSTATDEPatient" and "iSTATDEOperator", such as
        /// "iSTATDEOperatorChanged" from the constructor, only update the database.
        /// </summary>
        public void SetiSTATDELastUploadTime(DateTime uploadTime, string iSTATDEDataType)
        {
            if (iSTATDEDataType == "iSTATDEPatient")
            {
                _lastPatientDownloadTimeMap[long.MaxValue] = uploadTime;
                _patientDownloadingFlagMap[long.MaxValue] = false;
            }
            else if (iSTATDEDataType == "iSTATDEOperator")
            {
                _lastOperatorDownloadTimeMap[long.MaxValue] = uploadTime;
                _operatorDownloadingFlagMap[long.MaxValue] = false;
            }

            // An existing row is reused only to carry Type and the new time. SaveiSTATDEUploadInfo
            // looks the row up again by type before saving.
            DataDownLoadDTO dataDownLoadDTO = GetiSTATDEUploadInfo(iSTATDEDataType);
            if (dataDownLoadDTO == null)
            {
                dataDownLoadDTO = new DataDownLoadDTO()
                {
                    Type = iSTATDEDataType,
                    UpdateTime = uploadTime,
                };
            }
            else
            {
                dataDownLoadDTO.UpdateTime = uploadTime;
            }
            SaveiSTATDEUploadInfo(dataDownLoadDTO);
        }

        /// <summary>
        /// Patient and operator times are cached under long.MaxValue. "iSTATDELocationsInstruments"
        /// is read from the database on every call, and any other type gives null.
        /// </summary>
        public DateTime? GetiSTATDELastUploadTime(string iSTATDEDataType)
        {
            DateTime? lastUploadTime = null;

            if (iSTATDEDataType == "iSTATDEPatient")
            {
                if (!_lastPatientDownloadTimeMap.ContainsKey(long.MaxValue))
                {
                    DataDownLoadDTO dataDownLoadDTO = GetiSTATDEUploadInfo(iSTATDEDataType);
                    if (dataDownLoadDTO != null)
                    {
                        if (dataDownLoadDTO.UpdateTime != null)
                        {
                            lastUploadTime = dataDownLoadDTO.UpdateTime;
                        }
                    }
                    // Caches null when no row or time was found. Later calls then return null
                    // without querying again, until SetiSTATDELastUploadTime replaces the entry.
                    _lastPatientDownloadTimeMap.Add(long.MaxValue, lastUploadTime);
                }

                lastUploadTime = _lastPatientDownloadTimeMap[long.MaxValue];
            }
            else if (iSTATDEDataType == "iSTATDEOperator")
            {
                if (!_lastOperatorDownloadTimeMap.ContainsKey(long.MaxValue))
                {
                    DataDownLoadDTO dataDownLoadDTO = GetiSTATDEUploadInfo(iSTATDEDataType);
                    if (dataDownLoadDTO != null)
                    {
                        if (dataDownLoadDTO.UpdateTime != null)
                        {
                            lastUploadTime = dataDownLoadDTO.UpdateTime;
                        }
                    }
                    _lastOperatorDownloadTimeMap.Add(long.MaxValue, lastUploadTime);
                }

                lastUploadTime = _lastOperatorDownloadTimeMap[long.MaxValue];
            }
            else if (iSTATDEDataType == "iSTATDELocationsInstruments")
            {
                {
                    DataDownLoadDTO dataDownLoadDTO = GetiSTATDEUploadInfo(iSTATDEDataType);
                    if (dataDownLoadDTO != null)
                    {
                        if (dataDownLoadDTO.UpdateTime != null)
                        {
                            lastUploadTime = dataDownLoadDTO.UpdateTime;
                        }
                    }
                }
            }

            return lastUploadTime;
        }

        /// <summary>
        /// Reads the database on every call for the three known types, with no cache. Any other
        /// type returns null.
        /// </summary>
        public DateTime? GetiSTATDELastUpdatedTime(string iSTATDEDataType)
        {
            DateTime? lastDownloadTime = null;

            if (iSTATDEDataType == "iSTATDEPatient")
            {
                {
                    DataDownLoadDTO dataDownLoadDTO = GetiSTATDEUploadInfo(iSTATDEDataType);
                    if (dataDownLoadDTO != null)
                    {
                        if (dataDownLoadDTO.UpdateTime != null)
                        {
                            lastDownloadTime = dataDownLoadDTO.UpdateTime;
                        }
                    }
                }
            }
            else if (iSTATDEDataType == "iSTATDEOperator")
            {
                {
                    DataDownLoadDTO dataDownLoadDTO = GetiSTATDEUploadInfo(iSTATDEDataType);
                    if (dataDownLoadDTO != null)
                    {
                        if (dataDownLoadDTO.UpdateTime != null)
                        {
                            lastDownloadTime = dataDownLoadDTO.UpdateTime;
                        }
                    }
                }
            }
            else if (iSTATDEDataType == "iSTATDELocationsInstruments")
            {
                {
                    DataDownLoadDTO dataDownLoadDTO = GetiSTATDEUploadInfo(iSTATDEDataType);
                    if (dataDownLoadDTO != null)
                    {
                        if (dataDownLoadDTO.UpdateTime != null)
                        {
                            lastDownloadTime = dataDownLoadDTO.UpdateTime;
                        }
                    }
                }
            }

            return lastDownloadTime;
        }


        /// <summary>
        /// Inserts or updates the row found by Type alone. A newly inserted row gets no Device,
        /// unlike rows from SaveDeviceDownloadInfo.
        /// </summary>
        public void SaveiSTATDEUploadInfo(DataDownLoadDTO dataDownLoadDTO)
        {
            TraceLog.LogInfo("i-STAT/DE data upload", string.Format("Enter SaveiSTATDEUploadInfo for: {0}", dataDownLoadDTO.Type));
            using (DataAccessor da = new DataAccessor())
            {
                DataDownLoadDO downloadDTO = da.LoadQuery<DataDownLoadDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                                        .Where(c => c.Type == dataDownLoadDTO.Type)
                                                        .FirstOrDefault();

                // With no row for this type yet, a new one is created and marked New; otherwise
                // only UpdateTime changes and the row is marked Modified.
                if (downloadDTO == null)
                {
                    downloadDTO = new DataDownLoadDO
                    {
                        Type = dataDownLoadDTO.Type,
                        UpdateTime = dataDownLoadDTO.UpdateTime,
                    };

                    downloadDTO.SetState(DOState.New, true);
                }
                else
                {
                    downloadDTO.UpdateTime = dataDownLoadDTO.UpdateTime;
                    downloadDTO.SetState(DOState.Modified, true);
                }
                da.SaveChanges(downloadDTO);

                TraceLog.LogInfo("i-STAT/DE data upload", string.Format("SaveiSTATDEUploadInfo completed for: {0}", dataDownLoadDTO.Type));
            }
        }
    }
}
