using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.DeviceManagement;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// Class for handling Patient download functionality for Telvimex Meter.
    /// </summary>
    public class PatientDS
    {
        /// <summary>
        /// Method to retrieve the patient list from the patient table depending upon the downloading type full or partial.
        /// </summary>
        /// <param name="isFullList">flag to indicate whether Full or partial patient list has to be retrieved. 
        /// In case of Full download, it retrieves all patients and in case of incremental download, it retrieves 
        /// only those patients who have been updated or deleted after a particular timestamp</param>
        /// <param name="context">corresponds to the DeviceContextDTO class having details about the device whose patient list
        /// is to be retrieved.</param>
        /// <returns>PatientDownloadOutputDTO containing the patient list(delete+update). 
        /// For a Full download there is no delete list since all patients are retrieved</returns>
        public static PatientDownloadOutputDTO GetPatientList(bool isFullList, DeviceContextDTO context)
        {
            PatientDownloadOutputDTO patientDownloadOutput = null;
            string patientPkidListForCRC = string.Empty;
            PatientMgr patientMgr = new PatientMgr();

            // Taken before querying so that changes made while the lists are built fall at or
            // after the stored timestamp and are picked up again by the next incremental download,
            // which filters on Updatetime >= this value.
            DateTimeOffset localCurrentTime = DateTimeOffset.Now;

            // Get the Full list of patient to download
            List<PatientADT4ConnDDO> patientDOList = GetPatientDownloadData(context.Device.ID, context.Status.PatientUpdateDTT,
                                                        isFullList);

            // Get the Full list of patientID to calculate CRC
            List<PatientADTID4ConnDDO> patientIDDOList =
                 GetPatientIDList(context.Device.ID).OrderBy(c => c.PatientID).ToList();

            // Returns null before the timestamp update further down, so a failed retrieval leaves
            // the device's last patient update time unchanged and the next incremental download
            // starts from the same point.
            if (patientDOList == null)
            {
                //No patient
                return null;
            }

            foreach (PatientADTID4ConnDDO temp in patientIDDOList)
            {
                // For Telvimex1 downloaded patient id only need to build the CRC string
                if (temp.PatientID == null || !temp.PatientID.Contains("_"))
                {
                    patientPkidListForCRC += string.IsNullOrEmpty(temp.PatientID) ? "" : temp.PatientID.Trim();
                }
            }

            int patientCRC = 0;
            // An empty concatenation, from no IDs or only IDs containing '_', yields a checksum of
            // 0 rather than calling the CRC routine.
            if (string.IsNullOrEmpty(patientPkidListForCRC))
            {
                patientCRC = 0;
            }
            else
            {
                // The CRC covers every facility patient ID without '_', trimmed and concatenated
                // in ascending ID order, so the meter can compare it against its own list;
                // changing the order, trimming or filter changes the checksum for the same
                // patients.
                patientCRC = CRC16CCITT.Calculate(patientPkidListForCRC);
            }

            if (isFullList)
            {
                List<PatientInputDTO> fullPatientList = new List<PatientInputDTO>();
                foreach (PatientADT4ConnDDO item in patientDOList)
                {
                    // Convert to 1~24 digit, cut the last '_'.
                    string patientID = (item.PatientID.Length > 24) ? item.PatientID.Substring(0, 23) : item.PatientID;

                    PatientInputDTO patient = new PatientInputDTO(item.FirstName,
                                item.LastName,
                                item.MiddleName,
                                patientID,
                                "",
                                _ConvertPatientDOBToString(item.BirthDate)
                        );

                    fullPatientList.Add(patient);
                }

                // A full download carries only the add list, since the meter's whole list is
                // replaced.
                patientDownloadOutput = new PatientDownloadOutputDTO(patientCRC, DownloadMode.FULL, fullPatientList);
            }
            else
            {
                List<PatientInputDTO> addPatientList = new List<PatientInputDTO>();
                List<PatientInputDTO> deletePatientList = new List<PatientInputDTO>();

                foreach (PatientADT4ConnDDO item in patientDOList)
                {
                    // Convert to 1~24 digit, cut the last '_'.
                    string patientID = (item.PatientID.Length > 24) ? item.PatientID.Substring(0, 23) : item.PatientID;
                    PatientInputDTO patient = new PatientInputDTO(
                                    item.FirstName,
                                    item.LastName,
                                    item.MiddleName,
                                    patientID,
                                    "",
                                    _ConvertPatientDOBToString(item.BirthDate)
                            );

                    // CUDCode 1 adds a patient, 3 deletes one, 2 sends both a delete and an add so
                    // the meter replaces its record, and 4 deletes under the ID with everything
                    // from the first '_' removed. Any other code is left out of both lists.
                    if (item.CUDCode == 1)
                    {
                        addPatientList.Add(patient);
                    }
                    else if (item.CUDCode == 3) // Delete
                    {
                        deletePatientList.Add(patient);
                    }
                    else if (item.CUDCode == 2)
                    {
                        addPatientList.Add(patient);
                        deletePatientList.Add(patient);
                    }
                    else if (item.CUDCode == 4)
                    {
                        // Convert to 1~24 digit, cut the last '_1' or '_2' to delete patient.
                        patientID = (patientID.Contains("_")) ? patientID.Remove(patientID.IndexOf("_")) : patientID;
                        patient = new PatientInputDTO(
                                    item.FirstName,
                                    item.LastName,
                                    item.MiddleName,
                                    patientID,
                                    "",
                                    _ConvertPatientDOBToString(item.BirthDate)
                                    );
                        deletePatientList.Add(patient);
                    }
                }

                patientDownloadOutput = new PatientDownloadOutputDTO(patientCRC, DownloadMode.INCREMENTAL, addPatientList,
                                                                deletePatientList);
            }

            // Not updating the timestamp if no patient list is available
            context.Status.PatientUpdateDTT = localCurrentTime;

            return patientDownloadOutput;
        }

        /// <summary>
        /// Retrieves the patients of the device's facility to be downloaded, either all non-discharged patients
        /// or only those updated since the given timestamp.
        /// </summary>
        /// <param name="id">ID of the device whose facility patients are retrieved</param>
        /// <param name="patientUpdateDTT">timestamp of the last patient update for incremental download</param>
        /// <param name="isFull">flag to indicate whether Full or incremental patient list has to be retrieved</param>
        /// <returns>list of patients ordered by update time, newest first</returns>
        private static List<PatientADT4ConnDDO> GetPatientDownloadData(long id, DateTimeOffset? patientUpdateDTT, bool isFull)
        {
            DataAccessor da = new DataAccessor();
            DataRequest<PatientADT4ConnDDO> request = new DataRequest<PatientADT4ConnDDO>();
            List<PatientADT4ConnDDO> lst_patientADT = null;
            PatientADTFilterDef filter = new PatientADTFilterDef();

            // The device and its facility location must exist; the facility ID is the only filter
            // applied to the patient search.
            DeviceDO device = da.LoadQuery<DeviceDO>().FirstOrDefault(c => c.ID == id);
            LocationDO location = da.LoadQuery<LocationDO>().FirstOrDefault(c => c.ID == device.FacilityPKID);

            if (isFull)
            {
                FilterDO filterDO = filter.FacilityPKID;
                filterDO.ItemValues = location.ID.ToString();
                request.FilterList.Add(new List<BaseDO>() { filterDO });
                // The search runs under the system login rather than a user's.
                request.LoginName = SecurityConstant.User_Sys_Key;
                // Only patients not yet discharged are sent on a full download, newest updates
                // first and at most 4000.
                lst_patientADT = da.Search<PatientADT4ConnDDO>(request).Where(c => c.DischargeDate == null)
                                    .OrderByDescending(p => p.Updatetime).Take(4000).ToList();
            }
            else
            {
                FilterDO filterDO = filter.FacilityPKID;
                filterDO.ItemValues = location.ID.ToString();
                request.FilterList.Add(new List<BaseDO>() { filterDO });
                request.LoginName = SecurityConstant.User_Sys_Key;
                // Discharged and deleted records are kept here so their changes reach the meter as
                // deletes. At most the 4000 most recently updated rows are returned, so older
                // changes past that count are not included.
                lst_patientADT = da.Search<PatientADT4ConnDDO>(request).Where(c => c.Updatetime >= patientUpdateDTT)
                                 .OrderByDescending(p => p.Updatetime).Take(4000).ToList();
            }

            da.Dispose();
            return lst_patientADT;
        }

        /// <summary>
        /// Retrieves the patient IDs of the device's facility, used to calculate the patient list CRC.
        /// </summary>
        /// <param name="id">ID of the device whose facility patient IDs are retrieved</param>
        /// <returns>list of patient IDs of the facility</returns>
        private static List<PatientADTID4ConnDDO> GetPatientIDList(long id)
        {
            DataAccessor da = new DataAccessor();
            DataRequest<PatientADTID4ConnDDO> request = new DataRequest<PatientADTID4ConnDDO>();
            List<PatientADTID4ConnDDO> lst_patientADT_ID = null;
            PatientADTFilterDef filter = new PatientADTFilterDef();

            DeviceDO device = da.LoadQuery<DeviceDO>().FirstOrDefault(c => c.ID == id);
            LocationDO location = da.LoadQuery<LocationDO>().FirstOrDefault(c => c.ID == device.FacilityPKID);

            FilterDO filterDO = filter.FacilityPKID;
            filterDO.ItemValues = location.ID.ToString();
            request.FilterList.Add(new List<BaseDO>() { filterDO });
            request.LoginName = SecurityConstant.User_Sys_Key;
            // Unordered and capped at 4000 rows, with no discharge filter, so the CRC is built
            // from whichever facility IDs this returns before the caller sorts them.
            lst_patientADT_ID = da.Search<PatientADTID4ConnDDO>(request).Take(4000).ToList();

            da.Dispose();
            return lst_patientADT_ID;
        }

        /// <summary>
        /// Converts a nullable DateTime DO value as a string of the format yyyy-MM-dd
        /// </summary>
        /// <param name="birthDate">DateTime? value to be converted as a string</param>
        /// <returns>a string of the format yyyy-MM-dd where the DateTime is converted. 
        /// If birthdate is empty, a a string of zero length is returned</returns>
        private static string _ConvertPatientDOBToString(DateTime? birthDate)
        {
            string dobStr = string.Empty;
            // Dates on or before 1800-01-01 are treated as unknown and sent as an empty string, as
            // is a null date; for example 1975-03-09 is sent as "1975-03-09".
            if (birthDate != null && DateTime.Compare((DateTime)birthDate, new DateTime(1800, 1, 1)) > 0)
            {
                dobStr = ((DateTime)birthDate).ToString("yyyy-MM-dd");
            }
            return dobStr;
        }

        /// <summary>
        /// Returns a boolean value indicating whether the number of incremental download records for a device 
        /// is greater than a certain threshold or not
        /// </summary>
        /// <param name="context">has the Device to which patients are to be downloaded and the 
        /// Device Status which has the last patient update timestamp</param>
        /// <param name="analyzerIncrementalToleranceCount">refers to the maximum number of incremental download
        /// records that are allowed when the incremental download flow is triggered by the device</param>
        /// <returns>a boolean value indicating whether incremental download records are greater than 
        /// analyzerIncrementalToleranceCount</returns>
        public static bool IsIncrementalDownloadMoreThanThreshold(DeviceContextDTO context, 
            int analyzerIncrementalToleranceCount)
        {
            PatientMgr patientMgr = new PatientMgr();
            // True when the number of incremental records since the device's last patient update
            // exceeds analyzerIncrementalToleranceCount, letting the caller choose a full download
            // instead.
            return patientMgr.IsIncrementalDownloadMoreThanThreshold(context.Device.ID, context.Status.PatientUpdateDTT,
                                                                    analyzerIncrementalToleranceCount);
        }
    }
}
