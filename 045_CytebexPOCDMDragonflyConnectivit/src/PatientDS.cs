/*
 * Builds the patient list sent to a device, in full or incremental form, with a CRC over the
 * device's patient IDs. GetPatientList fetches patient rows changed since PatientUpdateDTT, along
 * with the device's ID list. It checksums the sorted, trimmed IDs that contain no underscore and
 * truncates the ID, location and unit fields before wrapping each row. Incremental rows are split
 * by change code into add and delete lists, and merge rows are deleted under the part of the ID
 * before the underscore. PatientUpdateDTT moves only when data was fetched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientManagement;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    public class PatientDS
    {
        /// <summary>
        /// Change code for a merged patient, checked after the CUDCode values in incremental mode.
        /// </summary>
        private const int _CUDCodeMerge = 4;

        public static PatientDownloadOutputDTO GetPatientList(bool isFullList, DeviceContextDTO context)
        {
            PatientDownloadOutputDTO outputDTO = null;
            String patientIDs = string.Empty;
            PatientMgr manager = new PatientMgr();
                        
            // Captured before the queries, so changes saved during this call fall after the new
            // PatientUpdateDTT and appear in the next incremental download.
            DateTimeOffset outputDateTime = DateTimeOffset.Now;
            
            List<PatientADT4ConnDDO> dataList = manager.GetPatientDownloadData(context.Device.ID, context.Status.PatientUpdateDTT, isFullList);
            List<PatientADTID4ConnDDO> temp = manager.GetPatientIDList(context.Device.ID).OrderBy(c => c.PatientID).ToList(); 
            if (dataList == null)
            {
                return null;
            }

            // IDs containing an underscore are left out of the checksum string, and null IDs add
            // nothing. Example: 'P1', 'P2_x' and ' P3' give 'P1P3'.
            foreach(PatientADTID4ConnDDO data in temp)                
            {
                if (data.PatientID == null || ! data.PatientID.Contains("_"))
                {
                    patientIDs += !string.IsNullOrEmpty(data.PatientID) ? data.PatientID.Trim() : "";
                }
            }

            // Zero stands in for an empty list because Calculate throws on an empty string.
            int crc16 = 0;
            if (string.IsNullOrEmpty(patientIDs))
            {
                crc16 = 0;
            }
            else
            {
                crc16 = CRC16CCITT.Calculate(patientIDs);
            }

            if (isFullList)
            {
                List<PatientInputDTO> fullList = new List<PatientInputDTO>();
                foreach (var data in dataList)
                {
                    // IDs and locations longer than 24 characters are cut to 23, and exactly 24
                    // passes whole. Example: a 30-character ID keeps its first 23 characters.
                    string ID = data.PatientID.Length > 24 ? data.PatientID.Substring(0, 23) : data.PatientID;
                    string location = data.PatientLocation.Length > 24 ? data.PatientLocation.Substring(0, 23) : data.PatientLocation;
                    // A missing or empty gender is sent as U.
                    string gender = string.IsNullOrEmpty(data.Gender) ? "U" : data.Gender;
                    
                    // Units longer than 7 characters are cut to 6, while 7 passes whole. Example:
                    // an 8-character unit keeps its first 6.
                    string weightUnit = data.WeightUnit.Length > 7 ? data.WeightUnit.Substring(0, 6) : data.WeightUnit;
                    string heightUnit = data.HeightUnit.Length > 7 ? data.HeightUnit.Substring(0, 6) : data.HeightUnit;

                    PatientInputDTO inputDTO = new PatientInputDTO(data.FirstName, data.LastName, data.MiddleName, ID, gender, _ConvertPatientDOBToString(data.BirthDate));
                    inputDTO.PatientLocation = location;                        
                    inputDTO.Weight = data.Weight.ToString();
                    inputDTO.Height = data.Height.ToString();
                    inputDTO.WeightUnit = weightUnit;
                    inputDTO.HeightUnit = heightUnit;
                    fullList.Add(inputDTO);
                }
                outputDTO = new PatientDownloadOutputDTO(crc16, DownloadMode.FULL, fullList);
            }
            else
            {
                List<PatientInputDTO> addList = new List<PatientInputDTO>();
                List<PatientInputDTO> delList = new List<PatientInputDTO>();                
                foreach (var data in dataList)
                {
                    string ID = data.PatientID.Length > 24 ? data.PatientID.Substring(0, 23) : data.PatientID;
                    string location = data.PatientLocation.Length > 24 ? data.PatientLocation.Substring(0, 23) : data.PatientLocation;
                    string gender = string.IsNullOrEmpty(data.Gender) ? "U" : data.Gender;

                    string weightUnit = data.WeightUnit.Length > 7 ? data.WeightUnit.Substring(0, 6) : data.WeightUnit;
                    string heightUnit = data.HeightUnit.Length > 7 ? data.HeightUnit.Substring(0, 6) : data.HeightUnit;
                    
                    PatientInputDTO inputDTO = new PatientInputDTO(data.FirstName, data.LastName, data.MiddleName, ID, gender, _ConvertPatientDOBToString(data.BirthDate));
                    inputDTO.PatientLocation = location;   
                    inputDTO.Weight = data.Weight.ToString();
                    inputDTO.Height = data.Height.ToString();
                    inputDTO.WeightUnit = weightUnit;
                    inputDTO.HeightUnit = heightUnit;

                    // Inserts and updates both go to addList. Rows whose code is none of insert,
                    // delete, update or merge are dropped.
                    if (data.CUDCode == (int)CUDCode.INSERT)
                    {
                        addList.Add(inputDTO);
                    }
                    else if (data.CUDCode == (int)CUDCode.DELETE)
                    {
                        delList.Add(inputDTO);
                    }
                    else if (data.CUDCode == (int)CUDCode.UPDATE)
                    {
                        addList.Add(inputDTO);
                    }
                    else if (data.CUDCode == _CUDCodeMerge)
                    {
                        // For a merge, the ID is cut at its first underscore and a new DTO built
                        // with the shorter ID goes to delList. Example: 'P100_2' becomes 'P100'.
                        ID = ID.Contains("_") ? ID.Remove(ID.IndexOf("_")) : ID;
                        inputDTO = new PatientInputDTO(data.FirstName, data.LastName, data.MiddleName, ID, gender, _ConvertPatientDOBToString(data.BirthDate));
                        inputDTO.PatientLocation = location;
                        inputDTO.Weight = data.Weight.ToString();
                        inputDTO.Height = data.Height.ToString();
                        inputDTO.WeightUnit = weightUnit;
                        inputDTO.HeightUnit = heightUnit;
                        delList.Add(inputDTO);
                    }
                }
                
                outputDTO = new PatientDownloadOutputDTO(crc16, DownloadMode.INCREMENTAL, addList, delList);
            }
            // Reached only after a non-null fetch. The start-of-call time is written into the
            // caller's status in place.
            context.Status.PatientUpdateDTT = outputDateTime;
            return outputDTO;
        }

        /// <summary>
        /// Null dates and dates on or before 1 January 1800 give an empty string. Otherwise the
        /// result is ISO 8601 with up to two fraction digits and an offset taken from the local
        /// time zone.
        /// </summary>
        private static string _ConvertPatientDOBToString(DateTime? birthDate)
        {
            string dt = String.Empty;
            if (birthDate.HasValue && DateTime.Compare(birthDate.Value, new DateTime(1800, 1, 1)) > 0)
            {
                // DM duplicate patient DX: Analyzer sends dob to Connectivity 
                // Use ISO8601 format string for dob to persist in PersistMgr.
                // Format: 2012-07-13T12:12:12.00+08:00            
                dt = birthDate.Value.ToString("yyyy-MM-ddTHH:mm:ss.FFzzz");
            }
            return dt;
        }

        /// <summary>
        /// Passes the device ID, its last patient update time and the tolerance count to PatientMgr
        /// and returns its answer.
        /// </summary>
        public static bool IsIncrementalDownloadMoreThanThreshold(DeviceContextDTO context, int analyzerIncrementalToleranceCount)
        {
            PatientMgr manager = new PatientMgr();

            return manager.IsIncrementalDownloadMoreThanThreshold(context.Device.ID, context.Status.PatientUpdateDTT, analyzerIncrementalToleranceCount);

        }

    }
}
