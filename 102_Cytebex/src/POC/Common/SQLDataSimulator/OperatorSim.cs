/*
 * Generates simulated operator records for tests and saves them through DataAccessor, then has
 * CertificationSim create certifications for the chosen device model. The public entry points call
 * _Init first. _Init caches department locations (location type "Dept"), optionally narrowed to
 * one facility, in static fields that later calls share. The builders pick random departments from
 * that cache to set home locations and facility links. Operator codes come from static counters
 * that keep counting up across calls for the life of the process.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity.Test;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.OperatorManagement;

#endregion using

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class OperatorSim
    {
        /// <summary>
        /// Creates the given number of operators with the role of ID 1,
        /// saves them and creates the certifications for the given device model.
        /// </summary>
        /// <param name="count"></param>
        public static void CreateOperator(DeviceModel inputDeviceModel, int count, string facility=null)
        {
            // First requires at least one role with ID 1 to exist.
            DataAccessor da = DataAccessor.GetInstance();
            _Init(da, facility);
            IQueryable<RoleDO> rolesQ = da.LoadQuery<RoleDO>();
            var normalOpr = rolesQ.Where(c => c.ID == 1).First();

            List<long> oprIDList = new List<long>();

            List<BaseDO> doList = CreateOperatorObjects(count, normalOpr);
            Console.WriteLine("Creating opr: count ->{0}", count);
            da.SaveChanges(doList);
            Console.WriteLine("Created opr: count ->{0}", count);
            // create RoleByOpr for normal
            foreach (var doObj in doList)
            {
                // IDs are read only after SaveChanges, so whatever IDs the save set on the objects
                // are the ones handed to certification.
                oprIDList.Add(doObj.ID);
            }
            // BullDog and AccuChek2 have no case here, so operators made for them get no
            // certifications.
            switch (inputDeviceModel)
            {
                case DeviceModel.iSTATDE:
                        CertificationSim.CreateiSTATCerts(oprIDList);
                        break;
                case DeviceModel.iSTAT500:
                        CertificationSim.CreateCerts("i-STAT500", oprIDList);
                        break;
                case DeviceModel.iSTAT2Model:
                        CertificationSim.CreateiSTAT500And300Certs(oprIDList);
                        break;
            }
        
            da.Dispose();
        }

        /// <summary>
        /// Creates operators with role PKID 1, random home departments and facility links (none
        /// when the facility has no department), then saves them in one batch.
        /// </summary>
        public static void CreateRandomOperators(DeviceModel inputDeviceModel, int count, string facility)
        {
            DataAccessor da = DataAccessor.GetInstance();
            _Init(da, facility);
            List<BaseDO> doList = _CreateRandomOperatorList(count);
            da.SaveChanges(doList);

            var ids = new List<long>();
            foreach (OperatorDO dateSegment in doList)
            {
                ids.Add(dateSegment.ID);
            }

            // Only iSTAT500 and AccuChek2 produce certifications here; iSTATDE, BullDog and
            // iSTAT2Model leave the operators without any.
            switch (inputDeviceModel)
            {
                case DeviceModel.iSTAT500:
                    CertificationSim.CreateCerts("i-STAT500", ids);
                    break;
                case DeviceModel.AccuChek2:
                    CertificationSim.CreateCerts("ACCU-CHEK2", ids);
                    break;
                default:
                    break;
            }

            da.Dispose();
        }




        /// <summary>
        /// Counter for the "T" codes in _CreateRandomOperatorList. The first operator gets
        /// "T109000", the next "T109001", and so on.
        /// </summary>
        private static int _OprIDStart = 109000;

        public static int CurrentCount
        {
            get
            {
                // Every read loads all operators and counts them in memory.
                IList<OperatorDO> list = DataAccessor.GetInstance().Load(new OperatorDO());
                return list.Count;
            }
        }

        /// <summary>
        /// One counter shared by CreateOperatorObjects (codes "100000", "100001", …) and
        /// CreateOperator(DataAccessor) (last name followed by the counter).
        /// </summary>
        private static int OprIDPrimer = 100000;
        private static Random _Random = new Random();

        /// <summary>
        /// Filled by _Init for the facility name it was last given. Before that it is null.
        /// </summary>
        private static  LocationDO[] _DeptLocs = null;
        private static bool _INITED = false;
        private static string _InitedFacility = null;

        /// <summary>
        /// creating random operator set.
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        private static List<BaseDO> _CreateRandomOperatorList(int count)
        {
            var result = new List<BaseDO>();
            // Each operator is stamped one second earlier than the one before (see the decrement
            // at the loop end). With count 3, the times are now, now−1s and now−2s.
            DateTimeOffset dt = DateTime.Now;
            for (int i = 0; i < count; i++)
            {
                var newRole = new OperatorDO();

                newRole.FirstName = TestConstants.FirstName + TestConstants.RandNumber;
                newRole.LastName = TestConstants.LastName + TestConstants.RandNumber;
                newRole.MiddleName = "H";
                String label = "T" + _OprIDStart++;
                newRole.Code = newRole.Code = newRole.Code = label;
                newRole.CreateTime = dt;
                newRole.SequenceNum = System.Guid.NewGuid();
                newRole.Active = "Y";
                newRole.Password = "POCC";

                // this attribute is added for concurrency check for next update
                newRole.SequenceNum = System.Guid.NewGuid();

                newRole.HomePhone = "608-222-3333";
                newRole.WorkPhone = "609-111-2222";
                newRole.Status = "Active";
                newRole.Active = "Y";
                newRole.CUDCode = (short)CUD.Add;
                newRole.Email = newRole.FirstName + "." + newRole.LastName + "@bigcity.com";
                // The index is drawn even when the array is empty; Random.Next(0, 0) returns 0,
                // and the length check below keeps it unused. This relies on _Init having run, so
                // _DeptLocs is not null.
                var ind = _GetIndex(_DeptLocs);
                // If no department matched, _DeptLocs is empty and the operator gets no home
                // location, as the other methods here then add no facility link.
                if (_DeptLocs.Length > 0)
                    newRole.HomeLocation = _DeptLocs[ind];

                newRole.UpdateTime = dt;
                newRole.IncrIndicatorTime = dt;

                // link an operator role do
                var opRole = new RoleByOperatorDO { Operator = newRole, RolePKID = 1 };
                newRole.RoleByOperators = new List<RoleByOperatorDO>();
                newRole.RoleByOperators.Add(opRole);

                if (newRole.HomeLocation != null)
                {
                    // The facility link points to the parent of the home department, so the
                    // operator is tied to the facility that holds that department.
                    var opLocDO = new OperatorByLocationDO { Operator = newRole, FacilityLocation = newRole.HomeLocation.LocationParent };
                    // dt.DateTime drops the offset, as this field takes a DateTime.
                    opLocDO.UpdateTime = dt.DateTime;
                    opLocDO.CUDCode = (short)CUD.Add;
                    newRole.OperatorByLocations = new List<OperatorByLocationDO>();
                    newRole.OperatorByLocations.Add(opLocDO);
                }
                
                // make sure it is being cleared because DOState constructor doesn't initialize stateList
                newRole.SetState(DOState.CreatedUnchanged, true);

                result.Add(newRole);

                // This keeps the creation times distinct across one batch.
                dt = dt.AddSeconds(-1);
            }

            return result;
        }

        /// <summary>
        /// Creates and saves a single operator with a randomly picked role,
        /// the home location of ID 4 and, when department locations are loaded,
        /// a facility location link.
        /// </summary>
        /// <param name="da"></param>
        /// <returns></returns>
        public static long CreateOperator(DataAccessor da)
        {
            // get the roles
            IList<RoleDO> roles = da.Load(new RoleDO());
            // The role is chosen before the operator is built; see GetARole for the odds.
            RoleDO role = GetARole(roles);


            var obj = new OperatorDO();
            obj.FirstName = TestConstants.FirstName + TestConstants.RandNumber;
            obj.LastName = TestConstants.LastName + TestConstants.RandNumber;
            obj.MiddleName = "H";
            string label = obj.LastName + OprIDPrimer++;
            obj.Code = obj.Code = obj.Code = label;
            obj.CreateTime = DateTime.Now;
            obj.SequenceNum = System.Guid.NewGuid();
            obj.Active = "Y";
            obj.Password = "POCC";

            obj.SequenceNum = System.Guid.NewGuid();

            obj.HomePhone = "608-222-3333";
            obj.WorkPhone = "609-111-2222";
            obj.Status = "Active";
            obj.Active = "Y";
            obj.Email = obj.FirstName + "." + obj.LastName + "@bigcity.com";
            obj.HomelocationPKID = 4;
            var locations = da.LoadQuery<LocationDO>();
            // FirstOrDefault gives null when no location with ID 4 exists, leaving HomeLocation
            // null while HomelocationPKID is still 4.
            obj.HomeLocation = locations.Where(c => c.ID == 4).FirstOrDefault();
            obj.UpdateTime = DateTime.Now;
            obj.IncrIndicatorTime = DateTime.Now;

            // link an operator role do
            var opRole = new RoleByOperatorDO
            {
                Role = role,
                SequenceNum = System.Guid.NewGuid(),
                Operator = obj
            };

            // The null check is needed because this public method does not call _Init, so the
            // cache may still be unfilled.
            if (_DeptLocs != null && _DeptLocs.Count() > 0)
            {
                var deptLoc = _DeptLocs[_GetIndex(_DeptLocs)];

                var opLocDO = new OperatorByLocationDO { Operator = obj, UpdateTime = DateTime.Now, FacilityLocPKID = 9 };
                obj.OperatorByLocations = new List<OperatorByLocationDO>() { opLocDO };
            }

            // The operator is saved before its role link, so the link is saved after the operator
            // it refers to.
            da.SaveChanges(obj);
            da.SaveChanges(opRole);

            return obj.ID;
        }

        /// <summary>
        /// Only builds the objects; the caller saves them. Each operator gets one link to the given
        /// role, plus a facility link when departments are cached.
        /// </summary>
        public static List<BaseDO> CreateOperatorObjects(int count, RoleDO role)
        {
            var result = new List<BaseDO>();

            for (int i = 0; i < count; i++)
            {
                var obj = new OperatorDO();

                RoleDO _role = new RoleDO() { ID = 1 };

                obj.FirstName = TestConstants.FirstName + TestConstants.RandNumber;
                obj.LastName = TestConstants.LastName + TestConstants.RandNumber;

                obj.MiddleName = "H";
                // Concatenating with the empty string turns the counter into a purely numeric code
                // such as "100000".
                string label = string.Empty + OprIDPrimer++;
                obj.Code = obj.Code = obj.Code = label;
                obj.CreateTime = DateTime.Now;
                obj.SequenceNum = System.Guid.NewGuid();
                obj.Active = "Y";
                obj.Password = "POCC";
                obj.SequenceNum = System.Guid.NewGuid();
                obj.HomePhone = "608-222-3333";
                obj.WorkPhone = "609-111-2222";
                obj.Status = "Active";
                obj.Active = "Y";
                obj.Email = obj.FirstName + "." + obj.LastName + "@bigcity.com";
                obj.HomelocationPKID = 4;
                obj.HomelocationPKID = 4;
                obj.UpdateTime = DateTime.Now;
                obj.IncrIndicatorTime = DateTime.Now;

                // link an operator role do
                var opRole = new RoleByOperatorDO
                {
                    Role = role,
                    SequenceNum = System.Guid.NewGuid(),
                    Operator = obj
                };
                obj.RoleByOperators = new List<RoleByOperatorDO>();
                obj.RoleByOperators.Add(opRole);

                if (_DeptLocs != null && _DeptLocs.Count() > 0)
                {
                    var deptLoc = _DeptLocs[_GetIndex(_DeptLocs)];

                    var opLocDO = new OperatorByLocationDO { Operator = obj, UpdateTime = DateTime.Now, FacilityLocPKID = 9 };
                    obj.OperatorByLocations = new List<OperatorByLocationDO>() { opLocDO };
                }

                // make sure it is being cleared because DOState constructor doesn't initialize stateList
                obj.SetState(DOState.CreatedUnchanged, true);

                result.Add(obj);
            }

            return result;
        }

        /// <summary>
        /// Returns an index from 0 to Length−1. For an empty array it returns 0, which callers must
        /// not use to index.
        /// </summary>
        private static int _GetIndex (LocationDO[] locs)
        {
            return _Random.Next(0, locs.Length);
        }

        /// <summary>
        /// Needs at least one role. Half the time it returns roles[0]; otherwise it picks uniformly
        /// from all roles, roles[0] included. With 4 roles, roles[0] therefore comes back with
        /// probability 0.5 + 0.5/4 = 0.625.
        /// </summary>
        private static RoleDO GetARole(IList<RoleDO> roles)
        {

            double oneHalf = 0.5;
            double randValue = _Random.NextDouble();

            if (randValue < oneHalf)
            {
                return roles[0]; //Operator Role
            }
            else
            {
                // return cycle one
                int index = _Random.Next(roles.Count);
                return roles[index];
            }
        }

        protected static string GetPhoneNumber()
        {
            Random rand = new Random(1000);
            return "111";
        }

        readonly Random random = new Random();

        /// <summary>
        /// Fills _DeptLocs in two steps: all "Dept" locations, then, if a facility name is given,
        /// only those whose parent has that name. A null or empty name keeps every department. Null
        /// and "" count as different keys, so switching between them reloads the same set.
        /// </summary>
        private static void _Init(DataAccessor da, string facilityName)
        {
            // The department list is kept until a call passes a different facility name.
            if (_INITED && _InitedFacility == facilityName) return;

            _DeptLocs = da.LoadQuery<LocationDO>().Where(c => c.LocationType.Name == "Dept").ToArray();
            if (!string.IsNullOrEmpty(facilityName))
            {
                // When no department sits under the named facility, the array ends up empty, not
                // null.
                _DeptLocs = _DeptLocs.Where(c => c.LocationParent.Name == facilityName).ToArray();
            }
            
            _InitedFacility = facilityName;
            _INITED = true;
        }

        /// <summary>
        /// Chooses which certifications the creating methods request; each method maps only some of
        /// these values.
        /// </summary>
        public enum DeviceModel
        {
            iSTATDE = 0,
            BullDog = 1,
            iSTAT500 = 2,
            iSTAT2Model = 3,
            AccuChek2 = 4,
        }
    }
}
