/*
 * Simulation task that inserts one operator with a random name, phone numbers, email and home
 * location, then links it to a randomly chosen role. Run draws the name from the randomizer
 * according to the sex given at construction and builds the email from that name. It saves the
 * operator, then builds and saves the role link that refers to it, all through the shared
 * DataAccessor instance. Location and role are each picked by loading every row of their table and
 * indexing it with a fresh Random.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;


namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <remarks>
    /// Simulation Test Task for Create New Operator.
    /// </remarks>
    internal class CreateNewOperator : ISimulationTask
    {
        /// <summary>
        /// Number of times the parallel processor calls Run; Run returns at once while it is zero.
        /// </summary>
        private int _count = 0;

        public enum OperatorSex
        {
            M = 0,
            F = 1
        };

        private OperatorSex Sex { get; set; }
        public string OperatorRole { get; set; }

        public CreateNewOperator(OperatorSex sex, string operatorRole)
        {
            Sex = sex;
            OperatorRole = operatorRole;
        }

        /// <summary>
        /// Keeps drawing medical record ids until one matches no patient's MedicalRecordID,
        /// compared case-insensitively, and returns it; the loop has no limit, so it ends only when
        /// a free id is drawn.
        /// </summary>
        private string GenUniqueCode()
        {
            var medRecId = string.Empty;
            PatientDO patientDO = null;

            do
            {
                var da = DataAccessor.GetInstance();
                medRecId = Randomizer.Instance.PickMedicalRecordId();
                patientDO = da.LoadQuery<PatientDO>().Where(p => string.Compare(p.MedicalRecordID, medRecId, true) == 0).FirstOrDefault();
            } while (patientDO != null);

            return medRecId;
        }

        public string Description
        {
            get { return "CreateNewOperator"; }
        }

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <param name="firstName"></param>
        /// <param name="lastName"></param>
        /// <returns></returns>
        private string GenEmail(string firstName, string lastName)
        {
            string domain = "ivis.domain";
            string chrEmpty = "none";
            // A missing first or last name gives the placeholder local part instead, which also
            // keeps Substring from being called on an empty first name.
            if (firstName == string.Empty || lastName == string.Empty)
                return string.Format("{0}@{1}", chrEmpty, domain);

            // Local part is the first letter of the first name followed by the whole last name,
            // e.g. Ann and Smith give ASmith before the domain.
            return string.Format("{0}{1}@{2}", firstName.Substring(0, 1), lastName, domain);
        }

        private List<RoleDO> _LoadRoles(DataAccessor da)
        {
            var loadQuery = da.LoadQuery<RoleDO>().ToList();
            return loadQuery;
        }
        
        private List<LocationDO> _LoadLocations(DataAccessor da)
        {
            var loadQuery = da.LoadQuery<LocationDO>().ToList();
            return loadQuery;
        }

        /// <summary>
        /// Random.Next excludes its upper bound, so with 5 locations idx is 0 to 4; an empty table
        /// gives idx 0 and the indexer throws.
        /// </summary>
        public LocationDO GetRandomLocation(DataAccessor da)
        {
            var loadedLocations = _LoadLocations(da);
            var random = new Random();
            int idx = random.Next(0, loadedLocations.Count);
            return loadedLocations[idx];
        }

        /// <summary>
        /// Same selection as GetRandomLocation, applied to all roles.
        /// </summary>
        private RoleDO GetRandomRole(DataAccessor da)
        {
            var loadedRoles = _LoadRoles(da);
            var random = new Random();
            int idx = random.Next(0, loadedRoles.Count);
            return loadedRoles[idx];
        }

        public void Run()
        {
            if (Count == 0)
                return;

            var da = DataAccessor.GetInstance();
            // Only F selects the female name generator; every other value, M included, uses the
            // male one.
            AutoDataGenName autoDataGenName = Sex == OperatorSex.F ? Randomizer.Instance.GetUniqueFemaleName() : Randomizer.Instance.GetUniqueMaleName();
            string first_name = autoDataGenName.First;
            string middle = autoDataGenName.Middle;
            string last_name = autoDataGenName.Last;

            var op = new OperatorDO()
            {
                FirstName = first_name,
                MiddleName = middle,
                LastName = last_name,
                Email = GenEmail(first_name, last_name),
                Code = Randomizer.Instance.GenRandomCode(),
                HomePhone = Randomizer.Instance.GenRandomPhoneNumber(),
                WorkPhone = Randomizer.Instance.GenRandomPhoneNumber(),
                HomeLocation = GetRandomLocation(da),
                MobilePhone = Randomizer.Instance.GenRandomPhoneNumber(),
                Active = "Y",
                Password = "password",
              
                CreateTime = DateTime.Now
            };
            op.SetState(DOState.New);
          
            // The operator is saved first; the role link built next holds this same object as its
            // Operator.
            da.SaveChanges(op);

            //Create RoleByOperator
            RoleByOperatorDO newRoleByOperatorRecord = new RoleByOperatorDO()
            {
                Role= GetRandomRole(da),
                SequenceNum=Guid.NewGuid(),
                Operator= op
            };
            // Each link gets a new Guid as its SequenceNum.
            newRoleByOperatorRecord.SetState(DOState.New);
            da.SaveChanges(newRoleByOperatorRecord);
        }
    }
}
