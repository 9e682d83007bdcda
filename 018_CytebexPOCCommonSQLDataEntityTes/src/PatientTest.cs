/*
 * Console exercises for patient data. They read through the shared DataAccessor with
 * OverwriteChanges, so store values replace any cached entity state. Writes go either straight
 * through SaveChanges or through PatientMgr. Most methods take the first patient, so they need at
 * least one patient in the store and throw on an empty one.
 */
using System;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    /// <summary>
    /// Patient exercises: load, find, create, profile update and ADT updates through the patient
    /// manager.
    /// </summary>
    public class PatientTest
    {
        public static void TestLoad()
        {
            foreach (var patient in DataAccessor.GetInstance().LoadQuery<PatientDO>(MergeOption.OverwriteChanges))
            {
                Console.WriteLine("patient {0}: {1} {2}", patient.ID, patient.FirstName, patient.LastName);
            }
        }

        public static void TestFind(int id)
        {
            // Prints a not-found line instead of throwing when no patient has this ID.
            var patient = DataAccessor.GetInstance().LoadQuery<PatientDO>(MergeOption.OverwriteChanges).FirstOrDefault(c => c.ID == id);
            Console.WriteLine(patient == null ? "no patient " + id : string.Format("patient {0}: {1} {2}", patient.ID, patient.FirstName, patient.LastName));
        }

        public static void TestCreate()
        {
            PatientDO patient = PatientDataSource.GetPatient();
            // The NEW state makes SaveChanges insert the patient; the ID is printed after the
            // save.
            patient.SetState(DOState.NEW, true);
            DataAccessor.GetInstance().SaveChanges(patient);
            Console.WriteLine("created patient {0}", patient.ID);
        }

        public static void TestUpdateProfile()
        {
            var patient = DataAccessor.GetInstance().LoadQuery<PatientDO>(MergeOption.OverwriteChanges).First();
            patient.WorkPhone = "111-222-4444";
            // Only WorkPhone is changed; PatientMgr decides how the loaded patient is written.
            new PatientMgr().UpdatePatient(patient);
        }

        public static void TestUpdateAddADT()
        {
            var patient = DataAccessor.GetInstance().LoadQuery<PatientDO>(MergeOption.OverwriteChanges).First();
            // Needs a location with a parent: its name becomes the department, and the parent's
            // name becomes the facility.
            var location = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).First(c => c.LocationParent != null);
            PatientADTDO adt = new PatientADTDO
            {
                PatientID = patient.PatientKey,
                FirstName = patient.FirstName,
                LastName = patient.LastName,
                BirthDate = patient.BirthDate,
                Gender = patient.Gender,
                DeptLocationName = location.Name,
                FacilityLocationName = location.LocationParent.Name,
                AdmissionDate = DateTimeOffset.Now,
                CreateTime = DateTimeOffset.Now
            };
            // PatientMgr reports failure through errMsg; an empty value after the call is printed
            // as success.
            string errMsg = string.Empty;
            new PatientMgr().UpdatePatientADTInfo(adt, ref errMsg);
            Console.WriteLine(string.IsNullOrEmpty(errMsg) ? "ADT added for " + adt.PatientID : errMsg);
        }

        public static void TestADTAddress()
        {
            // Throws if no patient has an address.
            var patient = DataAccessor.GetInstance().LoadQuery<PatientDO>(MergeOption.OverwriteChanges).First(c => c.Address != null);
            Console.WriteLine("patient {0}: {1}, {2} {3}", patient.ID, patient.Address.Street, patient.Address.City, patient.Address.Zip);
        }
    }
}
