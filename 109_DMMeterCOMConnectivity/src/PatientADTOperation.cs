/*
 * Builds the patient list sent to a meter connection, grouped by facility. GetPatientList picks a
 * full or an incremental list from the age of the caller's last update time.
 * GetPatientDownloadData fetches at most 6000 records, newest first. PopulateDictionary trims each
 * record's fields and files it under its facility key, in a dictionary that all calls in the loop
 * share. In incremental mode each record's change code decides whether the patient is sent as an
 * update or a delete; in full mode every record is an update.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;


namespace DM.MeterCOMConnectivity
{
	public class PatientADTOperation : CommonServerDataMgr
	{
		public PatientWSDTO GetPatientList(int metercomID, DateTime updateDTT)
		{
			// if the polling interval is greater than 60s, send full list. 
			bool isFull;

			// Example: an updateDTT 90 s before now gives 90 > 60, so a full list; one 30 s before
			// gives an incremental list, and exactly 60 s is also incremental.
			if ((DateTime.Now - updateDTT).TotalSeconds > 60)
			{
				isFull = true;
			}
			else
			{
				isFull = false;
			}

			var patientDownloadData = GetPatientDownloadData(updateDTT, isFull);

			// No records yields null rather than an empty reply.
			if (patientDownloadData == null || patientDownloadData.Count == 0) return null;

			var refId2GroupMap = new ConcurrentDictionary<long, PatientGroupDTO>();

			if (isFull)
			{
				foreach (var ddo in patientDownloadData)
				{
					PopulateDictionary(refId2GroupMap, ddo, isFull, UpdateType.UpdateAll);
				}
			}
			else
			{
				foreach (var ddo in patientDownloadData)
				{
					// Codes C and U send the patient as UpdateAll and D as Delete; a record with
					// any code other than C, D, U or A adds nothing.
					if (ddo.CUDCode == (int)PatientCUD.C)
					{
						PopulateDictionary(refId2GroupMap, ddo, isFull, UpdateType.UpdateAll);
					}
					else if (ddo.CUDCode == (int)PatientCUD.D)
					{
						PopulateDictionary(refId2GroupMap, ddo, isFull, UpdateType.Delete);
					}
					else if (ddo.CUDCode == (int)PatientCUD.U)
					{
						PopulateDictionary(refId2GroupMap, ddo, isFull, UpdateType.UpdateAll);
					}
					else if (ddo.CUDCode == (int)PatientCUD.A)
					{
						// Code A cuts the ID at its first underscore, so "P100_2" is sent as a
						// delete for "P100".
						ddo.PatientID = ddo.PatientID.Contains("_") ? ddo.PatientID.Remove(ddo.PatientID.IndexOf("_")) : ddo.PatientID;
						PopulateDictionary(refId2GroupMap, ddo, isFull, UpdateType.Delete);
					}
				}
			}

			// UpdateDTT is the time this reply is built, read after the query has run.
			return new PatientWSDTO()
			{
				PatientGroups = refId2GroupMap.Values.ToList(),
				UpdateDTT = DateTime.Now
			};
		}// method

		private void PopulateDictionary(IDictionary<long, PatientGroupDTO> refID2Group, PatientADT4ConnDDO ddo, bool isFullList, UpdateType updateType)
		{
			// Fields are cut to fixed lengths: ID to 30, first and last name to 15, and middle
			// name to its first letter. Null or empty names become empty strings, but PatientID is
			// read without a null check, so it must be set.
			string patientID = ddo.PatientID.Length > 30 ? ddo.PatientID.Substring(0, 30) : ddo.PatientID;
			string firstName = string.IsNullOrEmpty(ddo.FirstName) ? string.Empty : (ddo.FirstName.Length > 15 ? ddo.FirstName.Substring(0, 15) : ddo.FirstName);
			string lastName = string.IsNullOrEmpty(ddo.LastName) ? string.Empty : (ddo.LastName.Length > 15 ? ddo.LastName.Substring(0, 15) : ddo.LastName);
			string middleName = string.IsNullOrEmpty(ddo.MiddleName) ? string.Empty : (ddo.MiddleName.Length > 1 ? ddo.MiddleName.Substring(0, 1) : ddo.MiddleName);
			// Only exactly "M" or "F" is kept; anything else, including lowercase or null, becomes
			// 'O'.
			char gender = (ddo.Gender == "M" || ddo.Gender == "F") ? Convert.ToChar(ddo.Gender) : 'O';
			// A missing birth date falls back to the current date and time, not truncated to the
			// day.
			DateTime dateOfBirth = ddo.BirthDate != null ? ddo.BirthDate.Value.Date : DateTime.Now;
			long groupkey = Convert.ToInt64(ddo.FacilityPKID);

			PatientDTO onePatient = new PatientDTO
			{
				PatientId = patientID,
				FirstName = firstName,
				MiddleName = middleName,
				LastName = lastName,
				DateofBirth = dateOfBirth,
				Gender = gender,
				UpdateType = (int)updateType
			};

			// Patients sharing a FacilityPKID land in one group, which the first such patient
			// creates.
			if (refID2Group.ContainsKey(groupkey))
			{
				PatientGroupDTO group = refID2Group[groupkey];
				group.Patients.Add(onePatient);
			}
			else
			{
				List<PatientDTO> patients = new List<PatientDTO>();
				patients.Add(onePatient);
				PatientGroupDTO aGroup = new PatientGroupDTO();
				aGroup.Patients = patients;
				aGroup.PatientRefID = groupkey;
				refID2Group.Add(groupkey, aGroup);
			}
		}

        private List<PatientADT4ConnDDO> GetPatientDownloadData(DateTime patientUpdateDTT, bool isFull)
        {
            DataAccessor da = new DataAccessor();
            DataRequest<PatientADT4ConnDDO> request = new DataRequest<PatientADT4ConnDDO>();
            List<PatientADT4ConnDDO> ddos = null;

            PatientADTFilterDef filterDef = new PatientADTFilterDef();

            // Full mode keeps only records with no discharge date, while incremental mode keeps
            // records updated at or after patientUpdateDTT, discharged or not. Both keep the 6000
            // most recently updated.
            if (isFull)
            {
                request.LoginName = SecurityConstant.User_Sys_Key;
				// 1. include alive patient (did not receive "Patient Discharge" ADT message yet)
				ddos = da.Search(request).Where(c => c.DischargeDate == null).OrderByDescending(p => p.Updatetime).Take(6000).ToList();
            }
            else
            {
                request.LoginName = SecurityConstant.User_Sys_Key;
                var tmpDDOs = da.Search(request);
                ddos = tmpDDOs.Where(c => c.Updatetime >= patientUpdateDTT).OrderByDescending(p => p.Updatetime).Take(6000).ToList();
            }

            da.Dispose();

            return ddos;
        }
	} // class
}
