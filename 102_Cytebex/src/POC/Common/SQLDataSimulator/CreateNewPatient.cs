/*
 * Creates simulated patients without ADT data. Each Run builds one PatientDO from a random name,
 * address, birth date, phones, race and source, then saves the address and the patient in turn
 * through the shared DataAccessor. The sex and birth-date range come from the constructor and are
 * reused on every call, and MultiThreadProcessor repeats Run Count times. GetRandomClinician is a
 * separate helper that picks any stored physician.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Globalization;
using System.Threading.Tasks;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <remarks>
    /// Simulation Test Task for Create New Patient.
    /// </remarks>
    internal class CreateNewPatient : ISimulationTask
    {
        private int _count = 0;

        /// <summary>
        /// Gender stores the member name through ToString, so M gives "M" and F gives "F"; the
        /// numbers are not written.
        /// </summary>
        public enum PatientSex
        {
            M = 0,
            F = 1
        };

        private PatientSex _Sex { get; set; }
        private DateTime _dtBirthDateStartRange { get; set; }
        private DateTime _dtBirthDateEndRange { get; set; }

        public CreateNewPatient(PatientSex sex, DateTime dtBirthDateStartRange, DateTime dtBirthDateEndRange)
        {
            _Sex = sex;
            _dtBirthDateStartRange = dtBirthDateStartRange;
            _dtBirthDateEndRange   = dtBirthDateEndRange;
        }

        public string Description
        {
            get { return "Create New Non-ADT Patient"; }
        }

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        private void CreateNonADTPatient()
        {
            var da = DataAccessor.GetInstance();
            // Only F picks a female name; M, or any other enum value, picks a male name.
            AutoDataGenName autoDataGenName = _Sex == PatientSex.F ? Randomizer.Instance.GetUniqueFemaleName() : Randomizer.Instance.GetUniqueMaleName();
            string first_name = autoDataGenName.First;
            string middle = autoDataGenName.Middle;
            string last_name = autoDataGenName.Last;

            // Lower-casing before ToTitleCase makes all-caps input come out as "Smith" rather than
            // staying "SMITH".
            first_name = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(first_name.ToLower());
            // The middle name is left as drawn and is not title-cased.
            last_name = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(last_name.ToLower());

            AddressDO addressDO = Utility.GenUniqueAddress();
            // The ID is used as drawn, without the existing-patient lookup that
            // CreateNewOperator.GenUniqueCode performs.
            var medRecId = Randomizer.Instance.PickMedicalRecordId();
            // If either bound is left at DateTime.MinValue, birth dates fall anywhere from
            // 1900-01-01 to now instead of the given range.
            DateTime dob = _dtBirthDateStartRange == DateTime.MinValue || _dtBirthDateEndRange == DateTime.MinValue ? Randomizer.Instance.GetRandomDate(new DateTime(1900, 1, 1), DateTime.Now) : Randomizer.Instance.GetRandomDate(_dtBirthDateStartRange, _dtBirthDateEndRange);

            string patientPhone = Randomizer.Instance.GenRandomPhoneNumber();
            string patientMobilePhone = Randomizer.Instance.GenRandomPhoneNumber();
            string patientWorkPhone = Randomizer.Instance.GenRandomPhoneNumber();

            // PatientKey joins the title-cased first name, the middle name as drawn, the last name
            // and the birth month, day and year, then upper-cases all of it. Month and day are not
            // zero-padded, so Ann B Lee born 7 March 1980 gives "ANN:B:LEE:3:7:1980".
            var newNonADTPatient = new PatientDO()
                                {
                                    Address = addressDO,
                                    MedicalRecordID = medRecId,
                                    FirstName = first_name,
                                    PatientKey = string.Format("{0}:{1}:{2}:{3}:{4}:{5}", first_name, middle, last_name, dob.Month.ToString(), dob.Day.ToString(), dob.Date.Year.ToString()).ToUpper(),
                                    MiddleName = middle,
                                    LastName = last_name,
                                    BirthDate = dob,
                                    Race = Randomizer.Instance.PickRandomRace(),
                                    HomePhone = patientPhone,
                                    MobilePhone = patientMobilePhone,
                                    WorkPhone = patientWorkPhone,
                                    Gender = _Sex.ToString(),
                                    ReadOnly = true,
                                    DataSource = Randomizer.Instance.PickRandomSource(),

                                    CreateTime = DateTime.Now
                                };

            // The address is saved before the patient that references it.
            addressDO.SetState(DOState.New);
            da.SaveChanges(addressDO);

            // Each object is given DOState.New just before its own SaveChanges call, so the
            // address and the patient are saved by two separate calls.
            newNonADTPatient.SetState(DOState.New);
            da.SaveChanges(newNonADTPatient);
        }

        private List<PhysicianDO> _LoadClinician(DataAccessor da)
        {
            var loadQuery = da.LoadQuery<PhysicianDO>().ToList();
            return loadQuery;
        }

        /// <summary>
        /// Loads the whole physician table on every call and picks an index from 0 to Count-1. For
        /// three physicians, Next(0, 3) returns 0, 1 or 2.
        /// </summary>
        public PhysicianDO GetRandomClinician(DataAccessor da)
        {
            var loadedAnalyzer = _LoadClinician(da);

            // Returns null for an empty table, unlike the operator helpers, which throw.
            if (loadedAnalyzer == null || loadedAnalyzer.Count==0)
                return null;

            var random = new Random();
            int idx = random.Next(0, loadedAnalyzer.Count);
            return loadedAnalyzer[idx];
        }

        /// <summary>
        /// Creates one patient per call; the processor repeats Run Count times.
        /// </summary>
        public void Run()
        {
            // Any nonzero Count, negative included, gets past this check.
            if (Count == 0)
                return;

            CreateNonADTPatient();
        }
    }
}
