using System;
using System.Collections.Generic;
using System.ServiceModel;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Facility location hierarchy, lookups, duplicate checks, and profile references.
    /// </summary>
    public interface ILocationMgr
    {
        ///<summary>
        /// Loads an org hierarchy
        ///</summary>
        string InitializeOrganization();
        /// <summary>
        /// Overload without a login name; the other overload scopes the load to a login name.
        /// </summary>
        LocationDO LoadOrganization();

        LocationDO LoadOrganization(string loginName);

        /// <summary>
        /// Loads organization (all levels of facility locations) without fill in the adoption additional properties.
        /// This is for creating submenu items on the UI, so we don't need be heavy here.
        /// </summary>
        /// <returns>The organization/facility locations</returns>
        List<LocationDO> LoadAllLocations();


        /// <summary>
        /// Locations are keyed here by a Guid sequence number, elsewhere by a long ID or a string
        /// sequence number.
        /// </summary>
        List<DeviceDO> LoadDeviceByLocation(System.Guid sequenceNum);

        /// <summary>
        /// Finds a parent by numeric ID, while LoadParent finds it by string.
        /// </summary>
        LocationDO LoadParentByID(long ID);
        LocationDO LoadParent(string parentloc);
        /// <summary>
        /// Each check receives the parent so it can validate the child against its siblings.
        /// </summary>
        bool CheckData(LocationDO parentDO, LocationDO locationDO);
        bool CheckEditDuplicate(LocationDO parentDO, LocationDO locationDO);
        /// <summary>
        /// The ref flag is set as a second result that tells whether the location exists at another
        /// level.
        /// </summary>
        bool CheckDuplicateLocation(LocationDO parentDO, LocationDO locationDO, ref bool LocationExistsInOtherLevel);
        bool CheckEditDuplicateLocation(LocationDO parentDO, LocationDO locationDO, ref bool LocationExistsInOtherLevel);
        /// <summary>
        /// Takes the sequence number as a string, not a Guid.
        /// </summary>
        bool FindLocationType(string locationsequencenum);
        List<LocationDO> FindLocationlistbyid(long locationid);
        List<LocationDO> FindLocationlistbytype(long locationtype);
        LocationDO FindLocationbyid(long locationid);
        LocationDO FindLocationbyseqnum(string locationseqnum);
        AddressDO FindAddress(long locationid);
        /// <summary>
        /// The location type is passed as a string, separate from the DO.
        /// </summary>
        LocationDO AddData(LocationDO parentDO, LocationDO locationDO, string locationtype);
        void UpdateData(string userId, LocationDO child);
        /// <summary>
        /// Deletes by the string sequence number, not by ID.
        /// </summary>
        void DeleteData(string locationsequencenum);
        LocationDO FindFacilitybyid(long locationid);

		/// <summary>
		/// Given a parent and a child, finds the location that was just added.
		/// </summary>
		LocationDO FindNewAddedLocation(LocationDO parent,LocationDO child);

        /// <summary>
        /// Find the owning facility of a given location
        /// </summary>
        LocationDO FindOwningFacility(LocationDO location);

        #region Profile mamangement

        /// <summary>
        /// A locationId of 0 is the default when no location is given.
        /// </summary>
        ProfileReference4DepartmentDTO LoadProfileByDeviceModelID(long deviceModelId, long locationId = 0);

        /// <summary>
        /// A locationId of 0 is the default when no location is given.
        /// </summary>
        List<ProfileReference4DepartmentDTO> LoadProfileByDeviceModel(long locationId = 0);

        #endregion

        /// <summary>
        /// Looks up the location type that sits below the given parent type ID.
        /// </summary>
        LocationTypeDO GetLocationTypeByParent(long parentLocTypeId);
    }
}
