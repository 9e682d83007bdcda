/*
 * Reads and maintains a tree of locations stored through DataAccessor, where each LocationDO has a
 * LocationType, an optional LocationParent and LocationChildren, and type names such as
 * Organization, Facility, Dept and Ward mark a node's level. Lookups walk the tree upward to find
 * a facility or the facility, dept and ward IDs of a location. Other lookups walk it downward to
 * flatten a subtree into LocationFlatDTO rows, filtered per login through UserByFacilityDO
 * records. Admin methods add, rename, re-profile and deactivate locations: deactivation sets
 * Active to false instead of removing rows, and DeleteData moves a location's operators and
 * devices to the location named Unassigned. No state is kept on the LocationMgr instance; each
 * method opens its own DataAccessor, uses DataAccessor.GetInstance(), or is handed one.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.SqlClient;
using System.Linq;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.OCMManagement;
#endregion

namespace Cytebex.POC.DM.LocationManagement
{
    /// <summary>
    /// Has no fields, so separate instances behave the same; each method reads and writes only
    /// through the accessor it creates, obtains or is given.
    /// </summary>
    public class LocationMgr : ILocationMgr
    {
        #region Facilities and organization
        /// <summary>
        /// LoadAllFaclities: extracted from MDMMaintainenceData - ManageUsers's LoadFacilities(), called by ManageUsers and 
        /// BusinessSwitcherSecurityPart
        /// </summary>
        public List<LocationDO> LoadAllFacilities(DataAccessor da)
        {
            // Loads every active location whose type is named Facility through the caller's
            // accessor; the caller keeps ownership of da. OverwriteChanges makes values read from
            // the store replace those of objects the accessor already tracks.
            return da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                .Where(c => c.LocationType.Name == "Facility" && c.Active == true).ToList();
        }

        /// <summary>
        /// InitializeOrganization: extracted from COMMON.LocationCommon
        /// </summary>
        public string InitializeOrganization()
        {
            // An organization exists when some location has the type named Organization;
            // LoadOrganization takes the first such location, or null.
            LocationDO organization = LoadOrganization();
            if (organization == null)
            {
                // The new root is named and described Home, takes its type name from
                // LocationConstants.LocationType.Location, and is passed with a null parent
                // location, so it has no parent.
                string orgType = LocationConstants.LocationType.Location.ToString();
                LocationDO organizationLocation = new LocationDO();
                organizationLocation.Name = "Home";
                organizationLocation.Description = "Home";
                _CreateLocation(orgType, null, organizationLocation);

                // The fixed name is returned directly instead of being read back from a saved row.
                return "Home";
            }

            return organization.Name;
        }

        /// <summary>
        /// GetOrganizationInfo: extracted from APP.SystemProfileMgr.LocationInfo, remove the code about CurrentReagentLotMode used in POC version only
        /// </summary>
        public LocationInfoDTO GetOrganizationInfo()
        {
            // retrieve location info
            string locInfo = "";
            DataAccessor da = new DataAccessor();
            // Here the organization is the first location whose type has no parent type. This is a
            // different test from LoadOrganization, which matches on the type name Organization.
            LocationDO orgLoc = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                .Where(c => c.LocationType.LocationTypeParent == null).FirstOrDefault();

            if (orgLoc != null)
            {
                locInfo = orgLoc.Info;
            }
            
            // Info is read as '~'-separated fields in the fixed order name, address, phone, fax
            // and web address; a field that is missing, as all are when Info is empty, reads as empty.
            // For example, "Org~Street" gives an empty phone, fax and web address.
            char[] separator = new char[] { '~' };
            string[] info = ((locInfo ?? "") + "~~~~").Split(separator);

            // Fields past the fifth are ignored. For example, "A~B~C~D~E~F" plus the padding
            // splits into A, B, C, D, E, F and four empty strings, so E becomes WebAddress and F
            // is dropped.
            LocationInfoDTO locationInfo = new LocationInfoDTO
            {
                OrganizationName = info[0],
                AddressString = info[1],
                Phone = info[2],
                Fax = info[3],
                WebAddress = info[4]
            };           

            return locationInfo;
        }
        #endregion

        #region OCM
        /// <summary>
        /// GetFacilityPKID
        /// </summary>
        public static long GetFacilityPKID(long locationPKID)
        {
            // Stays -1 when the ID is unknown or when no ancestor has the type named Facility.
            long facPKID = -1;

            DataAccessor banj = new DataAccessor();
            LocationDO facility = banj.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                .Where(c => c.ID == locationPKID).FirstOrDefault();
            if (facility == null)
            {
                return facPKID;
            }

            LocationDO parentLoc = null;
            // Only ancestors are tested; the starting location itself is never matched. For ward W
            // under dept D under facility F, the loop steps to D (not a Facility), then to F, and
            // returns F's ID. Passing a facility directly under the organization steps to the
            // organization, finds its parent null, and returns -1.
            while ((parentLoc = facility.LocationParent) != null)
            {
                facility = parentLoc;
                if (facility.LocationType.Name.Equals("Facility"))
                {
                    facPKID = facility.ID;
                    break;
                }
            }

            return facPKID;
        }
        /// <summary>
        /// GetLocationIDSet
        /// </summary>
        public static LocationIDSet GetLocationIDSet(long locationPKID)
        {
            // Each ID stays -1 when no location of that type lies on the path from the location up
            // to the root.
            long facPKID = -1;
            long deptPKID = -1;
            long wardPKID = -1;

            DataAccessor banj = new DataAccessor();
            LocationDO location = banj.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                .Where(c => c.ID == locationPKID).FirstOrDefault();
            if (location == null)
            {
                // An unknown ID gives null, not a set of -1 values.
                return null;
            }

            LocationDO parentLoc = null;
            // Unlike GetFacilityPKID, the walk starts at the location itself, so a ward, dept or
            // facility fills its own slot. If two locations of the same type are on the path, the
            // one nearer the root is assigned last and wins. For example, ward 30 under dept 20
            // under facility 10 under the organization gives (10, 20, 30), and dept 20 gives (10,
            // 20, -1).
            for(parentLoc = location; parentLoc != null; parentLoc = parentLoc.LocationParent )
            {
                if (parentLoc.LocationType.Name.Equals("Ward"))  
                {
                    wardPKID = parentLoc.ID;
                }
                else if (parentLoc.LocationType.Name.Equals("Dept"))
                {
                    deptPKID = parentLoc.ID;                        
                }
                else if (parentLoc.LocationType.Name.Equals("Facility"))
                {
                    facPKID = parentLoc.ID;
                }
            }

            LocationIDSet locSet = new LocationIDSet(facPKID, deptPKID, wardPKID);
            return locSet;
        }
        #endregion

        #region Location flat view
        /// <summary>
        /// Chooses which subtrees to flatten from the login. The admin key gets the subtree of
        /// locPKID. A login whose locPKID is an Organization gets each facility listed for it in
        /// UserByFacilityDO, plus the Unassigned subtree. Any other login gets the Unassigned
        /// subtree when locPKID is Unassigned, or the subtree of locPKID when a UserByFacilityDO
        /// row links the login to it. In every other case the list comes back empty.
        /// </summary>
        public List<LocationFlatDTO> LoadLocationFlatView(string loginID, long locPKID = 1, bool excludeUnassigned = false)
        {
            List<LocationFlatDTO> locViews = new List<LocationFlatDTO>();

            DataAccessor da = new DataAccessor();
            // Uses string Equals, so the match is case-sensitive; LoadOrganization(string) instead
            // compares upper-cased text with Admin.
            if (loginID.Equals(SecurityConstant.User_Admin_Key))
            {
                //for administrator
                locViews = LoadLocationFlatView(locPKID, excludeUnassigned);
            }
            else
            {
                // Load user's location, the location could be organization/facility/dept
                LocationDO userLoc = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                                        .Where(c => c.ID == locPKID).FirstOrDefault<LocationDO>();
                // The type of locPKID decides the branch, and the login's assigned facilities
                // replace locPKID only in the Organization case.
                if (userLoc.LocationType.Name == "Organization")
                {
                    // for remote user
                    List<UserByFacilityDO> locations = da.LoadQuery<UserByFacilityDO>(MergeOption.OverwriteChanges)
                                            .Where(c => c.LoginID == loginID).ToList<UserByFacilityDO>();
                    if (locations != null && locations.Count > 0)
                    {
                        // Subtrees are appended in query order, with no removal of repeats, so a
                        // facility listed twice for the login appears twice.
                        foreach (UserByFacilityDO rec in locations)
                        {
                            List<LocationFlatDTO> fac_and_child = LoadLocationFlatView(rec.FacilityPKID, excludeUnassigned);
                            if (fac_and_child != null && fac_and_child.Count > 0)
                            {
                                locViews.AddRange(fac_and_child);
                            }
                        }
                    }

                    // When user select multiple location on Empower, We should add unassigned location
                    LocationDO unassignDO = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                                             .Where(c => c.Name == "Unassigned").FirstOrDefault();
                    if (unassignDO != null)
                    {
                        // excludeUnassigned filters the subtree by name, so when it is set the
                        // Unassigned root is dropped and only its descendants with other names
                        // remain.
                        locViews.AddRange(this.LoadLocationFlatView(unassignDO.ID, excludeUnassigned));
                    }
                }
                else
                {
                    // Local user
                    LocationDO userUnassignLoc = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                                                .Where(c => c.Name == "Unassigned").FirstOrDefault<LocationDO>();
                    if (userUnassignLoc != null)
                    {
                        // When the local user's own locPKID is the Unassigned location, the
                        // facility-assignment check is skipped.
                        if (userUnassignLoc.ID == locPKID)
                        {
                            locViews = LoadLocationFlatView(userUnassignLoc.ID, excludeUnassigned);
                        }
                        else
                        {
                            // The login needs a row for exactly this location; without one,
                            // locViews stays empty.
                            UserByFacilityDO currentLoc = da.LoadQuery<UserByFacilityDO>(MergeOption.OverwriteChanges)
                                                          .Where(c => c.LoginID == loginID && c.FacilityPKID == locPKID).FirstOrDefault<UserByFacilityDO>();
                            if (currentLoc != null)
                            {
                                locViews = LoadLocationFlatView(currentLoc.FacilityPKID, excludeUnassigned);
                            }
                        }
                    }
                }
            }
        
            return locViews;
        }

        public List<LocationFlatDTO> LoadLocationFlatView(long locPKID = 1, bool excludeUnassigned = false)
        {
            List<LocationFlatDTO> locViews = new List<LocationFlatDTO>();

            DataAccessor da = new DataAccessor();
            List<LocationDO> locationDOs = new List<LocationDO>();

            // Uses First rather than FirstOrDefault, so an unknown ID throws
            // InvalidOperationException. Rows come out root first, followed by the descendants in
            // _RecurseLocTree order.
            LocationDO rootLoc = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                                        .Where(c => c.ID == locPKID).First<LocationDO>();
            locationDOs.Add(rootLoc);
            _RecurseLocTree(rootLoc, locationDOs);      // Recurse the child; make the structure to one dimension

            // The name filter runs over the whole flattened list, including the root.
            if (excludeUnassigned)
            {
                // remove the Unassigned location
                locationDOs = locationDOs.Where(c => c.Name != "Unassigned").ToList();
            }

            // Create the LocationFlatDTO
            foreach (LocationDO loc in locationDOs)
            {
                // Create flat views
                LocationFlatDTO locView = new LocationFlatDTO
                {
                    LocationPKID = loc.ID
                };
                // A null Active is shown as inactive.
                locView.Active = loc.Active ?? false;

                // Inactive children do not count. A location whose children are all inactive gets
                // HasChild false, the same as one with no children.
                if (loc.LocationChildren == null || loc.LocationChildren.Count == 0)
                {
                    locView.HasChild = false;
                }
                else if (loc.LocationChildren.Count > 0)
                {
                    locView.HasChild = false;
                    foreach (LocationDO child in loc.LocationChildren)
                    {
                        if (child.Active != null && (bool)child.Active)
                        {
                            locView.HasChild = true;
                            break;
                        }
                    }
                }

                // Types other than these four leave TypeName and all PKID and name columns unset,
                // and Organization fills only TypeName. Dept rows read their parent, and Ward rows
                // read their parent and grandparent, so a Dept is expected directly under a
                // facility and a Ward under a Dept under a facility.
                switch (loc.LocationType.Name)
                {
                    case "Organization":
                        {
                            locView.TypeName = loc.LocationType.Name;
                            break;
                        }
                    case "Facility":
                        {
                            locView.FacilityPKID = loc.ID;
                            locView.FacilityName = loc.Name;
                            locView.DeptPKID = loc.ID;      // To fill up department PKID
                            locView.TypeName = loc.LocationType.Name;
                            break;
                        }
                    case "Dept":
                        {
                            locView.DeptPKID = loc.ID;
                            locView.DeptName = loc.Name;
                            locView.FacilityPKID = loc.LocationParent.ID;
                            locView.FacilityName = loc.LocationParent.Name;
                            locView.TypeName = loc.LocationType.Name;
                            break;
                        }
                    case "Ward":
                        {
                            locView.AreaPKID = loc.ID;
                            locView.AreaName = loc.Name;
                            locView.DeptPKID = loc.LocationParent.ID;
                            locView.DeptName = loc.LocationParent.Name;
                            locView.FacilityPKID = loc.LocationParent.LocationParent.ID;
                            locView.FacilityName = loc.LocationParent.LocationParent.Name;
                            locView.TypeName = loc.LocationType.Name;
                            break;
                        }
                }

                locViews.Add(locView);
            }

            da.Dispose();

            return locViews;
        }

        /// <summary>
        /// Appends all direct children first and then recurses into each child, so one level's
        /// children are listed before any of their descendants. For root R with children A and B,
        /// and A1 under A, the holder goes from [R] to [R, A, B] to [R, A, B, A1]. Inactive
        /// children are included. A null LocationChildren returns at once, and an empty collection
        /// adds nothing.
        /// </summary>
        private void _RecurseLocTree(LocationDO inLoc, List<LocationDO> holder)
        {
            if (inLoc.LocationChildren == null) return;

            holder.AddRange(inLoc.LocationChildren);
            foreach (LocationDO childLoc in inLoc.LocationChildren)
            {
                this._RecurseLocTree(childLoc, holder);     // Recurse
            }
        }
        #endregion

        #region Devices by location
        /// <summary>
        /// Returns the active devices of active device models at the location with this
        /// SequenceNum, leaving out one model matched by name. Reads through the shared GetInstance
        /// accessor.
        /// </summary>
        public List<DeviceDO> LoadDeviceByLocation(Guid sequenceNum)
        {
            List<DeviceDO> result = DataAccessor.GetInstance().LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).
                Where(c => c.Location.SequenceNum == sequenceNum && c.DeviceModel.Active == true && c.Active == true && c.DeviceModel.Name != "i-STATDL").ToList<DeviceDO>();
            return result;
        }
        #endregion

        #region LocationAdmin
        /// <summary>
        /// Returns the first location whose type is named Organization, or null when there is none.
        /// </summary>
        public LocationDO LoadOrganization()
        {
            LocationDO organization = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.LocationType.Name == "Organization").FirstOrDefault();
            return organization;

        }
        /// <summary>
        /// For the login Admin, compared case-insensitively through ToUpper, the organization is
        /// returned with all its children. For any other login, LocationChildren is replaced by the
        /// children named Unassigned plus those whose ID is a FacilityPKID in the login's
        /// UserByFacilityDO rows. The filtered list is only set on the loaded object; nothing is
        /// saved here.
        /// </summary>
        public LocationDO LoadOrganization(string currentLogin)
        {
            DataAccessor da = new DataAccessor();
            LocationDO organization = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.LocationType.Name == "Organization").FirstOrDefault();

            if (currentLogin.ToUpper().Equals("Admin".ToUpper()))
            {
                return organization;
            }

            var currentlocations = da.LoadQuery<UserByFacilityDO>(MergeOption.OverwriteChanges).Where(c => c.LoginID == currentLogin);

            List<long> currentLocationIDs = new List<long>();
            // Each row is iterated as BaseDO and cast back, collecting the facility IDs assigned
            // to this login.
            foreach (BaseDO option in currentlocations)
            {
                UserByFacilityDO currentloc = (UserByFacilityDO)option;

                currentLocationIDs.Add(currentloc.FacilityPKID);
            }

            List<LocationDO> ll = new List<LocationDO>();
            // Only direct children of the organization are tested, so an assigned ID that is not a
            // direct child has no effect.
            foreach (LocationDO loc in organization.LocationChildren)
            {
                // An Unassigned child is kept for every login, and the second test leaves it out
                // so it is not added twice.
                if (loc.Name.Equals("Unassigned"))
                {
                    ll.Add(loc);
                }
                if (currentLocationIDs.Contains(loc.ID) && loc.Name != "Unassigned")
                {
                    ll.Add(loc);
                }

            }
            organization.LocationChildren = ll;

            return organization;
        }

        public List<LocationDO> LoadAllLocations()
        {
            // Returns every location, active or not, through the shared accessor.
            List<LocationDO> result = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => true).ToList<LocationDO>();
            return result;
        }

        /// <summary>
        /// new Guid throws FormatException when the string is not a GUID; a well-formed but unknown
        /// GUID gives null.
        /// </summary>
        public LocationDO FindLocationbyseqnum(string locationseqnum)
        {
            Guid currentlocation = new Guid(locationseqnum);
            LocationDO location = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.SequenceNum == currentlocation).FirstOrDefault();
            return location;
        }

        /// <summary>
        /// Collects locations depth-first, adding each location before its children, with one query
        /// per node through the shared accessor. For 5 with children 6 and 7 and 8 under 6, where
        /// the query returns 6 before 7, the list becomes 5, 6, 8, 7. Inactive locations are
        /// included, and First throws for an unknown ID.
        /// </summary>
        public List<LocationDO> AddLocationList(long locationid, List<LocationDO> locationlist)
        {
            LocationDO child = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locationid).First();

            // locationlist is filled in place, and the same list is returned.
            locationlist.Add(child);

            List<LocationDO> ll = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.LocationParent.ID == locationid).ToList();
            foreach (LocationDO data in ll)
            {
                AddLocationList(data.ID, locationlist);
            }

            return locationlist;
        }

        public LocationDO FindLocationbyid(long locationid)
        {
            LocationDO location = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locationid).FirstOrDefault();
            return location;
        }

        /// <summary>
        /// A location with a grandparent is replaced by its parent until it has none. For example, a
        /// department or a ward under facility F under the organization returns F. An ID that does
        /// not exist makes location null here.
        /// </summary>
        public LocationDO FindFacilitybyid(long locationid)
        {
            LocationDO location = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locationid).FirstOrDefault();
            // Each step reloads the parent by ID through FindLocationdobyid and stops once the
            // location's parent is the root. A root location, or a direct child of the root, is
            // returned unchanged.
            while (location.LocationParent != null && location.LocationParent.LocationParent != null)
            {
                location = FindLocationdobyid(location.LocationParent.ID);
            }
            return location;
        }

        /// <summary>
        /// Builds a LocationDO holding only the ID and hands it to Find, which looks the location
        /// up by that key.
        /// </summary>
        public LocationDO FindLocationdobyid(long locationid)
        {
            LocationDO location = new LocationDO();
            location.ID = locationid;
            return DataAccessor.GetInstance().Find<LocationDO>(location);
        }

        /// <summary>
        /// Keeps the locations from Load whose LocationType.ID equals locationtype. The anonymous
        /// pair only carries the match flag to the Where, and the location is then projected back
        /// out.
        /// </summary>
        public List<LocationDO> FindLocationlistbytype(long locationtype)
        {
            var result =
                DataAccessor.GetInstance()
                .Load(new LocationDO())
                .Select(location => new { location, islocation = location.LocationType.ID.Equals(locationtype) })
                .Where(c => c.islocation)
                .Select(c => c.location);

            return result.ToList<LocationDO>();
        }

        /// <summary>
        /// Starts AddLocationList with a new list, so the result is the location followed by all
        /// its descendants.
        /// </summary>
        public List<LocationDO> FindLocationlistbyid(long locationid)
        {
            List<LocationDO> locationlist = new List<LocationDO>();
            AddLocationList(locationid, locationlist);
            return locationlist;
        }

        public AddressDO FindAddress(long locationid)
        {
            // AddressDO.ID is compared directly with locationid.
            AddressDO address = DataAccessor.GetInstance().LoadQuery<AddressDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locationid).FirstOrDefault();
            return address;
        }

        public List<LocationDO> LoadBaseLocations()
        {
            List<LocationDO> locationlist = new List<LocationDO>(); 

            // Locations whose type has IsBase set to true, copied one by one into a new list.
            var q = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c=>c.LocationType.IsBase == true);

            foreach (LocationDO locationdo in q)
            {
                locationlist.Add(locationdo);
            }
            return locationlist;
        }

        /// <summary>
        /// Reports whether a child location type exists. For the literal "Organization", it checks
        /// that a type with that name exists. Otherwise it parses the GUID, loads that location,
        /// and checks for any type whose parent type is that location's type. For example, a Ward
        /// location gives false when no type has the Ward type as its parent.
        /// </summary>
        public bool FindLocationType(string locationsequencenum)
        {
            var bb = DataAccessor.GetInstance().LoadQuery<LocationTypeDO>(MergeOption.OverwriteChanges);
            IQueryable<LocationTypeDO> selected_lcaationtype = bb.Where(c => c.Name == "Organization");
            if (locationsequencenum != "Organization")
            {
                Guid currentlocation = new Guid(locationsequencenum);
                LocationDO location = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.SequenceNum == currentlocation).FirstOrDefault();
                selected_lcaationtype = DataAccessor.GetInstance().LoadQuery<LocationTypeDO>(MergeOption.OverwriteChanges).Where(c => c.LocationTypeParent.ID == location.LocationType.ID);
            }
            if (selected_lcaationtype.Count() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds child under parent, or reactivates an inactive location with the same name under
        /// the same parent and returns that location instead. A new child is saved with its parent
        /// reloaded through this accessor. The finally block disposes the accessor on every path,
        /// including the early return.
        /// </summary>
        public LocationDO AddData(LocationDO parent, LocationDO child, string loctype)
        {
            DataAccessor da = new DataAccessor();
            try
            {
                // Only inactive matches are reused; an active location with this name under parent
                // is not looked for here, and CheckData and CheckDuplicateLocation are the methods
                // that report one.
                LocationDO location = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.Name.Equals(child.Name) && c.LocationParent.ID == parent.ID && c.Active == false).FirstOrDefault();
                if (location != null)
                {
                    location.Active = true;
                    location.SetState(DOState.Updated);
                    da.SaveChanges(location);
                    child = location;
                    return location;
                }

                // The child's type is always the first type whose parent is the parent's type.
                // When loctype differs from the parent type's name and no type of that name is
                // under the parent type yet, a type with that name is saved under it first.
                if (loctype != null)
                {
                    LocationTypeDO locationtype = da.LoadQuery<LocationTypeDO>(MergeOption.OverwriteChanges).Where(c => c.ID == parent.LocationType.ID).FirstOrDefault();
                    if (locationtype.Name != loctype && !da.LoadQuery<LocationTypeDO>(MergeOption.OverwriteChanges).Any(c => c.Name == loctype && c.LocationTypeParent.ID == locationtype.ID))
                    {
                        LocationTypeDO newlocationtype = new LocationTypeDO();
                        newlocationtype.Name = loctype;
                        newlocationtype.LocationTypeParent = locationtype;
                        da.SaveChanges(newlocationtype);
                    }
                    locationtype = da.LoadQuery<LocationTypeDO>(MergeOption.OverwriteChanges).Where(c => c.LocationTypeParent.ID == parent.LocationType.ID).FirstOrDefault();
                    child.LocationType = locationtype;
                    // The parent is reloaded through da, the same accessor that saves the child,
                    // rather than using the caller's parent object.
                    child.LocationParent = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == parent.ID).FirstOrDefault();
                    da.SaveChanges(child);
                }
                else
                {
                    // Without loctype no type is created. The child takes the first type whose
                    // parent is the parent's type, which is null when none exists.
                    LocationTypeDO locationtype = da.LoadQuery<LocationTypeDO>(MergeOption.OverwriteChanges).Where(c => c.LocationTypeParent.ID == parent.LocationType.ID).FirstOrDefault();
                    child.LocationType = locationtype;                        

                    LocationDO locationdo = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == parent.ID).FirstOrDefault();
                    child.LocationParent = locationdo;
                    da.SaveChanges(child);
                }                   
            }
            finally
            {
                if (da != null)
                    ((IDisposable)da).Dispose();
            }

            return child;
        }

        /// <summary>
        /// Copies name, description and address fields from child onto the stored location, merges
        /// child's OCM profiles per device model, saves, and then passes the recorded profile
        /// changes to _UpdateDepartmentDefaultOprCmp. First throws when child.ID is unknown.
        /// child.Address and child.LocationOCMProfiles are read directly, so both are expected to
        /// be set.
        /// </summary>
        public void UpdateData(string userId, LocationDO child)
        {
            DataAccessor da = new DataAccessor();
            LocationDO currentlocation = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == child.ID).First();

            //Updated name/description
            currentlocation.Name = child.Name;
            currentlocation.Description = child.Description;

            //Updated address
            if (currentlocation.Address == null)
            {
                // A location without an address gets a new AddressDO so the field copies below
                // have a target.
                currentlocation.Address = new AddressDO();
            }

            currentlocation.Address.City = child.Address.City;
            currentlocation.Address.StateProvince = child.Address.StateProvince;
            currentlocation.Address.Street = child.Address.Street;
            currentlocation.Address.Zip = child.Address.Zip;
            currentlocation.Address.Country = child.Address.Country;

            //Updated location/profile list
            if (currentlocation.LocationOCMProfiles == null)
            {
                currentlocation.LocationOCMProfiles = new List<LocationOCMProfileDO>();
            }

            LocationOCMProfileDO item, locProfile;
            LocationUpdateResultDDO ddUpdateDto = new LocationUpdateResultDDO();
            ddUpdateDto.LocationId = child.ID;
            foreach (LocationOCMProfileDO pfItem in child.LocationOCMProfiles)
            {
                item = pfItem;
                // An existing profile is matched on its device model and on LocationPKID being
                // child.ID.
                locProfile = currentlocation.LocationOCMProfiles.Where(n => (n.DeviceModelPKID == item.DeviceModelPKID && n.LocationPKID == child.ID)).FirstOrDefault();

                LocOCMProfileUpdateDDO locProUpdateDto = new LocOCMProfileUpdateDDO();

                // For a match, only PKIDs that differ are copied and flagged, and UpdateTime is
                // set only when one changed. An unchanged profile still adds an entry to
                // DMProfileUpdates, with neither flag set here.
                if (locProfile != null)
                {
                    // Check if initial profile changed
                    if (locProfile.InitOCMProfilePKID != item.InitOCMProfilePKID)
                    {
                        locProUpdateDto.InitProfileChanged = true;
                        locProfile.InitOCMProfilePKID = item.InitOCMProfilePKID;
                        locProfile.UpdateTime = DateTimeOffset.Now;
                    }

                    // Check if recertification profile changed
                    if (locProfile.RecertOCMProfilePKID != item.RecertOCMProfilePKID)
                    {
                        locProUpdateDto.RecertProfileChanged = true;
                        locProfile.RecertOCMProfilePKID = item.RecertOCMProfilePKID;
                        locProfile.UpdateTime = DateTimeOffset.Now;
                    }
                }
                else
                {
                    // New device model assigned to the department                        
                    locProfile = new LocationOCMProfileDO();
                    locProfile.InitOCMProfilePKID = item.InitOCMProfilePKID;
                    locProfile.RecertOCMProfilePKID = item.RecertOCMProfilePKID;
                    locProfile.UpdateTime = DateTimeOffset.Now;
                    locProfile.DeviceModelPKID = item.DeviceModelPKID;
                    locProUpdateDto.DeviceModelId = item.DeviceModelPKID;

                    // Create new LocationOCMProfileDO and save it later when updating details
                    locProUpdateDto.InitProfileChanged = true;
                    locProUpdateDto.RecertProfileChanged = true;
                    currentlocation.LocationOCMProfiles.Add(locProfile);
                }

                // Each incoming profile adds exactly one entry to DMProfileUpdates, changed or
                // not.
                locProUpdateDto.DeviceModelId = item.DeviceModelPKID;
                ddUpdateDto.DMProfileUpdates.Add(locProUpdateDto);
            }                

            // Both SetState calls come before SaveChanges, which is given the location holding the
            // new and changed profiles.
            currentlocation.SetState(DOState.Updated);
            currentlocation.SetState(DOState.Updated, true);
            // The save happens before the tracker update that follows, which receives ddUpdateDto
            // keyed by child.ID.
            da.SaveChanges(currentlocation);

            // Close connection
            da.Dispose();
            
            // update default operator compliance
            _UpdateDepartmentDefaultOprCmp(userId, ddUpdateDto);
        }

        /// <summary>
        /// Deactivates child and its whole subtree, children first. Each location is found by
        /// SequenceNum, set inactive with its type and parent reloaded through this accessor, and
        /// has its address, if any, marked deleted. Rows are updated, not removed. Each recursive
        /// call opens its own accessor, and LocationParent is read for every location, so each one
        /// is expected to have a parent.
        /// </summary>
        public void DeleteDataChildren(LocationDO child)
        {
            DataAccessor da = new DataAccessor();
            var childlist = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.LocationParent.ID == child.ID);
            LocationDO currentlocation = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.SequenceNum == child.SequenceNum).FirstOrDefault();
            // ToList runs the child query before recursing, so the set of children is fixed before
            // any of them is saved.
            foreach (LocationDO data in childlist.ToList())
            {
                this.DeleteDataChildren(data);
            }

            var deleteData = da.LoadQuery<LocationTypeDO>(MergeOption.OverwriteChanges).Where(c => c.ID == currentlocation.LocationType.ID).FirstOrDefault();
            LocationDO parent = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == currentlocation.LocationParent.ID).FirstOrDefault();
            currentlocation.LocationType = deleteData;
            currentlocation.LocationParent = parent;
            currentlocation.Active = false;
            if (currentlocation.Address != null)
            {
                AddressDO address = da.LoadQuery<AddressDO>(MergeOption.OverwriteChanges).Where(c => c.ID == currentlocation.Address.ID).FirstOrDefault();
                // Only the address is marked Deleted; the location itself is saved as Updated with
                // Active false.
                address.SetState(DOState.Deleted);
                da.SaveChanges(address);
            }
            currentlocation.SetState(DOState.Updated);
            da.SaveChanges(currentlocation);
            currentlocation = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == parent.ID).FirstOrDefault();
        }

        /// <summary>
        /// Deactivates only the location with this GUID, not its descendants. Then every operator
        /// whose home location is this one, and every device located here, is moved to the location
        /// named Unassigned, each saved separately.
        /// </summary>
        public void DeleteData(string locationsequencenum)
        {
            Guid sequencenum = new Guid(locationsequencenum);
            DataAccessor da = new DataAccessor();
            var currentloc = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(l => l.SequenceNum == sequencenum).FirstOrDefault();
            currentloc.Active = false;
            currentloc.SetState(DOState.Updated);
            da.SaveChanges(currentloc);

            // c is the first location named Unassigned; its ID becomes the new home location and
            // device location.
            var c = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c2 => c2.Name == "Unassigned").FirstOrDefault();

            // The ID is cast to long? to match the type of the nullable HomelocationPKID in the
            // comparison.
            var users = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(d => d.HomelocationPKID == (long?)currentloc.ID).ToList();
            if (users != null && users.Count > 0)
            {
                foreach (OperatorDO user in users)
                {
                    user.HomelocationPKID = c.ID;
                    user.SetState(DOState.Updated);
                    da.SaveChanges(user);
                }
            }

            // The same move as for operators, applied to devices through the nullable
            // LocationPKID.
            var devices = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(d => d.LocationPKID == (long?)currentloc.ID).ToList();
            if (devices != null && devices.Count > 0)
            {
                foreach (DeviceDO device in devices)
                {
                    device.LocationPKID = c.ID;
                    device.SetState(DOState.Updated);
                    da.SaveChanges(device);
                }
            }
        }

        /// <summary>
        /// Returns true only when the first location with this name under parent is active. An
        /// inactive match, or no match, gives false. Since only the first match is tested, when
        /// both an active and an inactive location share the name, the answer depends on which
        /// comes first.
        /// </summary>
        public bool CheckData(LocationDO parent, LocationDO child)
        {
            DataAccessor da = new DataAccessor();
            LocationDO checking = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                .Where(c => c.Name.Equals(child.Name) && c.LocationParent.ID == parent.ID).FirstOrDefault();
            if (checking != null && checking.Active == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts any location under parent with the same name and a different ID, active or not,
        /// so renaming to the name of an inactive sibling also counts as a duplicate.
        /// </summary>
        public bool CheckEditDuplicate(LocationDO parent, LocationDO child)
        {
            DataAccessor da = new DataAccessor();
            var checking = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                .Where(c => c.LocationParent.ID == parent.ID && c.Name.Equals(child.Name) && c.ID != child.ID);
            if (checking.Count() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks under parent first, then across the whole table. An active match under parent
        /// returns true, and an inactive one there returns false without touching the flag. With
        /// nothing under parent, the first match anywhere returns true if active; if inactive, it
        /// returns false and sets LocationExistsInOtherLevel. The flag is only ever set to true, so
        /// its incoming value stays in every other case.
        /// </summary>
        public bool CheckDuplicateLocation(LocationDO parent, LocationDO child, ref bool LocationExistsInOtherLevel)
        {
            DataAccessor da = new DataAccessor();
            LocationDO checking = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                .Where(c => c.Name.Equals(child.Name) && c.LocationParent.ID == parent.ID).FirstOrDefault();
            if (checking != null)
            {
                if (checking.Active == true)
                    return true;
                else
                    return false;
            }
            else
            {
                // Reached only when no location of this name is under parent; this lookup searches
                // every level.
                LocationDO dd = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                    .Where(c => c.Name.Equals(child.Name)).FirstOrDefault();
                if (dd != null)
                {
                    if (dd.Active == true)
                        return true;
                    else
                    {
                        LocationExistsInOtherLevel = true;
                        return false;
                    }
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Makes the same decisions as CheckDuplicateLocation, but both lookups leave out child.ID,
        /// so the edited location's own current name is not counted as a duplicate.
        /// </summary>
        public bool CheckEditDuplicateLocation(LocationDO parent, LocationDO child, 
            ref bool LocationExistsInOtherLevel)
        {
            DataAccessor da = new DataAccessor();
            LocationDO checking = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                        .Where(c => c.Name.Equals(child.Name) && c.LocationParent.ID == parent.ID && c.ID != child.ID).FirstOrDefault();
            if (checking != null)
            {
                if (checking.Active == true)
                    return true;
                else
                    return false;
            }
            else
            {
                LocationDO dd = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                    .Where(c => c.Name.Equals(child.Name) && c.ID != child.ID).FirstOrDefault();
                if (dd != null)
                {
                    if (dd.Active == true)
                        return true;
                    else
                    {
                        LocationExistsInOtherLevel = true;
                        return false;
                    }
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Finds by name and parent regardless of Active; with several matches, the first is
        /// returned.
        /// </summary>
        public LocationDO FindNewAddedLocation(LocationDO parent, LocationDO child)
        {
            DataAccessor da = new DataAccessor();
            LocationDO location = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                .Where(c => c.Name.Equals(child.Name) && c.LocationParent.ID == parent.ID).FirstOrDefault();
            return location;
        }

        /// <summary>
        /// Loads the location whose SequenceNum is this GUID; no parent is followed. Returns null
        /// when no location has this GUID.
        /// </summary>
        public LocationDO LoadParent(string locationsequencenum)
        {
            DataAccessor da = new DataAccessor();
            Guid currentlocation = new Guid(locationsequencenum);
            LocationDO location = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.SequenceNum == currentlocation).FirstOrDefault();
            return location;
        }

        /// <summary>
        /// Loads the location with this ID; no parent is followed. Returns null when the ID is
        /// unknown.
        /// </summary>
        public LocationDO LoadParentByID(long ID)
        {
            DataAccessor da = new DataAccessor();
            LocationDO location = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == ID).FirstOrDefault();
            return location;
        }
        #endregion

        #region Location lookup

        protected void _CreateLocation(string locType, string parentLoc, LocationDO currentLoc)
        {
        }

        /// <summary>
        /// Returns the first location with exactly this name, or null. Count and First each run
        /// their own query.
        /// </summary>
        public static LocationDO FindLocationByName(String name)
        {
            LocationDO result = null;

            var queryable =
                DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.Name == name);

            if (queryable.Count() > 0)           
                result = queryable.First();
            
            return result;
        }

        /// <summary>
        /// Returns the first location type with exactly this name, or null, using a count query and
        /// then a First query.
        /// </summary>
        public static LocationTypeDO FindLocationTypeByName(String name)
        {
            LocationTypeDO result = null;           

            var queryable =
                DataAccessor.GetInstance().LoadQuery<LocationTypeDO>(MergeOption.OverwriteChanges).Where(c => c.Name == name);

            if (queryable.Count() > 0)
                result = queryable.First();

            return result;
        }

        /// <summary>
        /// FindLocationByGuid
        /// </summary>
        public static LocationDO FindLocationByGuid(Guid? locationGuid)
        {
            LocationDO result = null;

            // A null GUID returns null without any query.
            if (locationGuid != null)
            {

                var queryable =
                    DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                    .Where(c => c.SequenceNum == locationGuid);

                if (queryable.Count() > 0)
                    result = queryable.First();
            }

            return result;
        }

        /// <summary>
        /// Walks up starting from location itself, so a facility returns itself; this differs from
        /// GetFacilityPKID, which skips the start. Returns null when location is null or when no
        /// location on the path is a Facility. For example, a ward under a dept under facility F
        /// returns F.
        /// </summary>
        public LocationDO FindOwningFacility(LocationDO location)
        {
            //Find parent facility recursively
            LocationDO parent = location;
            while ((parent != null) && (parent.LocationType.Name != "Facility"))
                parent = parent.LocationParent;

            return parent;
        }

        #endregion

        #region interface methods

        /// <summary>
        /// Builds the profile choices for one device model: initial-certification profiles and
        /// recertification profiles, each with at most one entry marked Selected, plus a blank
        /// default option. The selected entry is the location's assigned profile when locationId is
        /// nonzero and that profile is in the list; otherwise it is the first profile flagged
        /// IsOrganizationDefault; otherwise there is none.
        /// </summary>
        public ProfileReference4DepartmentDTO LoadProfileByDeviceModelID(long deviceModelId, long locationId = 0)
        {
            List<ReferenceDataDTO> tmpInitProfiles = new List<ReferenceDataDTO>();
            List<ReferenceDataDTO> tmpRecertProfiles = new List<ReferenceDataDTO>();
            ProfileReference4DepartmentDTO result = new ProfileReference4DepartmentDTO();

            LocationOCMProfileDO locOcmProfile = null;
            using (DataAccessor da = new DataAccessor())
            {
                var initCert = CertificationPhase.InitialCertification.ToString();
                var reCert = CertificationPhase.Recertification.ToString();

                DeviceModelDO deviceModel = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges)
                                            .Where(n => n.ID == deviceModelId).FirstOrDefault<DeviceModelDO>();
                var modelRD = RefDataUtil.CreateReferenceDTO(deviceModel.ID, deviceModel.Name, deviceModel.Description);

                // Both stay 0 when there is no location profile or when its profile navigation is
                // null, and the lookups below then fall back to the organization default.
                long? initProfileId = 0, recertProfileId = 0;
                if (locationId != 0)
                {
                    locOcmProfile = da.LoadQuery<LocationOCMProfileDO>(MergeOption.OverwriteChanges)
                        .Where(n => n.DeviceModelPKID == deviceModelId && n.LocationPKID == locationId).FirstOrDefault();
                }

                IEnumerable<OCMProfileDO> ocmProfiles = da.LoadQuery<OCMProfileDO>(MergeOption.OverwriteChanges)
                                    .Where(n => n.DeviceModel.ID == deviceModelId && n.CertPhase == initCert).OrderBy(n => n.Name);

                if (locOcmProfile != null)
                {
                    // The navigation property is tested, but its PKID is the value used as the
                    // selected ID.
                    if (locOcmProfile.InitOCMProfile != null)
                    {
                        initProfileId = locOcmProfile.InitOCMProfilePKID;
                    }

                    if (locOcmProfile.RecertOCMProfile != null)
                    {
                        recertProfileId = locOcmProfile.RecertOCMProfilePKID;
                    }
                }

                //Look inside assigned profile first
                OCMProfileDO initOcmProfile = ocmProfiles.Where(n => n.ID == initProfileId).FirstOrDefault();

                //Fail-back to assigned profile not from location assigned profiles
                if (initOcmProfile == null)
                {
                    initOcmProfile = ocmProfiles.Where(n => n.IsOrganizationDefault == true).FirstOrDefault();
                }

                // Each profile becomes a reference item whose name serves as display text, name
                // and order string; the final sort uses that order string.
                tmpInitProfiles = ocmProfiles.Select(k => RefDataUtil.CreateReferenceDTO(k.ID, k.Name, k.Name, false, k.Name)).ToList();

                if (initOcmProfile != null)
                {
                    foreach (ReferenceDataDTO initRd in tmpInitProfiles)
                    {
                        if (initRd.ID == initOcmProfile.ID)
                        {
                            initRd.Selected = true;
                            break;
                        }
                    }
                }

                // Recertification profiles are not ordered in the query; their final order comes
                // only from the OrderString sort below.
                IEnumerable<OCMProfileDO> resCntCert = da.LoadQuery<OCMProfileDO>(MergeOption.OverwriteChanges)
                                    .Where(n => n.DeviceModel.ID == deviceModelId && n.CertPhase == reCert);

                tmpRecertProfiles = resCntCert.Select(k => RefDataUtil.CreateReferenceDTO(k.ID, k.Name, k.Name, false, k.Name)).ToList();

                //Look inside assigned profile first
                OCMProfileDO recertOcmProfile = resCntCert.Where(n => n.ID == recertProfileId).FirstOrDefault();

                //Fail-back to assigned profile not from location assigned profiles
                if (recertOcmProfile == null)
                {
                    recertOcmProfile = resCntCert.Where(n => n.IsOrganizationDefault == true).FirstOrDefault();
                }

                if (recertOcmProfile != null)
                {
                    foreach (ReferenceDataDTO resRd in tmpRecertProfiles)
                    {
                        if (resRd.ID == recertOcmProfile.ID)
                        {
                            resRd.Selected = true;
                            break;
                        }
                    }
                }

                result.DeviceModel = modelRD;

                //Insert default value into init and recert ref data list
                tmpInitProfiles.Add(new ReferenceDataDTO
                {
                    ID = 0,
                    DisplayName = CommonBusinessLabel.DefaultSelectOpt,
                    Name = "",
                    OrderString = String.Empty
                });

                tmpRecertProfiles.Add(new ReferenceDataDTO
                {
                    ID = 0,
                    DisplayName = CommonBusinessLabel.DefaultSelectOpt,
                    Name = "",
                    OrderString = String.Empty
                });

                //Order profile ref data by display name
                result.IniCertPrfs = tmpInitProfiles.OrderBy(c => c.OrderString).ToList<ReferenceDataDTO>();
                // OrderBy on OrderString puts the blank option, whose OrderString is empty, first
                // in each list. For example, profiles named B and A plus the blank become blank,
                // A, B.
                result.RecertPrfs = tmpRecertProfiles.OrderBy(c => c.OrderString).ToList<ReferenceDataDTO>();
            }
            
            return result;
        }

        /// <summary>
        /// Returns one ProfileReference4DepartmentDTO per name in OCMDefaultConfig.SupportedModels
        /// that exists as a DeviceModelDO, in that list's order; unknown names are skipped. This
        /// accessor only resolves names, and each LoadProfileByDeviceModelID call opens its own.
        /// </summary>
        public List<ProfileReference4DepartmentDTO> LoadProfileByDeviceModel(long locationId = 0)
        {
            List<ProfileReference4DepartmentDTO> results = new List<ProfileReference4DepartmentDTO>();

            using (DataAccessor da = new DataAccessor())
            {
                foreach (var modelName in OCMDefaultConfig.SupportedModels)
                {
                    DeviceModelDO deviceModel = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges)
                                                   .Where(c => c.Name == modelName).FirstOrDefault<DeviceModelDO>();
                    if (deviceModel != null)
                    {
                        var oneResult = LoadProfileByDeviceModelID(deviceModel.ID, locationId);
                        results.Add(oneResult);
                    }                    
                }
            }

            return results;
        }

        /// <summary>
        /// Returns the first type whose parent type has this ID, or null; the using block disposes
        /// the accessor on return.
        /// </summary>
        public LocationTypeDO GetLocationTypeByParent(long parentLocTypeId)
        {
            LocationTypeDO result = null;
            using (DataAccessor da = new DataAccessor())
            {
                var queryable = da.LoadQuery<LocationTypeDO>(MergeOption.OverwriteChanges).Where(c => c.LocationTypeParent.ID == parentLocTypeId);
                result = queryable.FirstOrDefault<LocationTypeDO>();
            }

            return result;
        }
        #endregion

        #region Private operation methods
        /// <summary>
        /// Hands userId and the per-model profile changes collected by UpdateData to
        /// TrackerMgr.UpdateDepDefaultOprCmp, keyed by ddUpdateDto.LocationId.
        /// </summary>
        private void _UpdateDepartmentDefaultOprCmp(string userId, LocationUpdateResultDDO ddUpdateDto)
        {
            DataRequest<OCMOprCmpTrackerDDO> req = new DataRequest<OCMOprCmpTrackerDDO>();
            FilterDO oneFilter = new FilterDO
            {
                Name = "LocationPKID",
                Description = "LocationPKID",
                DataType = FilterDataType.Numbers,
                UIControlType = FilterUIControlType.Select,
                LoadOutboudData = false,
                ItemValues = ddUpdateDto.LocationId.ToString(),            
            };

            req.FilterList.Add(new List<BaseDO>(){oneFilter});

            TrackerMgr tkMgr = new TrackerMgr();
            tkMgr.UpdateDepDefaultOprCmp( userId, ddUpdateDto);
            // The tracker's database is closed right after its single update.
            tkMgr.CloseDb();            
        }
        #endregion
    }
}
