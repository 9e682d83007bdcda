/*
 * Seeds a three-level location tree through the DataAccessor singleton: one organization root,
 * facilities under that root, and wards under randomly chosen facilities. Init creates or finds
 * the root only once per instance. CreateFacility and CreateWard treat their count as a target
 * total, so they add only the shortfall. CreateWard first tops up the facilities, because each
 * ward needs a facility as its parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity.Test;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class LocationSim : ILocation
    {
        protected int[] _IntArrayFacilityIDs;
        /// <summary>
        /// Set by Init once the root organization is loaded or created, so later Init calls do
        /// nothing.
        /// </summary>
        private bool _STARTED = false;
        protected LocationDO _HCS;
        protected List<LocationDO> _Facilitys;
        protected List<LocationDO> _Wards;

        protected String HCS_Name = "Ruritania Health Network";

        protected Random random = new Random();

        public void Create(int count)
        {
            DataAccessor da = DataAccessor.GetInstance();

            Init(da);
            // Facility IDs are 1-based. For example, a LOC_FACILITY_COUNT of 3 gives {1, 2, 3}.
            _IntArrayFacilityIDs = new int[SimConstant.LOC_FACILITY_COUNT];
            for (int i = 0; i < _IntArrayFacilityIDs.Length; i++)
            {
                _IntArrayFacilityIDs[i] = i + 1;
            }

            CreateFacility(SimConstant.LOC_FACILITY_COUNT, da);
            CreateWard(SimConstant.LOC_WARD_COUNT, da);
        }

       /// <summary>
       /// Loads locations of every type, not just one level, and counts them.
       /// </summary>
       public static int CurrentCount
        {
            
            get
            {
                return DataAccessor.GetInstance().Load(new LocationDO()).Count;
            }

        }
        public virtual void Create()
        {
 
        }

        public void CreateOrganization(DataAccessor da)
        {
            // An existing organization-type location is reused as the root; a new one is saved
            // only when none is found.
            _HCS = da.Load(new LocationDO()).Where(c => c.LocationType.Name == TestConstants.LOCATIONTYPE_ORGANIZATION).FirstOrDefault();
            LocationTypeDO locationType = da.Load(new LocationTypeDO()).Where(c => c.Name == "Organization").FirstOrDefault();
            if (_HCS == null)
            {
                _HCS = new LocationDO()
                {
                    Name = HCS_Name,
                    Description = HCS_Name,
                    SequenceNum = Guid.NewGuid(),
                    
                    LocationType = locationType,
                };
                da.SaveChanges(_HCS);
            }
        }

        /// <summary>
        /// The count is a target total. For example, a target of 5 with 2 facilities already stored
        /// creates 3.
        /// </summary>
        public void CreateFacility(int count, DataAccessor da)
        {
            #region Load Parents

            Init(da);
            LocationTypeDO group = da.Load(new LocationTypeDO()).Where(c => c.Name == TestConstants.LOCATIONTYPE_FACILITY).FirstOrDefault();

            int ClockCount = da.Load(new LocationDO()).Where(c => c.LocationType.Name == TestConstants.LOCATIONTYPE_FACILITY).Count();
            if (ClockCount >= count)
            {
                return;
            }
            count = count - ClockCount;

            #endregion Load Parents

            for (int i = 0; i < count; i++)
            {
                // Next(1, 300) yields 1 to 299, and each draw is independent, so facility names
                // can repeat.
                int num = random.Next(1, 300);
                LocationDO ent = new LocationDO()
                {
                    Name = "fac" + num,
                    Description = "fac" + num,
                    SequenceNum = Guid.NewGuid(),
                    LocationParent = _HCS,
                    LocationType = group,
                };
                da.SaveChanges(ent);
            }
        }

        /// <summary>
        /// Works like CreateFacility: the count is a target total of wards, and only the shortfall
        /// is created.
        /// </summary>
        public void CreateWard(int count, DataAccessor da)
        {
            #region Load Parents
            Init(da);

            int Cnt = da.Load(new LocationDO()).Where(c => c.LocationType.Name == TestConstants.LOCATIONTYPE_WARD).Count();
            if (Cnt >= count)
            {
                return;
            }
            count = count - Cnt;

            #endregion Load Parents

            // Facilities must exist before wards pick a parent from _Facilitys. With an empty
            // list, Next(0, 0) returns 0 and the indexing throws.
            CreateFacility(SimConstant.LOC_FACILITY_COUNT, da);

            _Facilitys = da.Load(new LocationDO()).Where(c => c.LocationType.Name == TestConstants.LOCATIONTYPE_FACILITY).ToList();

            LocationTypeDO parent = da.Load(new LocationTypeDO()).Where(c => c.Name == TestConstants.LOCATIONTYPE_FACILITY).FirstOrDefault();
            // The ward type is taken as the first child type of the facility type rather than
            // looked up by name.
            LocationTypeDO group = parent.LocationTypeChildren.FirstOrDefault();

            for (int i = 0; i < count; i++)
            {
                // Numbering restarts at 100 on every call. For example, a shortfall of 2 gives
                // Ward100 and Ward101, even if those names already exist.
                int num = i + 100;
                LocationDO ent = new LocationDO()
                {
                    Name = "Ward" + num,
                    Description = "Ward" + num,
                    SequenceNum = Guid.NewGuid(),
                    LocationType = group,
                    LocationParent = _Facilitys[random.Next(0, _Facilitys.Count)]
                };
                da.SaveChanges(ent);
            }
        }

        /// <summary>
        /// Called at the start of every Create method so the root _HCS is set before any facility
        /// uses it as a parent.
        /// </summary>
        protected void Init(DataAccessor da)
        {
            if (_STARTED)
            {
                return;
            }
            CreateOrganization(da);
            _STARTED = true;
        }
    }
}
