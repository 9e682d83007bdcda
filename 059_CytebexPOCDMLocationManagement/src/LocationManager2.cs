/*
 * A thin service layer over DataAccessor for locations and devices. Each method fetches the
 * accessor through DataAccessor.GetInstance() on every call, delegates to its Find, SaveChanges or
 * Load method, and returns the result unchanged; the class keeps no state. The organization,
 * facility, department and location methods all take and return LocationDO and differ only in
 * name. DeviceList is the only method with logic of its own: it loads the device list with one
 * Load call and filters it in memory.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.LocationManagement
{
    public class LocationManager2
    {
        /// <summary>
        /// Saves the object as given through SaveChanges. SaveFacility, Savedept and SaveLocation
        /// make the identical call.
        /// </summary>
        public void SaveOrganization(Cytebex.POC.Framework.LocationDO org)
        {
            DataAccessor da = DataAccessor.GetInstance();
            da.SaveChanges(org);
        }

        public Cytebex.POC.Framework.LocationDO FindOrganization(Cytebex.POC.Framework.LocationDO org)
        {
            DataAccessor da = DataAccessor.GetInstance();
            // The argument is passed as the search template.
            return da.Find(org);
        }   

        /// <summary>
        /// The id and name overloads pass the template together with the key. What happens when
        /// nothing matches is decided by the accessor.
        /// </summary>
        public Cytebex.POC.Framework.LocationDO FindOrganization(Cytebex.POC.Framework.LocationDO org, long id)
        {
            DataAccessor da = DataAccessor.GetInstance();
            return da.Find(org, id);
        }

        public Cytebex.POC.Framework.LocationDO FindOrganization(Cytebex.POC.Framework.LocationDO org, string name)
        {
            DataAccessor da = DataAccessor.GetInstance();
            return da.Find(org, name);
        }

        public Cytebex.POC.Framework.LocationDO FindFacility(Cytebex.POC.Framework.LocationDO fac)
        {
            DataAccessor da = DataAccessor.GetInstance();
            return da.Find(fac);
        }

        public Cytebex.POC.Framework.LocationDO FindFacility(Cytebex.POC.Framework.LocationDO fac, long id)
        {
            DataAccessor da = DataAccessor.GetInstance();
            return da.Find(fac,id);
        }

        public Cytebex.POC.Framework.LocationDO FindFacility(Cytebex.POC.Framework.LocationDO fac, string name)
        {
            DataAccessor da = DataAccessor.GetInstance();
            return da.Find(fac, name);
        }

        public Cytebex.POC.Framework.LocationDO FindDepartment(Cytebex.POC.Framework.LocationDO dept)
        {
            DataAccessor da = DataAccessor.GetInstance();
            return da.Find(dept);
        }

        public Cytebex.POC.Framework.LocationDO FindDepartment(Cytebex.POC.Framework.LocationDO dept, long id)
        {
            DataAccessor da = DataAccessor.GetInstance();
            return da.Find(dept, id);
        }
        public void Savedept(Cytebex.POC.Framework.LocationDO loc)
        {
            DataAccessor da = DataAccessor.GetInstance();
            da.SaveChanges(loc);
        }

        public Cytebex.POC.Framework.LocationDO FindDepartment(Cytebex.POC.Framework.LocationDO dept, string name)
        {
            DataAccessor da = DataAccessor.GetInstance();
            return da.Find(dept, name);
        }

        public Cytebex.POC.Framework.LocationDO FindLocation(Cytebex.POC.Framework.LocationDO loc)
        {
            DataAccessor da = DataAccessor.GetInstance();
            return da.Find(loc);
        }

        public Cytebex.POC.Framework.LocationDO FindLocation(Cytebex.POC.Framework.LocationDO loc, long id)
        {
            DataAccessor da = DataAccessor.GetInstance();
            return da.Find(loc, id);
        }

        /// <summary>
        /// Device lookups mirror the location lookups, with DeviceDO in place of LocationDO.
        /// </summary>
        public Cytebex.POC.Framework.DeviceDO FindDevice(Cytebex.POC.Framework.DeviceDO device)
        {
            DataAccessor da = DataAccessor.GetInstance();
            return da.Find(device);
        }

        public Cytebex.POC.Framework.DeviceDO FindDevice(Cytebex.POC.Framework.DeviceDO device, long id)
        {
            DataAccessor da = DataAccessor.GetInstance();
            return da.Find(device, id);
        }

        public Cytebex.POC.Framework.DeviceDO FindDevice(Cytebex.POC.Framework.DeviceDO device, string name)
        {
            DataAccessor da = DataAccessor.GetInstance();
            return da.Find(device, name);
        }

        public void SaveFacility(Cytebex.POC.Framework.LocationDO fac)
        {
            DataAccessor da = DataAccessor.GetInstance();
            da.SaveChanges(fac);
        }

        /// <summary>
        /// Uses the same SaveChanges call as the location saves, passing the DeviceDO unchanged.
        /// </summary>
        public void SaveDevice(Cytebex.POC.Framework.DeviceDO device)
        {
            DataAccessor da = DataAccessor.GetInstance();
            da.SaveChanges(device);
        }

        public void SaveLocation(Cytebex.POC.Framework.LocationDO loc)
        {
            DataAccessor da = DataAccessor.GetInstance();
            da.SaveChanges(loc);
        }

        /// <summary>
        /// Passes a newly constructed LocationDO with no fields set, and returns the accessor's
        /// list as is.
        /// </summary>
        public List<Cytebex.POC.Framework.LocationDO> OrgLoad()
        {
            DataAccessor da = DataAccessor.GetInstance();
            return da.Load(new LocationDO());
        }

        /// <summary>
        /// locationFilter chooses which bucket is returned and must not be null, because Equals is
        /// called on it. id is compared with each device's Location.ID.
        /// </summary>
        public List<Cytebex.POC.Framework.DeviceDO> DeviceList(string locationFilter, int id)
        {
            DataAccessor da = DataAccessor.GetInstance();
            List<DeviceDO> deviceList = da.Load(new DeviceDO());
            // dList collects organization-kind devices, fList facility, dpList department and
            // lList location.
            List<DeviceDO> dList = new List<DeviceDO>();
            List<DeviceDO> fList = new List<DeviceDO>();
            List<DeviceDO> dpList = new List<DeviceDO>();
            List<DeviceDO> lList = new List<DeviceDO>();

            // When Load returns null, every bucket stays empty, so a recognised filter yields an
            // empty list rather than null.
            if (deviceList != null)
            {
                foreach (DeviceDO device in deviceList)
                {
                    // The else-if chain puts each device in at most one bucket, and a device is
                    // kept only when both its LocationType and its Location.ID match. For example,
                    // with id 5, a facility-kind device at location 5 goes to fList, while one at
                    // location 6 is dropped.
                    if (device.LocationType == Cytebex.POC.Framework.Constants.LOCATION_ORGANIZATION && device.Location.ID == id)
                    {
                        dList.Add(device);
                    }

                    else if (device.LocationType == Cytebex.POC.Framework.Constants.LOCATION_FACILITY && device.Location.ID == id)
                    {
                        fList.Add(device);
                    }

                    else if (device.LocationType == Cytebex.POC.Framework.Constants.LOCATION_DEPT && device.Location.ID == id)
                    {
                        dpList.Add(device);
                    }

                    else if (device.LocationType == Cytebex.POC.Framework.Constants.LOCATION_LOCATION && device.Location.ID == id)
                    {
                        lList.Add(device);
                    }
                }
            }

            // All four buckets are filled before the filter is examined, even though only one of
            // them is returned.
            if (locationFilter.Equals(Cytebex.POC.Framework.Constants.LOCATION_ORGANIZATION))
            {
                return dList;
            }
            else if (locationFilter.Equals(Cytebex.POC.Framework.Constants.LOCATION_FACILITY))
            {
                return fList;
            }
            else if (locationFilter.Equals(Cytebex.POC.Framework.Constants.LOCATION_DEPT))
            {
                return dpList;
            }
            else if (locationFilter.Equals(Cytebex.POC.Framework.Constants.LOCATION_LOCATION))
            {
                return lList;
            }
            
            // A filter that matches none of the four constants returns null, unlike the empty list
            // a known filter returns when it has no matches.
            return null;
        }

    }
}
