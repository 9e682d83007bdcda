/*
 * Keeps the patient and admission (ADT) records in step with incoming ADT messages and test
 * results, and serves patient lists to facilities and devices. Incoming ADT messages enter through
 * UpdatePatientADTInfo: they are screened, normalized and truncated, then _UpdateADTInfo finds or
 * creates the row for the patient at the facility and applies the message type. Test results enter
 * through the SaveOrder overloads, which upsert the patient by medical record ID and the order by
 * accession number. Read methods query through DataAccessor, either a new accessor per call or the
 * shared GetInstance one. Open ADTs are those with no discharge date; closed ones carry a CUDCode
 * of delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.NotificationMgr;
using System.Data;
using System.Data.Objects;

namespace Cytebex.POC.DM.PatientManagement
{
    /// <summary>
    /// Implements IPatientMgr and holds no per-instance state, so each call stands alone. The only
    /// shared state is whatever DataAccessor.GetInstance holds between calls.
    /// </summary>
    public class PatientMgr : IPatientMgr
    {
        /// <summary>
        /// Patient IDs longer than this are left out of LoadPatientADT4DE's results rather than
        /// truncated.
        /// </summary>
        const int DE_PATIENT_ID_LENGTH = 15;
        /// <summary>
        /// First names longer than this are cut to this length in LoadPatientADT4DE; shorter names
        /// pass through.
        /// </summary>
        const int DE_PATIENT_FN_LENGTH = 32;
        const int DE_PATIENT_LN_LENGTH = 32;
        /// <summary>
        /// Facilities whose Name is longer than this are skipped entirely by LoadPatientADT4DE,
        /// with all their patients.
        /// </summary>
        const int DE_LOCATION_LENGTH = 32;
        /// <summary>
        /// The four stored gender codes; _ValidateGenderAndDOB maps every incoming gender value
        /// onto one of them.
        /// </summary>
        const string _Gender_M = "M";
        const string _Gender_F = "F";
        const string _Gender_U = "U";
        const string _Gender_O = "O";

        #region IPatientMgr Members

       
        /// <summary>
        /// Returns ADTs that are still open, or whose discharge date lies in the future. Every row
        /// is loaded and filtered in memory, so the cost grows with the whole table. A row
        /// discharged an hour ago is dropped; one discharged tomorrow is kept.
        /// </summary>
        public List<PatientADTDO> LoadPatientADT()
        {
            DataAccessor da = new DataAccessor();
            List<PatientADTDO> result = da.Load<PatientADTDO>(new PatientADTDO());

            List<PatientADTDO> rs = new List<PatientADTDO>();
            foreach (PatientADTDO adt in result)
            {
                // DischargeDate is nullable, and only the DateTime part of its value is compared
                // with the local clock.
                if (adt.DischargeDate != null && adt.DischargeDate.Value.DateTime <= DateTime.Now) continue;
                rs.Add(adt);
            }
            
            da.Dispose();
            return rs;
        }

        /// <summary>
        /// Builds one group per requested facility ID, in the order given. Each group holds
        /// demographic DTOs for that facility's open ADTs. With no updateDTT the full open list is
        /// returned. With updateDTT only rows created after it are returned. Returns null, not an
        /// empty list, when the configured maximum is not an integer.
        /// </summary>
        public List<FacilityPatientADTGroup> LoadPatientADTByFacility(List<long> facilityIDs, DateTime? updateDTT = null)
        {
            int maximumCount = 0;
            // The system config item caps how many patients each facility group may hold. With a
            // value of "50", each group gets at most 50 DTOs.
            if (!Int32.TryParse(AppCacheMgr.GetInstance().GetSysConfigItemValue("iStatMaximumPatientList").ToString(), out maximumCount))
            {
                return null;
            }

            var da = new DataAccessor();
            var adtGrpList = new List<FacilityPatientADTGroup>();
            foreach (var facID in facilityIDs)
            {
                List<PatientADTDO> patientADTsDO = null;

                // First throws when no location has this ID, so every ID in facilityIDs must name
                // an existing location. The facility's ADT location name is then the match key for
                // the full load.
                var FacilityName = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == facID).First().ADTLocationName;
                // The two branches match the facility differently: the full load by ADT location
                // name, the incremental load by FacilityPKID.
                if (updateDTT == null)
                {
                    patientADTsDO = da.LoadQuery<PatientADTDO>(
                                        MergeOption.OverwriteChanges).Where(p => p.DischargeDate ==
                                                null && p.FacilityLocationName == FacilityName)
                                                                     .OrderByDescending(p => p.CreateTime).Take(
                                                                         maximumCount).ToList();
                }
                else
                {
                    var tmpADTs = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(p => p.DischargeDate ==
                                                null
                                                    && p.FacilityPKID == facID
                                                    && p.CreateTime > updateDTT);

                    // The incremental query has no ordering, so when more than maximumCount rows
                    // match, which rows are kept depends on the order the store returns them.
                    patientADTsDO = tmpADTs.Take(maximumCount).ToList();
                }

                // A group is added even when it has no patients, so the result always has one
                // entry per facility ID. UpdateDTT echoes the caller's value.
                var adtGrp = new FacilityPatientADTGroup();
                adtGrp.FacilityID = facID;
                adtGrp.UpdateDTT = updateDTT;
                adtGrp.PatientADTList = new List<PatientADTDTO>();
  
                foreach (var adt in patientADTsDO)
                {
                    adtGrp.PatientADTList.Add(new PatientADTDTO()
                    {
                        DOB = adt.BirthDate,
                        FName = adt.FirstName,
                        LName = adt.LastName,
                        Gender = adt.Gender,
                        MName = adt.MiddleName,
                        PatientID = adt.PatientID
                    });
                }
                adtGrpList.Add(adtGrp);
                
            }
            da.Dispose();
            return adtGrpList;
        }

        /// <summary>
        /// Returns one flat list of DTOs across all active locations whose type name is "Facility",
        /// compared case-insensitively. The DE length constants are applied on the way. Like
        /// LoadPatientADTByFacility, it returns null when the configured maximum is not an integer.
        /// </summary>
        public List<PatientADTDTO> LoadPatientADT4DE()
        {
            int maximumCount = 0;
            if (!Int32.TryParse(AppCacheMgr.GetInstance().GetSysConfigItemValue("iStatMaximumPatientList").ToString(), out maximumCount))
            {
                return null;
            }

            List<PatientADTDTO> dto = new List<PatientADTDTO>();

            using (DataAccessor da = new DataAccessor())
            {
                var locations = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(l => string.Compare(l.LocationType.Name, "Facility", true) == 0 && l.Active == true);
                // The query results are put into a HashSet, so entries equal under LocationDO's
                // own equality are dropped. The facilities are then walked in set order, not query
                // order.
                var hashSet = new HashSet<LocationDO>(locations.ToList());

                foreach (var facility in hashSet)
                {
                    // The facility named "Unassigned" never contributes patients, whatever its
                    // type or active flag.
                    if (facility.Name == "Unassigned") continue;
                    if (facility.Name.Length > DE_LOCATION_LENGTH) continue;

                    // For each facility: open ADTs at its ADT location name whose patient ID fits
                    // in 15 characters, most recently updated first, up to the configured maximum
                    // per facility.
                    List<PatientADTDO> patientADTsDO =
                        da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(
                            p => p.DischargeDate == null && p.FacilityLocationName == facility.ADTLocationName &&
                                 p.PatientID.Length <= DE_PATIENT_ID_LENGTH).OrderByDescending(p => p.UpdateTime).Take(
                                     maximumCount).ToList();


                    foreach (var adt in patientADTsDO)
                    {
                        dto.Add(new PatientADTDTO()
                        {
                            DOB = adt.BirthDate,
                            FName = string.IsNullOrEmpty(adt.FirstName) ? adt.FirstName : adt.FirstName.Length > DE_PATIENT_FN_LENGTH ? adt.FirstName.Substring(0, DE_PATIENT_FN_LENGTH) : adt.FirstName,
                            LName = string.IsNullOrEmpty(adt.LastName) ? adt.LastName : adt.LastName.Length > DE_PATIENT_LN_LENGTH ? adt.LastName.Substring(0, DE_PATIENT_LN_LENGTH) : adt.LastName,
                            Gender = adt.Gender,
                            InstitutionName = facility.Name,
                            MName = adt.MiddleName,
                            PatientID = adt.PatientID
                        });
                    }
                }
                return dto.ToList();
            }
            
        }

        /// <summary>
        /// Loads every stored patient through the shared accessor, which is not disposed here.
        /// </summary>
        public List<PatientDO> Load()
        {
            return DataAccessor.GetInstance().Load<PatientDO>(new PatientDO());
        }

        /// <summary>
        /// Saves the patient in whatever state the caller set on it. _UpdatePatient marks it NEW or
        /// UPDATED before calling this.
        /// </summary>
        public void SaveChanges(PatientDO patient)
        {
            using (DataAccessor da = new DataAccessor())
            {
                da.SaveChanges(patient);
                TraceLog.LogInfo("PatientMgr", "Patient saved in database");
            }
        }

        /// <summary>
        /// Saves the ADT in the state the caller set, then publishes a change event carrying the
        /// ADT's ID. The event goes out only after SaveChanges returns, so a failed save publishes
        /// nothing.
        /// </summary>
        public void SaveADT(PatientADTDO patient)
        {
            using (DataAccessor da = new DataAccessor())
            {
                da.SaveChanges(patient);
                TraceLog.LogInfo("PatientMgr", "Patient ADT saved in database");
                NotificationService.Instance.Publish(new ChangePatientADTEvent() {PatientADT_PKID = patient.ID});
            }
        }

        /// <summary>
        /// True when any ADT row carries this patient ID, whether open or discharged and at any
        /// facility. The using block disposes the shared accessor.
        /// </summary>
        public bool IsValidPatient(string patientID, PatientDO patient)
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                PatientADTDO dbPatient = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c => c.PatientID.Equals(patientID)).FirstOrDefault();
                if (dbPatient == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
       
        /// <summary>
        /// Builds a report of ADT activity in the window from three queries. First come open rows
        /// created in the window, then rows both created and discharged in the window, then rows
        /// flagged Deleted whose discharge falls in the window. The predicates exclude each other,
        /// by null versus non-null discharge and Deleted false versus true, so no row appears
        /// twice. Both bounds are inclusive.
        /// </summary>
        public List<PatientADTDO> GetPatientADTS(DateTime startTime, DateTime endTime)
        {
            List<PatientADTDO> rptList = new List<PatientADTDO>();

            var da = new DataAccessor();
            var result = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c =>
                        (c.CreateTime >= (Convert.ToDateTime(startTime)) && c.CreateTime <= (Convert.ToDateTime(endTime))) 
                        &&  c.DischargeDate ==null && c.Deleted == false);

            foreach (PatientADTDO patient in result)
            {
                // Setting Deleted repeats the value the query filtered on. It changes only the
                // in-memory object, and nothing here saves it.
                patient.Deleted = false;
                rptList.Add(patient);
            }
            // The second and third queries use the shared accessor rather than da, so only da is
            // disposed at the end.
            var patientHasChanges = DataAccessor.GetInstance().LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c =>
              (c.CreateTime >= (Convert.ToDateTime(startTime)) && c.CreateTime <= (Convert.ToDateTime(endTime))) &&
              (c.DischargeDate >= (Convert.ToDateTime(startTime)) && c.DischargeDate <= (Convert.ToDateTime(endTime))) 
                            && c.DischargeDate != null && c.Deleted == false);
            foreach (PatientADTDO patient in patientHasChanges)
            {
                patient.Deleted = false;
                rptList.Add(patient);
            }

            var patientHasDischarged = DataAccessor.GetInstance().LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c => (c.DischargeDate >= (Convert.ToDateTime(startTime)) && c.DischargeDate <= (Convert.ToDateTime(endTime))) 
                             && c.Deleted == true);

            foreach (PatientADTDO patient in patientHasDischarged)
            {
                patient.Deleted = true;
                rptList.Add(patient);

            }
            da.Dispose();

            return rptList;
        }

        /// <summary>
        /// Returns the first ADT with this patient ID at any facility, or null. The shared accessor
        /// is disposed after the query.
        /// </summary>
        private PatientADTDO _FindPatientADTByPatientID(string patientID)
        {
            var da = DataAccessor.GetInstance();
            PatientADTDO dbPatient = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c => c.PatientID.Equals(patientID)).FirstOrDefault();
            da.Dispose();
            return dbPatient;
        }

        /// <summary>
        /// Searches through the stored order-search filter configuration. The combo filter named
        /// "FullName" is taken from it and given the patient name as its value. Results are capped
        /// at 100 rows.
        /// </summary>
        public List<PatientADTDDO> FindPatientADTDDOsByPatientName(string patientName)
        {
            DataAccessor da = new DataAccessor();
            var dr = new DataRequest<PatientADTDDO>();

            PatientADTFilterDef def = new PatientADTFilterDef();
            IFilterMgr filterMgr = new FilterMgr();
            // FirstOrDefault yields null when the configuration has no "FullName" filter, and the
            // next line needs a filter to set its value.
            FilterDO tempf = filterMgr.LoadFilterConfig<PatientADTFilterConfigDO>(string.Empty, FilterMgr.FilterFunctonType.ORDER_SEARCH.ToString(), false).FullComboFilters.Where(c => c.Name == "FullName").FirstOrDefault();
            tempf.ItemValues = patientName;
            dr.FilterList.Add(new List<BaseDO>() { tempf });
            dr.AllowedCountLimit = 100;

            var patientADTsDDO = da.Search<PatientADTDDO>(dr);
            da.Dispose();

            return patientADTsDDO;
        }

        /// <summary>
        /// Uses the PatientID filter from PatientADTFilterDef directly instead of the stored
        /// configuration, and is also capped at 100 rows.
        /// </summary>
        public List<PatientADTDDO> FindPatientADTDDOsByPatientID(string patientID)
        {
            DataAccessor da = new DataAccessor();
            var dr = new DataRequest<PatientADTDDO>();

            PatientADTFilterDef def = new PatientADTFilterDef();
            IFilterMgr filterMgr = new FilterMgr();
            FilterDO tempf = def.PatientID;
            tempf.ItemValues = patientID;
            dr.FilterList.Add(new List<BaseDO>() { tempf });
            dr.AllowedCountLimit = 100;

            var patientADTsDDO = da.Search<PatientADTDDO>(dr);
            da.Dispose();

            return patientADTsDDO;
        }

        /// <summary>
        /// Returns the first ADT with this patient ID at any facility, ignoring discharge and
        /// IsActive, or null.
        /// </summary>
        public PatientADTDO FindPatientADT(string patientID)
        {
            var da = DataAccessor.GetInstance();
            PatientADTDO dbPatient = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c => c.PatientID.Equals(patientID)).FirstOrDefault();
            da.Dispose();

            return dbPatient;
        }

        public void UpdatePatient(PatientDO patient)
        {
            _UpdatePatient(patient);
        }
        
        /// <summary>
        /// Entry point for one ADT message. If the screening checks exclude it, nakMsg already
        /// holds the reason and nothing is stored. Otherwise the message is normalized and applied,
        /// and any exception's message becomes nakMsg. On success nakMsg is never written, so
        /// callers should pass in an empty value.
        /// </summary>
        public void UpdatePatientADTInfo(PatientADTDO adt, ref string nakMsg)
        {
            if (_ExcludeADT(adt, ref nakMsg))
            {
                return;
            }
            try
            {
                // Normalization must come first: truncating PatientID and FacilityLocationName
                // before the lookup in _UpdateADTInfo keeps stored keys and lookups cut to the
                // same lengths.
                _PreProcessPatientADT(adt);
                _UpdateADTInfo(adt);
            }
            catch (Exception exp)
            {
                nakMsg = exp.Message;
            }
        }

        public List<PatientContactDO> GetContacts(string patientID)
        {
            var da = DataAccessor.GetInstance();
            // The screen's patient is an ADT patient, whose patient ID is the stored patient's key
            // (as 018's PatientADTSource makes them); a patient with no stored row has no contacts.
            var patient = da.LoadQuery<PatientDO>(MergeOption.OverwriteChanges).Where(c => c.PatientKey == patientID).FirstOrDefault();
            // ToList copies the contacts into a new list before the accessor is disposed. A
            // missing patient yields an empty list, not null.
            var contacts = patient == null ? new List<PatientContactDO>() : patient.PatientContacts;

            var rptList = contacts.ToList<PatientContactDO>();
            da.Dispose();
            return rptList;
        }

        /// <summary>
        /// Returns every ADT with this medical record ID, across all facilities and discharge
        /// states.
        /// </summary>
        public List<PatientADTDO> GetADTs(string mrn)
        {
            var da = DataAccessor.GetInstance();
            var result = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c => c.MedicalRecordID.Equals(mrn)).ToList<PatientADTDO>();
            da.Dispose();
          

            return result;
        }

        /// <summary>
        /// Applies the ADT through the message-type switch, then points the copied order at the
        /// ADT's patient and record IDs, then upserts the order. patientAdt must carry a message
        /// type that parses as ADTType, because Enum.Parse throws on null or unknown values.
        /// testResult.Order must be set, because CopyOrder returns null for a null order.
        /// </summary>
        public void SaveOrder(TestRecordDO testResult, PatientADTDO patientAdt)
        {
            OrderDO orderParam = CopyOrder(testResult.Order);

            _UpdateADTInfo(patientAdt);
            // Only non-null IDs override what the order copy carried from the test result.
            if(patientAdt.PatientID != null)
                orderParam.PatientID = patientAdt.PatientID;
            if (patientAdt.MedicalRecordID != null)
                orderParam.MedicalRecordID = patientAdt.MedicalRecordID;

            _UpdateOrder(orderParam);
        }


        /// <summary>
        /// Upserts by accession number. An order already stored gets the copied fields and is
        /// marked UPDATED. Otherwise the incoming order is inserted as NEW.
        /// </summary>
        private void _UpdateOrder(OrderDO order)
        {
            OrderDO dbOrder = _FindOrderByAccessionNumber(order.AccessionNum);
            if (dbOrder != null)
            {
                dbOrder = _AssignOrder(dbOrder, order);
                dbOrder.SetState(DOState.UPDATED);
                SaveOrder(dbOrder);
            }
            else if (dbOrder == null)
            {
                order.SetState(DOState.NEW);
                SaveOrder(order);
            }
        }

        /// <summary>
        /// Copies only the location and date fields plus the two IDs. Names, gender, physician and
        /// address are not carried over.
        /// </summary>
        private PatientADTDO CopyADT(PatientADTDO adt)
        {
            PatientADTDO newAdt = new PatientADTDO();
            newAdt.PatientID = adt.PatientID;
            newAdt.Room = adt.Room;
            newAdt.Bed = adt.Bed;
            newAdt.BuildingName = adt.BuildingName;
            newAdt.Floor = adt.Floor;
            newAdt.MedicalRecordID = adt.MedicalRecordID;
            newAdt.AdmissionDate = adt.AdmissionDate;
            newAdt.DischargeDate = adt.DischargeDate;

            return newAdt;
        }

        /// <summary>
        /// Upserts the patient by medical record ID, then the order by accession number. physician
        /// stays null, so _UpdateUser returns the order without looking up or creating an operator.
        /// </summary>
        public void SaveOrder(TestRecordDO testResult)
        {
            PatientDO patientParam = CopyPatient(testResult.Patient);
            OrderDO orderParam = CopyOrder(testResult.Order);

            OperatorDO physician = null;
            
            _UpdatePatient(patientParam);
            _UpdateOrder(orderParam, physician);
        }

        /// <summary>
        /// Makes a detached copy holding only the listed order fields. The accession number comes
        /// from AccessionNum when set, else from SampleID. SampleID "S1" with no AccessionNum gives
        /// "S1"; with both set, AccessionNum wins.
        /// </summary>
        private OrderDO CopyOrder(OrderDO inOrder)
        {
            if (inOrder == null) return null;
            // Description is not set on the copy. _AssignOrder copies Description, so updating a
            // stored order from this copy writes whatever a new OrderDO holds there.
            OrderDO order = new OrderDO();

            order.OrderProviderID = inOrder.OrderProviderID;
            order.Name = inOrder.Name;
            order.OrderType = inOrder.OrderType;
            order.PatientID = inOrder.PatientID;
            order.TestServiceCode = inOrder.TestServiceCode;
            order.UniversalServiceID = inOrder.UniversalServiceID;
            order.OrderPhysician = inOrder.OrderPhysician;
            order.SampleID = inOrder.SampleID;
            
            if (inOrder.SampleID != null)
                order.AccessionNum = inOrder.SampleID;
            if (inOrder.AccessionNum != null)
                order.AccessionNum = inOrder.AccessionNum;
            
            return order;
        }

        /// <summary>
        /// Copies the fields used for the MRN upsert, building a new AddressDO when the source has
        /// one. HomePhone, Race and DataSource are not set here, yet _AssignPatient copies all
        /// three, so an update from this copy writes what a new PatientDO holds for them.
        /// </summary>
        private PatientDO CopyPatient(PatientDO inPatient)
        {
            if (inPatient == null) return null;
            PatientDO patient = new PatientDO();
            patient.FirstName = inPatient.FirstName;
            patient.LastName = inPatient.LastName;
            patient.MiddleName = inPatient.MiddleName;
            patient.MedicalRecordID = inPatient.MedicalRecordID;
            patient.PatientContacts = inPatient.PatientContacts;
            patient.WorkPhone = inPatient.WorkPhone;
            patient.Gender = inPatient.Gender;
            patient.BirthDate = inPatient.BirthDate;
            if (inPatient.Address != null)
            {
                AddressDO address = new AddressDO();
                address.City = inPatient.Address.City;
                address.StateProvince = inPatient.Address.StateProvince;
                address.Street = inPatient.Address.Street;
                address.Zip = inPatient.Address.Zip;
                patient.Address = address;
            }
            
            return patient;
        }

        /// <summary>
        /// Same upsert by medical record ID as the order path, applied to the patient as given
        /// rather than a copy.
        /// </summary>
        public void SavePatientDemographics(PatientDO patient)
        {
            _UpdatePatient(patient);
        }

        /// <summary>
        /// Resolves the device to its facility location, then searches that facility's ADT rows
        /// under the system login key. Search returns a list, so the time filter, ordering and
        /// 10000-row cap are applied in memory after the whole facility is fetched. The device must
        /// exist and have a facility location, because both lookups are dereferenced without a
        /// check.
        /// </summary>
        public List<PatientADT4ConnDDO> GetPatientDownloadData(Int64 id, DateTimeOffset? patientUpdateDTT, Boolean isFull)
        {
            DataAccessor da = new DataAccessor();

            var dr = new DataRequest<PatientADT4ConnDDO>();
            
            List<PatientADT4ConnDDO> patientADT4ConnDDOs = null;

            PatientADTFilterDef def = new PatientADTFilterDef();

            DeviceDO device = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();

            LocationDO loc = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == (long?)device.FacilityPKID).FirstOrDefault();
            
            if (isFull)
            {
                FilterDO tempf = def.FacilityPKID;
                tempf.ItemValues = loc.ID.ToString();
                dr.FilterList.Add(new List<BaseDO>() { tempf });
                dr.LoginName = SecurityConstant.User_Sys_Key;
                // The full download keeps only open ADTs, most recently updated first.
                patientADT4ConnDDOs = da.Search<PatientADT4ConnDDO>(dr).Where(c => c.DischargeDate == null).OrderByDescending(p => p.Updatetime).Take(10000).ToList();
            }
            else
            {
                FilterDO tempf = def.FacilityPKID;
                tempf.ItemValues = loc.ID.ToString();
                dr.FilterList.Add(new List<BaseDO>() { tempf });
                dr.LoginName = SecurityConstant.User_Sys_Key;
                var tmpList = da.Search<PatientADT4ConnDDO>(dr);
                // The incremental download keeps discharged rows too, so devices learn of
                // discharges. The comparison includes rows updated exactly at patientUpdateDTT. A
                // null patientUpdateDTT makes the lifted comparison false for every row, giving an
                // empty list.
                patientADT4ConnDDOs = tmpList.Where(c => c.Updatetime >= patientUpdateDTT).OrderByDescending(p => p.Updatetime).Take(10000).ToList();
            }
           
            da.Dispose();
            return patientADT4ConnDDOs;
        }

        /// <summary>
        /// Returns up to 10000 ID rows for the device's facility, with no discharge or time filter
        /// and in search order.
        /// </summary>
        public List<PatientADTID4ConnDDO> GetPatientIDList(Int64 id)
        {
            DataAccessor da = new DataAccessor();

            DataRequest<PatientADTID4ConnDDO> dr = new DataRequest<PatientADTID4ConnDDO>();

            List<PatientADTID4ConnDDO> patientADTID4ConnDDOs = null;

            PatientADTFilterDef def = new PatientADTFilterDef();
            
            DeviceDO device = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();

            LocationDO loc = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == (long?)device.FacilityPKID).FirstOrDefault();

            FilterDO tempf = def.FacilityPKID;
            tempf.ItemValues = loc.ID.ToString();
            dr.FilterList.Add(new List<BaseDO>() { tempf });
            dr.LoginName = SecurityConstant.User_Sys_Key;
            patientADTID4ConnDDOs = da.Search<PatientADTID4ConnDDO>(dr).Take(10000).ToList();
         
            da.Dispose();
            return patientADTID4ConnDDOs;
        }

        /// <summary>
        /// Tells whether an incremental download would exceed the threshold. It counts the
        /// facility's rows updated at or after patientUpdateDTT. The test is strictly greater: with
        /// the default of 1000, exactly 1000 changed rows gives false and 1001 gives true. A null
        /// patientUpdateDTT counts nothing and gives false.
        /// </summary>
        public bool IsIncrementalDownloadMoreThanThreshold(Int64 id, DateTimeOffset? patientUpdateDTT, int thresholdLimit = 1000)
        {
            DataAccessor da = new DataAccessor();

            var dr = new DataRequest<PatientADT4ConnDDO>();
        
            PatientADTFilterDef def = new PatientADTFilterDef();

            DeviceDO device = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();

            LocationDO loc = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == (long?)device.FacilityPKID).FirstOrDefault();
        
            FilterDO tempf = def.FacilityPKID;
            tempf.ItemValues = loc.ID.ToString();
            dr.FilterList.Add(new List<BaseDO>() { tempf });
            var tmpList = da.Search<PatientADT4ConnDDO>(dr);

            var incList = tmpList.Where(c => c.Updatetime >= patientUpdateDTT).Count();
            da.Dispose();

            if (incList > thresholdLimit)
                return true;

            return false;
        }
        #endregion

        #region private functions

        /// <summary>
        /// Transfer (A02). Looks for an open ADT for the same patient at a different facility. If
        /// there is none, only the row from _UpdateADTInfo is saved, with the fields copied onto it.
        /// Otherwise the incoming row is reopened as a create and the old one is discharged now,
        /// both in one SaveChanges call.
        /// </summary>
        private void _CreateTransferADT(PatientADTDO transferredInputADT, DataAccessor access)
        {
            //update current adt
            PatientADTDO inputADT = transferredInputADT;
            // The match looks for the patient's open ADT at any facility other than the one in the
            // message. With patient P1 open at facility A and an A02 for facility B, it finds the
            // A row.
            PatientADTDO currentAdt = access.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c => c.PatientID == transferredInputADT.PatientID
                && c.PatientID == transferredInputADT.PatientID && c.FacilityLocationName != transferredInputADT.FacilityLocationName 
                && c.DischargeDate == null).FirstOrDefault();
            // With no open ADT elsewhere, only the timestamp and state are set before saving.
            // CUDCode keeps whatever value the row already had.
            if (currentAdt == null)//no current ADT
            {
                inputADT.UpdateTime = DateTime.Now;
                inputADT.SetState(DOState.UPDATED);
                access.SaveChanges(inputADT);
                return;
            }

            List<BaseDO> changedADTs = new List<BaseDO>();
            
            inputADT.AdmissionDate = transferredInputADT.AdmissionDate;
            // The transferred row must be open, so any discharge date copied onto it from the
            // message is cleared.
            inputADT.DischargeDate = null;
            inputADT.CUDCode = (short)CUDFlag.CUD_CREATE;
            inputADT.UpdateTime = DateTime.Now;
            inputADT.SetState(DOState.UPDATED);
            changedADTs.Add(inputADT);

            //discharge current ADT
            currentAdt.UpdateTime = DateTime.Now;
            currentAdt.CUDCode = (short)CUDFlag.CUD_DELETE;
            // The old facility's row is discharged at the current time, not at a time taken from
            // the message.
            currentAdt.DischargeDate = DateTime.Now;
            currentAdt.SetState(DOState.UPDATED);
            changedADTs.Add(currentAdt);

            access.SaveChanges(changedADTs);
        }

        private bool _ExistsPhysician(string physicianID)
        {
            DataAccessor da = DataAccessor.GetInstance();
            PhysicianDO physician = da.LoadQuery<PhysicianDO>(MergeOption.OverwriteChanges).Where(p => string.Compare(p.PhysicianID.Trim(), physicianID.Trim(), true) == 0).FirstOrDefault();
            da.Dispose();
            return physician != null;
        }


        /// <summary>
        /// Applies one ADT message. It looks up the row for this patient at this facility, open or
        /// discharged, and creates it from the message when missing, except for A40. It then
        /// switches on the parsed message type. A new accessor is shared by every step and disposed
        /// at the end.
        /// </summary>
        private void _UpdateADTInfo(PatientADTDO adt)
        {
            DataAccessor da = new DataAccessor();
            PatientADTDO dbadt = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c => c.PatientID.Equals(adt.PatientID) && c.FacilityLocationName == adt.FacilityLocationName).FirstOrDefault();
            if (dbadt == null && adt.MsgType != ADTType.A40.ToString())
            {
                // The create happens before Enum.Parse, so a non-empty but unknown message type
                // for a new patient/facility pair is saved as a new row before the parse throws.
                dbadt = _CreateADT(adt, da);
            }
           
            ADTType type = (ADTType)Enum.Parse(typeof(ADTType), adt.MsgType);
            switch (type)
            {
                case ADTType.A01:
                    // A01 only reopens a discharged row for the pair. If the row is already open,
                    // or was just created above, the message's other fields are not applied.
                    _HandleReAdmit(da, adt);
                    break;
                case ADTType.A02:
                    // For a transfer, dbadt is the row at the new facility, found or just created.
                    // _AssignADT copies the message onto it before _CreateTransferADT closes the
                    // old facility's row.
                    _AssignADT(dbadt, adt);
                    _CreateTransferADT(dbadt, da);// create new adt with source adt to be transferred
                    break;
                case ADTType.A03:
                    // A03 takes the discharge date from the message. If the message carries none,
                    // the date is written as null while CUDCode still becomes delete.
                    dbadt.DischargeDate = adt.DischargeDate;
                    dbadt.CUDCode = (short)CUDFlag.CUD_DELETE;
                    dbadt.UpdateTime = DateTime.Now;
                    dbadt.SetState(DOState.UPDATED);
                    da.SaveChanges(dbadt);
                    break;
                // A08 and A31 are handled the same way: copy the message's fields, add the
                // physician if no stored physician has the same trimmed ID, then save the row as
                // an update.
                case ADTType.A08:
                        _AssignADT(dbadt, adt);
                        if (adt.Physician != null)
                        {
                            PhysicianDO physician = da.LoadQuery<PhysicianDO>(MergeOption.OverwriteChanges).Where(
                                p =>
                                p.PhysicianID.Trim() == adt.Physician.PhysicianID.Trim()).FirstOrDefault();
                            if (physician == null)
                            {
                                adt.Physician.SetState(DOState.NEW);
                                da.SaveChanges(adt.Physician);
                            }
                        }

                        dbadt.UpdateTime = DateTime.Now;
                        dbadt.CUDCode = (short)CUDFlag.CUD_UPDATE;
                        dbadt.SetState(DOState.UPDATED);
                        da.SaveChanges(dbadt);
                    break;
                case ADTType.A31:
                     _AssignADT(dbadt, adt);
                    if (adt.Physician != null)
                    {
                        PhysicianDO physician = da.LoadQuery<PhysicianDO>(MergeOption.OverwriteChanges).Where(
                            p =>
                            p.PhysicianID.Trim() == adt.Physician.PhysicianID.Trim()).FirstOrDefault();
                        if (physician == null)
                        {
                            adt.Physician.SetState(DOState.NEW);
                            da.SaveChanges(adt.Physician);
                        }
                    }
                     dbadt.UpdateTime = DateTime.Now;
                     dbadt.CUDCode = (short)CUDFlag.CUD_UPDATE;
                     dbadt.SetState(DOState.UPDATED);
                     da.SaveChanges(dbadt);
                    break;
                case ADTType.A40:
                    // A40 merges patient IDs within one facility. PriorPatientID names the old
                    // record and PatientID the surviving one, and LogMsg reports the outcome to
                    // the caller.
                    PatientADTDO priorAdt = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c => c.PatientID.Equals(adt.PriorPatientID) && c.FacilityLocationName == adt.FacilityLocationName).FirstOrDefault();
                    PatientADTDO newAdt = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c => c.PatientID.Equals(adt.PatientID) && c.FacilityLocationName == adt.FacilityLocationName).FirstOrDefault();
                    if (priorAdt == null && newAdt == null)
                    {
                        adt.LogMsg = string.Format("{0}, Patient with ID {1}" + " " + "and facility {2} was not found", adt.MsgType, adt.PriorPatientID, adt.FacilityLocationName);
                    }
                    if (priorAdt == null && newAdt != null)
                    {
                        adt.LogMsg = string.Format("{0}, Patient with ID {1}" + " " + "and facility {2} was not found", adt.MsgType, adt.PriorPatientID, adt.FacilityLocationName);
                    }
                    // With only the old record present, it is renamed in place: old ID "P1" and
                    // new ID "P2" leave one row with ID "P2".
                    if (priorAdt != null && newAdt == null)
                    {
                        priorAdt.PatientID = adt.PatientID;
                        priorAdt.UpdateTime = DateTime.Now;
                        priorAdt.CUDCode = (short)CUDFlag.CUD_UPDATE;
                        priorAdt.SetState(DOState.UPDATED);
                        da.SaveChanges(priorAdt);
                        adt.LogMsg = string.Format("{0}, Patient ADT record with old patient ID {1}" + " " + "under facility name {2} is changed to new patient ID {3}",
                                                       adt.MsgType, adt.PriorPatientID, adt.FacilityLocationName, adt.PatientID);
                    }
                    // With both present, the old record's fields are copied onto the surviving
                    // record, and the old record is discharged now, both in one save. The copy
                    // includes DischargeDate, so a discharged old record makes the surviving
                    // record discharged too.
                    if (priorAdt != null && newAdt != null)
                    {
                        List<BaseDO> updatedADT = new List<BaseDO>();
                        _AssignADT(newAdt, priorAdt);
                        newAdt.UpdateTime = DateTime.Now;
                        newAdt.CUDCode = (short)CUDFlag.CUD_UPDATE;
                        newAdt.SetState(DOState.UPDATED);
                        updatedADT.Add(newAdt);
                        priorAdt.DischargeDate = DateTime.Now;
                        priorAdt.UpdateTime = DateTime.Now;
                        priorAdt.CUDCode = (short)CUDFlag.CUD_DELETE;
                        priorAdt.SetState(DOState.UPDATED);
                        updatedADT.Add(priorAdt);

                        da.SaveChanges(updatedADT);
                    }
                    break;
                // Other parsed types fall through without changes, though a row may already have
                // been created above.
                default:
                    break;
            }

            da.Dispose();

        }

        /// <summary>
        /// Saves the message's physician and address as NEW before the ADT row, so the row's
        /// references exist when it is saved. The physician is inserted without checking for a
        /// stored physician with the same ID, unlike the A08 and A31 branches. The returned object
        /// is the input itself, now marked NEW and saved.
        /// </summary>
        private PatientADTDO _CreateADT(PatientADTDO inputADT, DataAccessor da)
        {
            inputADT.SetState(DOState.NEW);
            PhysicianDO physician = inputADT.Physician;
            if (physician != null)  //ADT without Physician is allowed, so null is a valid physician
            {
                physician.SetState(DOState.NEW);
                da.SaveChanges(physician);
            }
            AddressDO address = inputADT.Address;
            if (address != null)
            {
                address.SetState(DOState.NEW);
                da.SaveChanges(address);
            }

            inputADT.CUDCode = ((short)(CUDFlag.CUD_CREATE));            
            inputADT.CreateTime = DateTimeOffset.Now;
            inputADT.UpdateTime = DateTime.Now;
            inputADT.CUDCode = ((short)(CUDFlag.CUD_CREATE));
            da.SaveChanges(inputADT);

            return inputADT;
        }
        /// <summary>
        /// Reopens the first discharged ADT for this patient at this facility, taking the message's
        /// admission date. CUDCode is left as it was. If no discharged row exists, nothing changes.
        /// </summary>
        private void _HandleReAdmit(DataAccessor da, PatientADTDO adt)
        {
            PatientADTDO dischargeADT = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c => c.PatientID.Equals(adt.PatientID) && c.FacilityLocationName == adt.FacilityLocationName && c.DischargeDate != null).FirstOrDefault();
            if (dischargeADT != null)
            {
                dischargeADT.DischargeDate = null;
                dischargeADT.UpdateTime = DateTime.Now;
                dischargeADT.AdmissionDate = adt.AdmissionDate;

                dischargeADT.SetState(DOState.UPDATED);
                da.SaveChanges(dischargeADT);
            }
        }

        /// <summary>
        /// Normalizes gender and birth date first, then truncates string fields to their stored
        /// lengths. Both steps change the ADT in place.
        /// </summary>
        private void _PreProcessPatientADT(PatientADTDO adt)
        {
            _ValidateGenderAndDOB(adt);
            _ValidateADTValueLength(adt);
        }

        private void _ValidateGenderAndDOB(PatientADTDO adt)
        {
            //validate dob
            if (adt.BirthDate == null)
            {
                // A missing birth date becomes a fixed default date, so later steps never see a
                // null DOB.
                adt.BirthDate = new DateTime(1800, 1, 1);
            }

            // Exact upper-case codes are kept. A null or empty value becomes U. Anything else is
            // upper-cased and matched: "male" gives M, "f" gives F, "Other" gives O, and an
            // unrecognized value such as "X" gives U.
            if (adt.Gender == _Gender_M ||
                adt.Gender == _Gender_F ||
                adt.Gender == _Gender_U ||
                adt.Gender == _Gender_O)
            {
                /* do nothing */
            }
            else if (string.IsNullOrEmpty(adt.Gender))
            {
                adt.Gender = _Gender_U;
            }
            else if (adt.Gender.Length >= 1)
            {
                string g = (adt.Gender.ToUpper());
                if (g == _Gender_M || g == "MALE")
                {
                    adt.Gender = _Gender_M;
                }
                else if (g == _Gender_F || g == "FEMALE")
                {
                    adt.Gender = _Gender_F;
                }
                else if (g == "OTHER" || g == _Gender_O)
                {
                    adt.Gender = _Gender_O;
                }
                else
                {
                    adt.Gender = _Gender_U;
                }
            }
        }

        /// <summary>
        /// Cuts each field to its maximum length in place. A 60-character first name keeps its
        /// first 50 characters, and a middle name "James" becomes "J". The return value is always
        /// true, because nothing here rejects an ADT.
        /// </summary>
        private bool _ValidateADTValueLength(PatientADTDO adt)
        {
            bool valid = true;

            //check Patient ID
            adt.PatientID = _TruncateStringLenBy2MaxAllowed(adt.PatientID, 200);

            //check First Name
            adt.FirstName = _TruncateStringLenBy2MaxAllowed(adt.FirstName, 50);

            //check Middle Name
            adt.MiddleName = _TruncateStringLenBy2MaxAllowed(adt.MiddleName, 1);

            //check Last Name
            adt.LastName = _TruncateStringLenBy2MaxAllowed(adt.LastName, 50);

            //Facility Len
            adt.FacilityLocationName = _TruncateStringLenBy2MaxAllowed(adt.FacilityLocationName, 200);

            //DepartMent Len
            adt.DeptLocationName = _TruncateStringLenBy2MaxAllowed(adt.DeptLocationName, 200);

            //Building 
            adt.BuildingName = _TruncateStringLenBy2MaxAllowed(adt.BuildingName, 200);

            //Office phone
            adt.WorkPhone = _TruncateStringLenBy2MaxAllowed(adt.WorkPhone, 250);

            //Mobile phone
            adt.MobilePhone = _TruncateStringLenBy2MaxAllowed(adt.MobilePhone, 250);

            //House Phone
            adt.HomePhone = _TruncateStringLenBy2MaxAllowed(adt.HomePhone, 250);

            return valid;
        }

        private bool _ExcludeADT(PatientADTDO adt, ref string nakMsg)
        {
             // The junk checks run first and short-circuit, so the rule check runs only for ADTs
             // with the required fields.
             return _ExcludeADTJunk(adt, ref nakMsg) || _ExcludeByRule(adt);
        }

        /// <summary>
        /// Checks run in order and the first failure sets nakMsg: a message with neither patient ID
        /// nor facility gets "No Patient ID.". A non-empty but unknown message type passes here and
        /// fails later at Enum.Parse, whose exception message then becomes the NAK.
        /// </summary>
        private bool _ExcludeADTJunk(PatientADTDO adt, ref string nakMsg)
        {
            bool exclude = false;
            if (string.IsNullOrEmpty(adt.PatientID))
            {
                nakMsg = "No Patient ID.";
                return true;
            }
            if (string.IsNullOrEmpty(adt.FacilityLocationName))
            {
                nakMsg = "No Facility Name.";
                return true;
            }
            if (string.IsNullOrEmpty(adt.PriorPatientID) && adt.MsgType == ADTType.A40.ToString())
            {
                nakMsg = "No prior or old Patient ID.";
                return true;
            }
            if (string.IsNullOrEmpty(adt.MsgType))
            {
                nakMsg = "Unsupported Message type detected. Only support A01, A02, A03, A08, A40 and A31";
                return true;
            }
            return exclude;
            
        }

        /// <summary>
        /// Excludes nothing, so every ADT that passes the junk checks is processed.
        /// </summary>
        private bool _ExcludeByRule(PatientADTDO adt)
        {
            return false;
        }

        /// <summary>
        /// Null and empty strings come back unchanged; other strings are cut to at most maxLen
        /// characters.
        /// </summary>
        private string _TruncateStringLenBy2MaxAllowed(string input, int maxLen)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }
            if (input.Length > maxLen)
            {
                return input.Substring(0, maxLen);
            }
            return input;
        }

        /// <summary>
        /// Copies demographic and location fields from fromADT onto toADT. PatientID and
        /// MedicalRecordID are not copied, so they keep toADT's values. AdmissionDate is copied
        /// only when the source has one. DischargeDate is always copied, so a null source discharge
        /// reopens the target.
        /// </summary>
        private PatientADTDO _AssignADT(PatientADTDO toADT, PatientADTDO fromADT)
        {
            toADT.DeptLocationName = fromADT.DeptLocationName;
            toADT.FacilityLocationName = fromADT.FacilityLocationName;
            toADT.FirstName = fromADT.FirstName;
            toADT.MiddleName = fromADT.MiddleName;
            toADT.LastName = fromADT.LastName;
            toADT.Gender = fromADT.Gender;

            toADT.Race = fromADT.Race;
            toADT.BirthDate = fromADT.BirthDate;
            toADT.HomePhone = fromADT.HomePhone;
            toADT.MobilePhone = fromADT.MobilePhone;
            toADT.WorkPhone = fromADT.WorkPhone;
            toADT.DataSource = fromADT.DataSource;
            toADT.Floor = fromADT.Floor;
            toADT.Room = fromADT.Room;
            toADT.BuildingName = fromADT.BuildingName;
            toADT.Bed = fromADT.Bed;

            toADT.Deleted = fromADT.Deleted;
            if (fromADT.AdmissionDate != null)
            {
                toADT.AdmissionDate = fromADT.AdmissionDate;
            }

            toADT.DischargeDate = fromADT.DischargeDate;


            // A missing target address is built fresh, taking the ADT's CreateTime. An existing
            // one is updated in place, so its identity is kept.
            if (fromADT.Address != null)
            {
                if (toADT.Address == null)
                {
                    AddressDO a = new AddressDO();
                    a.City = fromADT.Address.City;
                    a.StateProvince = fromADT.Address.StateProvince;
                    a.Street = fromADT.Address.Street;
                    a.Zip = fromADT.Address.Zip;
                    a.Email = fromADT.Address.Email;
                    a.Country = fromADT.Address.Country;
                    a.CreateTime = fromADT.CreateTime;
                    toADT.Address = a;
                }
                else
                {
                    toADT.Address.City = fromADT.Address.City;
                    toADT.Address.StateProvince = fromADT.Address.StateProvince;
                    toADT.Address.Street = fromADT.Address.Street;
                    toADT.Address.Zip = fromADT.Address.Zip;
                    toADT.Address.Email = fromADT.Address.Email;
                    toADT.Address.Country = fromADT.Address.Country;
                }

            }

            // The physician follows the same rule as the address: built new when absent, updated
            // field by field when present. The physician's Address is assigned from the source
            // rather than rebuilt.
            if (fromADT.Physician != null)
            {
                if (toADT.Physician == null)
                {
                    PhysicianDO p = new PhysicianDO();
                    p.PhysicianID = fromADT.Physician.PhysicianID;
                    p.LastName = fromADT.Physician.LastName;
                    p.MidleName = fromADT.Physician.MidleName;
                    p.FirstName = fromADT.Physician.FirstName;
                    p.Phone = fromADT.Physician.Phone;
                    p.Title = fromADT.Physician.Title;
                    p.Suffix = fromADT.Physician.Suffix;
                    p.Address = fromADT.Physician.Address;
                    p.CreateTime = fromADT.Physician.CreateTime;
                    toADT.Physician = p;
                }
                else
                {
                    toADT.Physician.PhysicianID = fromADT.Physician.PhysicianID;
                    toADT.Physician.LastName = fromADT.Physician.LastName;
                    toADT.Physician.MidleName = fromADT.Physician.MidleName;
                    toADT.Physician.FirstName = fromADT.Physician.FirstName;
                    toADT.Physician.Phone = fromADT.Physician.Phone;
                    toADT.Physician.Title = fromADT.Physician.Title;
                    toADT.Physician.Suffix = fromADT.Physician.Suffix;
                    toADT.Physician.Address = fromADT.Physician.Address;
                }

            }
            return toADT;
        }

        /// <summary>
        /// Saves the ADT as NEW only when no ADT matches both the patient's medical record ID and
        /// the ADT's patient ID.
        /// </summary>
        private void _UpdateOrderADT(PatientDO patient, PatientADTDO patientAdt)
        {
            DataAccessor da = DataAccessor.GetInstance();
            var list = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c => c.MedicalRecordID.Equals(patient.MedicalRecordID) && c.PatientID.Equals(patientAdt.PatientID));

            if (list.Count() <= 0)
            {
                patientAdt.SetState(DOState.NEW);
                _SaveADT(patientAdt);
            }
            da.Dispose();

        }

        /// <summary>
        /// Upserts by medical record ID. An existing patient gets the demographic fields and is
        /// marked UPDATED. If it already has an address, the incoming patient must have one too,
        /// because _AssignAddress reads its fields. A stored patient without an address gets none
        /// from this update.
        /// </summary>
        private void _UpdatePatient(PatientDO patient)
        {
            //check patient demo exist?
            PatientDO dbPatient = _FindPatientByMRN(patient.MedicalRecordID);
            if (dbPatient != null)
            {
                dbPatient = _AssignPatient(dbPatient, patient);
                dbPatient.SetState(DOState.UPDATED);
                if (dbPatient.Address != null)
                {
                    dbPatient.Address = _AssignAddress(dbPatient.Address, patient.Address);
                    dbPatient.Address.SetState(DOState.UPDATED);
                }
                SaveChanges(dbPatient);
            }
            else if (dbPatient == null)
            {
                // A new patient and its address are both marked NEW so the save inserts them
                // together.
                patient.SetState(DOState.NEW);
                if(patient.Address != null)
                    patient.Address.SetState(DOState.NEW);
                SaveChanges(patient);
            }
        }

        /// <summary>
        /// Returns the first patient with this medical record ID, or null, using the shared
        /// accessor.
        /// </summary>
        private PatientDO _FindPatientByMRN(string mrno)
        {
            IDataAccess da = DataAccessor.GetInstance();
            PatientDO dbPatient = da.LoadQuery<PatientDO>(MergeOption.OverwriteChanges).Where(c => c.MedicalRecordID.Equals(mrno)).FirstOrDefault();
            return dbPatient;
        }

        private PatientADTDO _FindPatientADTByPatientID(string patientID, IDataAccess dataAccess)
        {
            PatientADTDO dbPatient = dataAccess.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c => c.PatientID.Equals(patientID)).FirstOrDefault();
            return dbPatient;
        }

        /// <summary>
        /// Copies demographics only. Address is handled separately by _UpdatePatient, and contacts
        /// are not touched.
        /// </summary>
        private PatientDO _AssignPatient(PatientDO toPatient, PatientDO fromPatient)
        {
            toPatient.FirstName = fromPatient.FirstName;
            toPatient.MiddleName = fromPatient.MiddleName;
            toPatient.LastName = fromPatient.LastName;
            toPatient.Gender = fromPatient.Gender;

            toPatient.Race = fromPatient.Race;
            toPatient.BirthDate = fromPatient.BirthDate;
            toPatient.MedicalRecordID = fromPatient.MedicalRecordID;
            toPatient.HomePhone = fromPatient.HomePhone;
            toPatient.WorkPhone = fromPatient.WorkPhone;
            toPatient.DataSource = fromPatient.DataSource;
            return toPatient;
        }

        private AddressDO _AssignAddress(AddressDO toAddress, AddressDO fromAddress)
        {
            toAddress.City = fromAddress.City;
            toAddress.StateProvince = fromAddress.StateProvince;
            toAddress.Street = fromAddress.Street;
            toAddress.Zip = fromAddress.Zip;
            return toAddress;
        }

        /// <summary>
        /// Always inserts: the ADT is marked NEW, whatever rows already exist.
        /// </summary>
        private void _UpdateADT(PatientADTDO adt)
        {
            adt.SetState(DOState.NEW);
            //save 
            _SaveADT(adt);
        }

        /// <summary>
        /// Saves through the shared accessor and, unlike SaveADT, publishes no change event.
        /// </summary>
        private void _SaveADT(PatientADTDO adt)
        {
            DataAccessor.GetInstance().SaveChanges(adt);
            TraceLog.LogInfo("PatientMgr", "Patient ADT saved in database");
        }

        /// <summary>
        /// Same upsert as the single-argument overload, with an operator lookup added. _UpdateUser
        /// returns the same order it is given, so the reassignment leaves the order unchanged.
        /// </summary>
        private void _UpdateOrder(OrderDO order, OperatorDO orderPhysician)
        {
            OrderDO dbOrder = _FindOrderByAccessionNumber(order.AccessionNum);
            if (dbOrder != null)
            {
                dbOrder = _AssignOrder(dbOrder, order);
                dbOrder = _UpdateUser(orderPhysician, dbOrder);
                dbOrder.SetState(DOState.UPDATED);
                SaveOrder(dbOrder);
            }
            else if (dbOrder == null)
            {   
                order.SetState(DOState.NEW);
                order = _UpdateUser(orderPhysician, order);
                SaveOrder(order);
            }
        }

        /// <summary>
        /// When no operator matches the user's first and last name, the user gets a random
        /// non-negative integer as Code and is saved through a new link to the "Physician" role.
        /// The order is returned as given, with no link to the user.
        /// </summary>
        private OrderDO _UpdateUser(OperatorDO user, OrderDO order)
        {
            if (user == null) return order;
            OperatorDO dbUser = _FindUser(user);
            if (dbUser == null)
            {
                Random rand = new Random();
                user.Code = rand.Next().ToString();
                RoleByOperatorDO roleByUser = new RoleByOperatorDO();
                roleByUser.Operator = user;
                roleByUser.Role = _GetPhysicianRole();
                DataAccessor.GetInstance().SaveChanges(roleByUser);
            }
            return order;
        }

        /// <summary>
        /// Matches on exact first and last name, so two operators with the same name cannot be told
        /// apart.
        /// </summary>
        private OperatorDO _FindUser(OperatorDO user)
        {
            if (user == null) return null;
            IDataAccess da = DataAccessor.GetInstance();
            OperatorDO dbUser = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.LastName.Equals(user.LastName) && c.FirstName.Equals(user.FirstName)).FirstOrDefault();
            return dbUser;
        }

        /// <summary>
        /// Looks the role up by its exact name "Physician"; null if no such role exists.
        /// </summary>
        private RoleDO _GetPhysicianRole()
        {
            IDataAccess da = DataAccessor.GetInstance();
            RoleDO role = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).Where(c => c.Name.Equals("Physician")).FirstOrDefault();
            return role;
        }
        
        /// <summary>
        /// Returns the first order with this accession number, or null; the upsert methods key on
        /// this value.
        /// </summary>
        private OrderDO _FindOrderByAccessionNumber(string accessionNumber)
        {
            IDataAccess da = DataAccessor.GetInstance();
            OrderDO dbOrder = da.LoadQuery<OrderDO>(MergeOption.OverwriteChanges).Where(c => c.AccessionNum.Equals(accessionNumber)).FirstOrDefault();
            return dbOrder;
        }

        /// <summary>
        /// Saves the order in whatever state the caller set, through the shared accessor.
        /// </summary>
        private void SaveOrder(OrderDO order)
        {
            DataAccessor.GetInstance().SaveChanges(order);
        }

        /// <summary>
        /// Copies only the listed fields; SampleID, Name and OrderType on the stored order stay as
        /// they were.
        /// </summary>
        private OrderDO _AssignOrder(OrderDO toOrder, OrderDO fromOrder)
        {
            //Note that we can't change AccessionNum as this is the identifier for us to find
            toOrder.Description = fromOrder.Description;
            toOrder.OrderPhysician = fromOrder.OrderPhysician;
            toOrder.OrderProviderID = fromOrder.OrderProviderID;
            toOrder.PatientID = fromOrder.PatientID;
            toOrder.TestServiceCode = fromOrder.TestServiceCode;
            toOrder.UniversalServiceID = fromOrder.UniversalServiceID;
            return toOrder;
        }


        #endregion

        /// <summary>
        /// Matches on the calendar date alone, so a dob with a time of 14:30 still finds patients
        /// born on that day at any time.
        /// </summary>
        public static List<PatientDO> FindPatientsByDOB(DateTime dob)
        {
            var patients = DataAccessor.GetInstance().LoadQuery<PatientDO>(MergeOption.OverwriteChanges).Where(c =>
                ((DateTime)c.BirthDate).Year == dob.Year &&
                ((DateTime)c.BirthDate).Month == dob.Month &&
                ((DateTime)c.BirthDate).Day == dob.Day);
            return patients.ToList();
        }

        /// <summary>
        /// Both names match as prefixes: "Smi" and "J" find Smith, John.
        /// </summary>
        public static List<PatientDO> FindPatientsByName(string lastName, string firstName)
        {
            var patients = DataAccessor.GetInstance().LoadQuery<PatientDO>(MergeOption.OverwriteChanges).Where(c => c.LastName.StartsWith(lastName) && c.FirstName.StartsWith(firstName));
            return patients.ToList();
        }

        /// <summary>
        /// Walks the active ADTs (IsActive "Y") for this patient ID, latest admission first, and
        /// collects the patients sharing each one's medical record ID. A patient is added once for
        /// every matching ADT, so the same patient can appear more than once.
        /// </summary>
        public static List<PatientDO> FindPatientsByPatientID(string patientID)
        {
            List<PatientDO> rptList = new List<PatientDO>();
            var adts = DataAccessor.GetInstance().LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c => c.PatientID == patientID && c.IsActive == "Y").OrderByDescending(c => c.AdmissionDate);

            foreach (PatientADTDO adt in adts)
            {
                var patients = DataAccessor.GetInstance().LoadQuery<PatientDO>(MergeOption.OverwriteChanges).Where(c => c.MedicalRecordID == adt.MedicalRecordID);
                if (patients.Count() > 0)
                {
                    rptList.AddRange(patients.ToList());
                }
            }
            return rptList;
        }

        /// <summary>
        /// Unlike FindPatientADT, only rows with IsActive "Y" are considered.
        /// </summary>
        public static PatientADTDO FindPatientByPatientID(string patientID)
        {
            PatientADTDO dbPatient = DataAccessor.GetInstance().LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Where(c => c.PatientID == patientID && c.IsActive == "Y").FirstOrDefault();
            return dbPatient;
        }

        /// <summary>
        /// Same result as Load, offered as a static method so no PatientMgr instance is needed.
        /// </summary>
        public static List<PatientDO> LoadPatients()
        {
            return DataAccessor.GetInstance().Load<PatientDO>(new PatientDO());
        }
    }
}
