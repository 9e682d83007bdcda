/*
 * Loads every patient ADT row once through DataAccessor and keeps a slimmed copy of each in
 * memory. The first read of Instance creates the repository, and its constructor runs _Init and
 * then _LoadPatientADTsFromDB, so all database work happens on that first access. After that,
 * PatientADTsLite returns the same list object on every read, so changes a caller makes to it are
 * seen by later readers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    //
    // Params: Cached-, DB-, Repository
    //
    public class CachedDBRepository
    {
        //
        // The repositories are singleton.
        //
        private static CachedDBRepository _cachedDBRepository;

        //
        // The patientADTs have been stored.
        //
        private List<PatientADTDOLite> _patientADTDOs = new List<PatientADTDOLite>();

        
        private CachedDBRepository()
        {
            _Init();
        }

        //
        // CachedDBRepository singleton, this would not change:
        //
        public static CachedDBRepository Instance 
        { 
            get
            {
                if (_cachedDBRepository == null)
                    _cachedDBRepository = new CachedDBRepository();
                
                return _cachedDBRepository;
            }
        }

        
        public List<PatientADTDOLite> PatientADTsLite
        {
            get
            {
                return _patientADTDOs;
            }
        }

        private void _Init()
        {
            _LoadPatientADTsFromDB();
        }

        /// <summary>
        /// The whole table is read into a list before any copying, so memory use grows with the
        /// number of rows.
        /// </summary>
        private void _LoadPatientADTsFromDB()
        {
            DataAccessor _da = DataAccessor.GetInstance();
            List<PatientADTDO> patientADTs = _da.LoadQuery<PatientADTDO>().ToList<PatientADTDO>();
            foreach (PatientADTDO patientADT in patientADTs)
            {
                PatientADTDOLite patientADTDOLite = new PatientADTDOLite();
                patientADTDOLite.FirstName = patientADT.FirstName;
                patientADTDOLite.LastName = patientADT.LastName;
                patientADTDOLite.MiddleName = patientADT.MiddleName;
                patientADTDOLite.Birthdate = patientADT.BirthDate;
                patientADTDOLite.Gender = patientADT.Gender;
                // A null height or weight becomes 0 and a null phone number becomes an empty
                // string, so the lite object never holds null in these fields.
                patientADTDOLite.Height = patientADT.Height.HasValue ? patientADT.Height.GetValueOrDefault() : 0;
                patientADTDOLite.MedicalRecordID = patientADT.MedicalRecordID;
                patientADTDOLite.PatientID = patientADT.ID;
                patientADTDOLite.PatientKey = patientADT.PatientKey;
                patientADTDOLite.Weight = patientADT.Weight.HasValue ? patientADT.Weight.GetValueOrDefault() : 0;
                patientADTDOLite.HomePhone = patientADT.HomePhone == null ? String.Empty : patientADT.HomePhone;
                patientADTDOLite.MobilePhone = patientADT.MobilePhone == null ? String.Empty : patientADT.MobilePhone;
                patientADTDOLite.WorkPhone = patientADT.WorkPhone == null ? String.Empty : patientADT.WorkPhone;
                // Int64.MinValue stands for a patient with no address; readers must check for it
                // before using AddressID as a key.
                patientADTDOLite.AddressID = (patientADT.Address == null) ? Int64.MinValue : patientADT.Address.ID;
                _patientADTDOs.Add(patientADTDOLite);
            }
        }
    }
}
