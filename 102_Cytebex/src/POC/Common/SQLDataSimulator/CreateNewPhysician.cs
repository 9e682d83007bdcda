/*
 * Creates one simulated physician per Run. A random name for the chosen sex, a
 * medical-record-style ID, a phone and a generated address flattened into text go into a
 * PhysicianDO with title "DR.", which is saved through the shared DataAccessor. Count only gates
 * the call; MultiThreadProcessor supplies the repetition.
 */
using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;


namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <remarks>
    /// Simulation Test Task for Create New Physician.
    /// </remarks>
    internal class CreateNewPhysician : ISimulationTask
    {
        private int _count = 0;

        public enum PhysicianSex
        {
            M = 0,
            F = 1
        };

        private PhysicianSex _Sex { get; set; }

        public CreateNewPhysician(PhysicianSex sex)
        {
            _Sex = sex;
        }

        public string Description
        {
            get { return "CreatePhysician"; }
        }


        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        public void Run()
        {
            if (Count == 0)
                return;

            var da = DataAccessor.GetInstance();
            // Only F draws a female name; every other value draws a male one. Unlike
            // CreateNewPatient, the name parts are not title-cased.
            AutoDataGenName autoDataGenName = (_Sex == PhysicianSex.F) ? Randomizer.Instance.GetUniqueFemaleName() : Randomizer.Instance.GetUniqueMaleName();
            string first_name = autoDataGenName.First;
            string middle = autoDataGenName.Middle;
            string last_name = autoDataGenName.Last;

            // The physician ID comes from the medical-record ID generator and is not checked for
            // uniqueness.
            string phyId = Randomizer.Instance.PickMedicalRecordId();
            string physicianPhone = Randomizer.Instance.GenRandomPhoneNumber();

            // The address is only flattened into a text field below and is never saved as its own
            // record.
            AddressDO addressDO = Utility.GenUniqueAddress();

            // A middle name that is empty or only spaces is left out of Name, so Ann, " ", Lee
            // gives "Ann Lee" while Ann, B, Lee gives "Ann B Lee". Address joins street, city,
            // state, zip and country, for example "12 Main St, Salem, OR 97301 USA", with commas
            // only after the street and the city.
            var newNonADTPhysician = new PhysicianDO()
            {
                PhysicianID = phyId,
                Name = middle.Trim().Length == 0 ? string.Format("{0} {1}", autoDataGenName.First, autoDataGenName.Last) :
                string.Format("{0} {1} {2}", autoDataGenName.First, autoDataGenName.Middle, autoDataGenName.Last),
                FirstName = autoDataGenName.First,
                MidleName = autoDataGenName.Middle,
                LastName = autoDataGenName.Last,
                Phone = physicianPhone,
                Title = "DR.",
                Address = string.Format("{0}, {1}, {2} {3} {4}", addressDO.Street, addressDO.City, addressDO.StateProvince, addressDO.Zip, addressDO.Country),
               
                CreateTime = DateTime.Now
            };

            newNonADTPhysician.SetState(DOState.New);
            da.SaveChanges(newNonADTPhysician);
        }
    }
}
