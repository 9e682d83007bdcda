/*
 * Builds one simulated ADT patient and stores it, then announces it to listeners. The constructor
 * fixes the sex and three date ranges. Run calls CreateADTPatient, which draws the name, address,
 * phones, IDs, dates and ward placement from the Randomizer and Utility helpers and picks a
 * physician through GetRandomClinician. It saves the address and then the patient through the
 * DataAccessor singleton. Finally it raises the static AutoRegisterPatientEvent with a
 * CachedPatientADTDTO summary of the saved row.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Globalization;

using Cytebex.POC.DM.Framework;
using static Cytebex.POC.DM.Framework.ItemChangeHandler;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    class CreateNewADTPatient : ISimulationTask
    {
        public enum ADTPatientSex { M, F }
        /// <summary>
        /// Chooses the name pool (female for F, male otherwise) and also becomes the Gender text, M
        /// or F.
        /// </summary>
        private ADTPatientSex _Sex{get;set;}
        /// <summary>
        /// Each start/end pair bounds one random date; if either end is DateTime.MinValue,
        /// CreateADTPatient ignores the pair and uses a default span instead.
        /// </summary>
        private DateTime _dtBirthDateStartRange { get; set; }
        private DateTime _dtBirthDateEndRange { get; set; }
        private DateTime _dtADTAdmissionDateStartRange { get; set; }
        private DateTime _dtADTAdmissionDateEndRange{get;set;}
        private DateTime _dtADTDischargeDateStartRange { get; set; }
        private DateTime _dtADTDischargeDateEndRange { get; set; }

        public CreateNewADTPatient(ADTPatientSex sex, DateTime dtBirthDateStartRange, DateTime dtBirthDateEndRange, DateTime dtADTAdmissionDateStartRange, DateTime dtADTAdmissionDateEndRange, DateTime dtADTDischargeDateStartRange, DateTime dtADTDischargeDateEndRange)
        {
            _Sex = sex;
            _dtADTAdmissionDateStartRange = dtADTAdmissionDateStartRange;
            _dtADTAdmissionDateEndRange = dtADTAdmissionDateEndRange;
            _dtADTDischargeDateStartRange = dtADTDischargeDateStartRange;
            _dtADTDischargeDateEndRange = dtADTDischargeDateEndRange;
            _dtBirthDateStartRange = dtBirthDateStartRange;
            _dtBirthDateEndRange = dtBirthDateEndRange;
        }

        /// <summary>
        /// Loads every physician row with OverwriteChanges, so values already tracked in the
        /// context are replaced by the stored ones; it runs again on every pick.
        /// </summary>
        private List<Cytebex.POC.Framework.PhysicianDO> _LoadClinician(Cytebex.POC.Common.DataProvider.DataAccessor da)
        {
            return da.LoadQuery<Cytebex.POC.Framework.PhysicianDO>(MergeOption.OverwriteChanges).ToList();
        }

        public Cytebex.POC.Framework.PhysicianDO GetRandomClinician(Cytebex.POC.Common.DataProvider.DataAccessor da)
        {
            List<Cytebex.POC.Framework.PhysicianDO> physicianList = _LoadClinician(da);
            // With no physicians this returns null, and the patient is saved with a null
            // Physician.
            if (physicianList == null || physicianList.Count == 0)
                return null;
            Random r = new Random();
            // The upper bound of Next is exclusive: with three physicians the index is 0, 1 or 2.
            int rInt = r.Next(0, physicianList.Count); //for ints
            return physicianList.ElementAt(rInt);
        }

        #region ISimulationTask Members

        public string Description
        {
            get 
            { 
                return "Create New ADT Patient"; 
            }
        }

        /// <summary>
        /// Set by the caller; Run only compares it with zero.
        /// </summary>
        private int _count;

        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
            }
        }

        /// <summary>
        /// A Count of zero skips the run; any other value, negative included, creates exactly one
        /// patient per call.
        /// </summary>
        public void Run()
        {
            if (Count == 0)
                return;
            CreateADTPatient();
        }

        #endregion

        #region Event

        /// <summary>
        /// Static, so a handler attached once hears about patients created by every instance of
        /// this task.
        /// </summary>
        public static event CachedPatientADTChangeHandler AutoRegisterPatientEvent;

        /// <summary>
        /// raise item_changed event to notify observer
        /// </summary>
        public void OnAutoRegisterPatientEvent(CachedPatientADTDTO patient)
        {
            // With no subscribers the delegate is null and the patient is simply not announced.
            if (AutoRegisterPatientEvent != null)
            {
                AutoRegisterPatientEvent(patient);
            }
        }

        #endregion

        private void CreateADTPatient()
        {
            Cytebex.POC.Common.DataProvider.DataAccessor da = Cytebex.POC.Common.DataProvider.DataAccessor.GetInstance();

            AutoDataGenName name;
            if (_Sex == ADTPatientSex.F)
                name = Randomizer.Instance.GetUniqueFemaleName();
            else
                name = Randomizer.Instance.GetUniqueMaleName();
            // ToLower comes first because TextInfo.ToTitleCase leaves all-capital words unchanged:
            // JANE becomes Jane only after lowering. The middle name is kept exactly as generated.
            string fName = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(name.First.ToLower());
            string mName = name.Middle;
            string lName = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(name.Last.ToLower());
            Cytebex.POC.Framework.AddressDO address = Utility.GenUniqueAddress();

            // The default birth span runs from the start of 1900 up to the current moment.
            DateTime bDate = (_dtBirthDateStartRange == DateTime.MinValue || _dtBirthDateEndRange == DateTime.MinValue)
                ? Randomizer.Instance.GetRandomDate(new DateTime(1900, 1, 1), DateTime.Now)
                : Randomizer.Instance.GetRandomDate(_dtBirthDateStartRange, _dtBirthDateEndRange);
            string hphone = Randomizer.Instance.GenRandomPhoneNumber();
            string mphone = Randomizer.Instance.GenRandomPhoneNumber();
            string wphone = Randomizer.Instance.GenRandomPhoneNumber();
            // The same generated ID fills both PatientID and MedicalRecordID.
            string mid = Randomizer.Instance.GetUniqueMedicalRecordId();


            // Admission and discharge dates each fall back to the past year up to now when their
            // range has a MinValue end, and the two are drawn independently of each other.
            // PatientKey joins first, middle and last name with the birth month, day and year,
            // then upper-cases it: Jane, Q, Doe born on day 7 of month 3 gives JANE:Q:DOE:3:7
            // followed by the year, with no zero padding. A null middle name leaves that segment
            // empty.
            Cytebex.POC.Framework.PatientADTDO patient = new Cytebex.POC.Framework.PatientADTDO
            {
                IsActive = "Y",
                AdmissionDate = (_dtADTAdmissionDateStartRange == DateTime.MinValue || _dtADTAdmissionDateEndRange == DateTime.MinValue)
                ? Randomizer.Instance.GetRandomDate(DateTime.Now.Date.AddYears(-1), DateTime.Now)
                : Randomizer.Instance.GetRandomDate(_dtADTAdmissionDateStartRange, _dtADTAdmissionDateEndRange),
                DischargeDate = (_dtADTDischargeDateStartRange == DateTime.MinValue || _dtADTDischargeDateEndRange == DateTime.MinValue)
                ? Randomizer.Instance.GetRandomDate(DateTime.Now.Date.AddYears(-1), DateTime.Now)
                : Randomizer.Instance.GetRandomDate(_dtADTDischargeDateStartRange, _dtADTDischargeDateEndRange),
                Race = Randomizer.Instance.PickRandomRace(),
                ClinicalAssessment = Randomizer.Instance.PickRandomClinAssessment(),
                Address = address,
                Physician = GetRandomClinician(da),
                PatientID = mid,
                PatientKey = String.Format("{0}:{1}:{2}:{3}:{4}:{5}", new object[]{ fName,
                         mName,
                         lName,
                         bDate.Month.ToString(),
                         bDate.Day.ToString(),
                         bDate.Date.Year.ToString() }).ToUpper(),
                MedicalRecordID = mid,
                FirstName = fName,
                MiddleName = mName,
                LastName = lName,
                BirthDate = bDate,
                HomePhone = hphone,
                MobilePhone = mphone,
                WorkPhone = wphone,

                Gender = _Sex.ToString(),
                Weight = Randomizer.Instance.GetRandomNumber(0100, 200),
                Height = Randomizer.Instance.GetRandomNumber(40, 80),
                Floor = Randomizer.Instance.GetRandomNumber(1, 60).ToString(),
                Bed = Randomizer.Instance.GetRandomNumber(1, 300).ToString(),
                Room = Randomizer.Instance.GetRandomNumber(1, 2000).ToString(),
                DataSource = Randomizer.Instance.PickRandomSource(),
                CreateTime = DateTime.Now
            };
            // The address is marked new and saved before the patient that refers to it through its
            // Address property.
            address.SetState(Cytebex.POC.Framework.DOState.NEW);
            da.SaveChanges(address);
            patient.SetState(Cytebex.POC.Framework.DOState.NEW);
            da.SaveChanges(patient);
            // Built only after the patient save, so it carries patient.ID as it stands at that
            // point. BirthDate is turned into text using the current culture's format.
            CachedPatientADTDTO cachedPatient = new CachedPatientADTDTO(
                                "key",
                                patient.ID.ToString(),
                                "",
                                patient.PatientID,
                                patient.FirstName,
                                patient.MiddleName,
                                patient.LastName,
                                patient.BirthDate.ToString(),
                                patient.Gender);

            OnAutoRegisterPatientEvent(cachedPatient);
        }
    }
}
