/*
 * Implements ILocationMgr by answering every call with a constant and no side effects. Loaders and
 * finders return null, the duplicate and data checks return true, FindLocationType returns false,
 * and the update and delete methods do nothing. No argument is ever read, so callers must handle a
 * null result from every lookup.
 */
using System;
using System.Data.SqlClient;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public class LocationMgrAdapter : ILocationMgr
    {
        public string InitializeOrganization()
        {
            return null;
        }
        public LocationDO LoadOrganization()
        {
            return null;
        }
        public LocationDO LoadOrganization(string login)
        {
            return null;
        }

        public List<LocationDO> LoadAllLocations()
        {
            return null;
        }

        public List<DeviceDO> LoadDeviceByLocation(System.Guid sequenceNum)
        {
            return null;
        }

        public LocationDO LoadParent(string parentloc)
        {
            return null;
        }

        public LocationDO LoadParentByID(long ID)
        {
            return null;
        }

        /// <summary>
        /// Returns true for any pair of locations, including nulls.
        /// </summary>
        public bool CheckData(LocationDO parentDO, LocationDO locationDO)
        {
            return true;
        }

        public bool CheckEditDuplicate(LocationDO parentDO, LocationDO locationDO)
        {
            return true;
        }

        /// <summary>
        /// The ref flag is never assigned, so the caller's variable keeps whatever value it held
        /// before the call.
        /// </summary>
        public bool CheckDuplicateLocation(LocationDO parent, LocationDO child, ref bool LocationExistsInOtherLevel)
        {
            return true;
        }

        /// <summary>
        /// Like the method above, this returns true and leaves the ref flag unchanged.
        /// </summary>
        public bool CheckEditDuplicateLocation(LocationDO parent, LocationDO child, ref bool LocationExistsInOtherLevel)
        {
            return true;
        }

        public List<LocationDO> FindLocationlistbyid(long locationid)
        {
            return null;
        }

        public LocationDO FindLocationbyid(long locationid)
        {
            return null;
        }

        public LocationDO FindLocationbyseqnum(string locationseqnum)
        {
            return null;
        }

        public List<LocationDO> FindLocationlistbytype(long locationtype)
        {
            return null;
        }

        public AddressDO FindAddress(long locationid)
        {
            return null;
        }

        /// <summary>
        /// Returns null rather than the added location, so a caller that uses the result must check
        /// for null.
        /// </summary>
        public LocationDO AddData(LocationDO parentDO, LocationDO locationDO, string locationtype)
        {
            return null;
        }

        public void UpdateData(string userId, LocationDO child)
        {
        }

        /// <summary>
        /// Returns false for any sequence number.
        /// </summary>
        public bool FindLocationType(string locationsequencenum)
        {
            return false;
        }

        public void DeleteData(string locationsequencenum)
        {
        }

        public LocationDO FindFacilitybyid(long locationid)
        {
            return null;
        }

        public LocationDO FindNewAddedLocation(LocationDO parent, LocationDO child)
        {
            return null;
        }

        public LocationDO FindOwningFacility(LocationDO location)
        {
            return null;
        }

        /// <summary>
        /// locationId defaults to 0 when it is omitted; the result is null in either case.
        /// </summary>
        public ProfileReference4DepartmentDTO LoadProfileByDeviceModelID(long deviceModelId, long locationId = 0)
        {
            return null;
        }

        public List<ProfileReference4DepartmentDTO> LoadProfileByDeviceModel(long locationId = 0)
        {
            return null;
        }

        /// <summary>
        /// The local variable is null, so the method returns null for any parent type key.
        /// </summary>
        public LocationTypeDO GetLocationTypeByParent(long parentLocTypeId)
        {
            LocationTypeDO locTypeDO = null;
            return locTypeDO;
        }
    }
}
