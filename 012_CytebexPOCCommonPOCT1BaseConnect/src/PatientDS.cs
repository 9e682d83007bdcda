/*
 * Builds the patient list for a device, either full or incremental since the patient sync time
 * held in the context status. PatientMgr supplies the records and the sorted patient ID list; IDs
 * without an underscore are joined and turned into a CRC16-CCITT value sent with the list. Each
 * record's fields are cut to length limits, and in incremental mode its CUD code sorts it into
 * adds or deletes. The sync time moves forward only when a list is returned.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.PatientManagement;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class PatientDS
    {
        /// <summary>
        /// Returns null when PatientMgr gives no record list; the sync time is then left as it was.
        /// </summary>
        public static PatientDownloadOutputDTO GetPatientList(bool isFullList, CommonDeviceContext context)
        {
            PatientDownloadOutputDTO rtn = null;
            string patientString = string.Empty;

            PatientMgr patientMgr = new PatientMgr();
            // Taken before the queries and saved as the next sync time, so a change made while
            // they run is picked up again on the next call.
            DateTimeOffset currentTime = DateTimeOffset.Now;
            List<PatientADT4ConnDDO> DB_RecordsLst = patientMgr.GetPatientDownloadData(context.Device.ID, context.Status.PatientUpdateDTT, isFullList);
            // In both modes, the CRC input comes from the device's whole ID list sorted by
            // PatientID, not from the returned records.
            List<PatientADTID4ConnDDO> DB_IDList = patientMgr.GetPatientIDList(context.Device.ID).OrderBy(c => c.PatientID).ToList();
            

            if (DB_RecordsLst == null)
            {
                return null;

            }
            foreach (PatientADTID4ConnDDO patient in DB_IDList)
            {
                // IDs containing an underscore are left out of the CRC string; e.g. sorted IDs
                // "A1", "B_2" and " C3" give "A1C3". A null ID passes the test but adds nothing.
                if (patient.PatientID == null || !patient.PatientID.Contains("_"))
                {
                    patientString += (patient.PatientID != null ? patient.PatientID.Trim() : "");
                }
            }

            int total = 0;
            // An empty joined string gives 0 rather than a CRC of empty input.
            if (string.IsNullOrEmpty(patientString))
            {
                total = 0;
            }
            else
            {
                total = CRC16CCITT.Calculate(patientString);
            }

            if (isFullList)
            {
                List<PatientInputDTO> patients = new List<PatientInputDTO>();
                foreach (PatientADT4ConnDDO patient in DB_RecordsLst)
                {
                    // IDs and locations longer than 24 characters are cut to their first 23 (a
                    // 30-character ID becomes 23 characters, and a 24-character one is kept as
                    // is); weight and height units longer than 7 characters are cut to 6. An empty
                    // or null gender is sent as "U".
                    string patientID = patient.PatientID.Length > 24 ? patient.PatientID.Substring(0, 23) : patient.PatientID;
                    string patientLocation = patient.PatientLocation.Length > 24 ? patient.PatientLocation.Substring(0, 23) : patient.PatientLocation;
                    string patientGender = String.IsNullOrEmpty(patient.Gender) ? "U" : patient.Gender;
                    string weightUnit = patient.WeightUnit.Length > 7 ? patient.WeightUnit.Substring(0, 6) : patient.WeightUnit;
                    string heightUnit = patient.HeightUnit.Length > 7 ? patient.HeightUnit.Substring(0, 6) : patient.HeightUnit;

                    // The birth date goes through _ConvertPatientDOBToString, so a missing or
                    // too-early date is sent as an empty string.
                    PatientInputDTO patientInput = new PatientInputDTO(patient.FirstName, patient.LastName, patient.MiddleName, patientID, patientGender, _ConvertPatientDOBToString(patient.BirthDate));
                    patientInput.PatientLocation = patientLocation;
                    patientInput.Weight = patient.Weight.ToString();
                    patientInput.Height = patient.Height.ToString();
                    patientInput.WeightUnit = weightUnit;
                    patientInput.HeightUnit = heightUnit;

                    patients.Add(patientInput);
                }
                
                rtn = new PatientDownloadOutputDTO(total, DownloadMode.Full, patients);
            }
            else
            {

                List<PatientInputDTO> patientAdd = new List<PatientInputDTO>();
                List<PatientInputDTO> patientDelete = new List<PatientInputDTO>();

                foreach (PatientADT4ConnDDO patient in DB_RecordsLst)
                {
                    // Same field limits and defaults as in the full branch.
                    string patientID = patient.PatientID.Length > 24 ? patient.PatientID.Substring(0, 23) : patient.PatientID;
                    string patientLocation = patient.PatientLocation.Length > 24 ? patient.PatientLocation.Substring(0, 23) : patient.PatientLocation;
                    string patientGender = String.IsNullOrEmpty(patient.Gender) ? "U" : patient.Gender;
                    string weightUnit = patient.WeightUnit.Length > 7 ? patient.WeightUnit.Substring(0,6) : patient.WeightUnit;
                    string heightUnit = patient.HeightUnit.Length > 7 ? patient.HeightUnit.Substring(0,6) : patient.HeightUnit;

                    PatientInputDTO patientInput = new PatientInputDTO(patient.FirstName, patient.LastName, patient.MiddleName, patientID, patientGender, _ConvertPatientDOBToString(patient.BirthDate));
                    patientInput.PatientLocation = patientLocation;
                    patientInput.Weight = patient.Weight.ToString();
                    patientInput.Height = patient.Height.ToString();
                    patientInput.WeightUnit = weightUnit;
                    patientInput.HeightUnit = heightUnit;

                    // Patinet CUD Codes
                    // 1-> Patinet Addr
                    // 2-> Patient Update
                    // 3-> Patinet Delete
                    // 4-> Patient ID Change 

                    //The connectivity ignores the 'new patient id' (CUD = 4) from patient identified message, and the corresponding UD will have a CUD of 2. 
                    //Hence the final CUD for corresponding patient should be the next CUD, which will be to delete the old patient ID.
                    if (patient.CUDCode == 1)
                    {
                        // CUD 1 and CUD 2 both go to patientAdd, so an update is sent the same way
                        // as a new patient.
                        patientAdd.Add(patientInput);
                    }
                    else if (patient.CUDCode == 3)
                    {
                        patientDelete.Add(patientInput);
                    }
                    else if (patient.CUDCode == 2)
                    {
                        patientAdd.Add(patientInput);
                    }
                    else if (patient.CUDCode == 4)
                    {
                        // Cuts the ID at its first underscore so the delete names the plain ID;
                        // e.g. "P100_7" becomes "P100". The DTO is rebuilt because its ID was
                        // already set from the value that still held the suffix.
                        patientID = patientID.Contains("_") ? patientID.Remove(patientID.IndexOf("_")) : patientID;
                        patientInput = new PatientInputDTO(patient.FirstName, patient.LastName, patient.MiddleName, patientID, patientGender, _ConvertPatientDOBToString(patient.BirthDate));
                        patientInput.PatientLocation = patientLocation;
                        patientInput.Weight = patient.Weight.ToString();
                        patientInput.Height = patient.Height.ToString();
                        patientInput.WeightUnit = weightUnit;
                        patientInput.HeightUnit = heightUnit;

                        patientDelete.Add(patientInput);
                    }
                }

                // Codes other than 1 to 4 produce no entry, and both lists keep the record order
                // PatientMgr returned.
                rtn = new PatientDownloadOutputDTO(total, DownloadMode.Incremental, patientAdd, patientDelete);
            }
                
            // Runs for both modes, so a full download also becomes the base for the next
            // incremental one.
            context.Status.PatientUpdateDTT = currentTime;

            return rtn;
        }

        /// <summary>
        /// Returns an empty string for null and for dates not strictly after the cutoff in the
        /// code. Otherwise it returns ISO-style text in which FF drops trailing zero fractional
        /// digits and zzz adds the local machine's time-zone offset, which a DateTime does not
        /// store.
        /// </summary>
        private static string _ConvertPatientDOBToString(DateTime? birthDate)
        {
            string rtn = string.Empty;

            if (birthDate.HasValue && System.DateTime.Compare(birthDate.Value, new System.DateTime(1800, 1, 1)) > 0)
            {
                rtn = birthDate.Value.ToString("yyyy-MM-ddTHH:mm:ss.FFzzz");
            }

            return rtn;
        }


        /// <summary>
        /// Passes the device ID, the current patient sync time and the tolerance count to
        /// PatientMgr and returns its answer unchanged; the sync time is not modified.
        /// </summary>
        public static bool IsIncrementalDownloadMoreThanThreshold(CommonDeviceContext context, int analyzerIncrementalToleranceCount)
        {
            PatientMgr patientMgr = new PatientMgr();
            return patientMgr.IsIncrementalDownloadMoreThanThreshold(context.Device.ID, context.Status.PatientUpdateDTT, analyzerIncrementalToleranceCount); 
        }

    }
}
