/*
 * Converts between the UI transfer objects for organizations, facilities, wards, generic locations
 * and OCM profiles and the single LocationDO domain type, and renders a LocationDO as a
 * JsTreeNode. Hierarchy is carried by recursion: the organization converter calls the facility
 * converter for each child, the facility converter calls the ward converter, and wards call
 * themselves for nested wards. Addresses are copied field by field between differently named
 * properties (StateOrProvince to StateProvince, ZipCode to Zip). All methods are static and share
 * no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.LocationServerUIService
{
    class LocationDTOConverter
    {
        /// <summary>
        /// Builds a root LocationDO. ID, LocationParent and LocationType are not set here, and each
        /// facility becomes a LocationChildren entry through FacilityDTOtoDO.
        /// </summary>
        public static LocationDO OrganizationDTOtoDO(OrganizationDTO organizationDTO)
        {
            LocationDO organizationDO = new LocationDO
            {
                Name = organizationDTO.Name,
                SequenceNum = organizationDTO.SequenceNum,
                CreateTime = organizationDTO.CreateTime,
                Description = organizationDTO.Description,
            };
            if (organizationDTO.Address != null)
            {
                organizationDO.Address = new AddressDO()
                {
                    Street = organizationDTO.Address.Street,
                    City = organizationDTO.Address.City,
                    StateProvince = organizationDTO.Address.StateOrProvince,
                    Country = organizationDTO.Address.Country,
                    Zip = organizationDTO.Address.ZipCode
                };
            }

            // With a null FacilityList, LocationChildren is not assigned here and keeps whatever
            // LocationDO starts with.
            if (organizationDTO.FacilityList != null)
            {
                organizationDO.LocationChildren = new List<LocationDO>();
                foreach (FacilityDTO facilityDTO in organizationDTO.FacilityList)
                {
                    var facilityDO = FacilityDTOtoDO(facilityDTO);
                    organizationDO.LocationChildren.Add(facilityDO);
                }
            }
            return organizationDO;
        }

        /// <summary>
        /// Requires LocationType and LocationChildren to be non-null, because both are read below
        /// without a guard.
        /// </summary>
        public static OrganizationDTO OrganizationDOtoDTO(LocationDO organizationDO)
        {
            OrganizationDTO organizationDTO = new OrganizationDTO()
            {
                Name = organizationDO.Name,
                ID = organizationDO.ID.ToString(),                
                SequenceNum = organizationDO.SequenceNum,
                Description = organizationDO.Description,
                CreateTime = organizationDO.CreateTime.HasValue ? organizationDO.CreateTime.Value.DateTime : (DateTime?)null
            };
            // The organization sends its parent's ID, while facilities and wards send their
            // parent's SequenceNum.
            if (organizationDO.LocationParent != null)
            { organizationDTO.LocationParent = organizationDO.LocationParent.ID.ToString(); }
            else
            { organizationDTO.LocationParent = null; }

            if (organizationDO.Address != null)
            {
                organizationDTO.Address = new AddressDTO()
                {
                    Street = organizationDO.Address.Street,
                    City = organizationDO.Address.City,
                    StateOrProvince = organizationDO.Address.StateProvince,
                    Country = organizationDO.Address.Country,
                    ZipCode = organizationDO.Address.Zip
                };
            }
            organizationDTO.LocationType = organizationDO.LocationType.Name;
            // The list is always created, so an organization without children yields an empty
            // FacilityList rather than null.
            organizationDTO.FacilityList = new List<FacilityDTO>();
            foreach (LocationDO facilityDO in organizationDO.LocationChildren)
            {
                FacilityDTO facilityDTO = FacilityDOtoDTO(facilityDO);
                organizationDTO.FacilityList.Add(facilityDTO);
            }
            return organizationDTO;
        }

        public static LocationDO FacilityDTOtoDO(FacilityDTO facilityDTO)
        {
            LocationDO facilityDO = new LocationDO()
            {
                Name = facilityDTO.Name,
                SequenceNum = facilityDTO.SequenceNum,
                Description = facilityDTO.Description,
                CreateTime = facilityDTO.CreateTime
            };
            if (facilityDTO.Address != null)
            {
                facilityDO.Address = new AddressDO()
                {
                    Street = facilityDTO.Address.Street,
                    City = facilityDTO.Address.City,
                    StateProvince = facilityDTO.Address.StateOrProvince,
                    Country = facilityDTO.Address.Country,
                    Zip = facilityDTO.Address.ZipCode
                };
            }
            if (facilityDTO.WardList != null)
            {
                facilityDO.LocationChildren = new List<LocationDO>();
                foreach (WardDTO wardDTO in facilityDTO.WardList)
                {
                    var wardDO = WardDTOtoDO(wardDTO);
                    facilityDO.LocationChildren.Add(wardDO);
                }
            }
            return facilityDO;
        }

        /// <summary>
        /// Only this DTO-to-DO converter sets ID. For example, "17" becomes 17. Int64.Parse throws
        /// on a null, non-numeric or out-of-range ID. Child locations are not converted here.
        /// </summary>
        public static LocationDO LocationDTOtoDO(LocationDTO locationDTO)
        {
            LocationDO locationDO = new LocationDO()
            {
                Name = locationDTO.Name,
                SequenceNum = locationDTO.SequenceNum,
                Description = locationDTO.Description,
                CreateTime = locationDTO.CreateTime,
                ID = Int64.Parse(locationDTO.ID)
            };
            if (locationDTO.Address != null)
            {
                locationDO.Address = new AddressDO()
                {
                    Street = locationDTO.Address.Street,
                    City = locationDTO.Address.City,
                    StateProvince = locationDTO.Address.StateOrProvince,
                    Country = locationDTO.Address.Country,
                    Zip = locationDTO.Address.ZipCode
                };
            }

            // DMOcmProfiles must be non-null. Each profile is mapped by LocationOcmProfileDTO2Do
            // into a new list.
            locationDO.LocationOCMProfiles = locationDTO.DMOcmProfiles.Select(n => LocationOcmProfileDTO2Do(n)).ToList();

            return locationDO;
        }

        public static LocationOCMProfileDO LocationOcmProfileDTO2Do(LocationOCMProfileDTO dto)
        {
            LocationOCMProfileDO profileDO = new LocationOCMProfileDO
            {
                ID = dto.ID,
                DeviceModelPKID = dto.DeviceModelID
            };
            // A value of zero or less means no profile, and the PKID is left unset. For example,
            // InitCertProfile 0 leaves InitOCMProfilePKID at its default, while 5 sets it to 5.
            if (dto.InitCertProfile > 0)
            {
                profileDO.InitOCMProfilePKID = dto.InitCertProfile;
            }
            if (dto.RecertProfile > 0)
            {
                profileDO.RecertOCMProfilePKID = dto.RecertProfile;
            }
            return profileDO;
        }

        /// <summary>
        /// CreateTime must have a value and LocationParent must be non-null. Otherwise the reads
        /// below throw (Nullable.Value throws InvalidOperationException).
        /// </summary>
        public static FacilityDTO FacilityDOtoDTO(LocationDO facilityDO)
        {
            FacilityDTO facilityDTO = new FacilityDTO()
            {
                Name = facilityDO.Name,
                ID = facilityDO.ID.ToString(),
                SequenceNum = facilityDO.SequenceNum,                
                Description = facilityDO.Description,
                CreateTime = facilityDO.CreateTime.Value.DateTime
            };
            // The parent is identified by its SequenceNum as text. For example, SequenceNum 3
            // becomes "3".
            facilityDTO.LocationParent = facilityDO.LocationParent.SequenceNum.ToString();
            if (facilityDO.Address != null)
            {
                facilityDTO.Address = new AddressDTO()
                {
                    Street = facilityDO.Address.Street,
                    City = facilityDO.Address.City,
                    StateOrProvince = facilityDO.Address.StateProvince,
                    Country = facilityDO.Address.Country,
                    ZipCode = facilityDO.Address.Zip
                };
            }
            // WardList is always created, even when the facility has no wards. LocationChildren
            // must be non-null for the loop.
            facilityDTO.WardList = new List<WardDTO>();
            foreach (LocationDO wardDO in facilityDO.LocationChildren)
            {
                WardDTO wardDTO = WardDOtoDTO(wardDO);
                facilityDTO.WardList.Add(wardDTO);
            }
            return facilityDTO;
        }

        /// <summary>
        /// Converts a ward and, recursively, every nested ward beneath it. Recursion stops at wards
        /// whose ChildWardList is null or empty.
        /// </summary>
        public static LocationDO WardDTOtoDO(WardDTO wardDTO)
        {
            LocationDO wardDO = new LocationDO()
            {
                Name = wardDTO.Name,
                SequenceNum = wardDTO.SequenceNum,
                Description = wardDTO.Description,
                CreateTime = wardDTO.CreateTime
            };
            if (wardDTO.Address != null)
            {
                wardDO.Address = new AddressDO()
                {
                    Street = wardDTO.Address.Street,
                    City = wardDTO.Address.City,
                    StateProvince = wardDTO.Address.StateOrProvince,
                    Country = wardDTO.Address.Country,
                    Zip = wardDTO.Address.ZipCode
                };
            }
            // An empty ChildWardList is treated like null, so leaf wards get no LocationChildren
            // list here.
            if (wardDTO.ChildWardList != null && wardDTO.ChildWardList.Count > 0)
            {
                wardDO.LocationChildren = new List<LocationDO>();
                                   
                foreach (WardDTO childWard in wardDTO.ChildWardList)
                {
                    var wardDoChild = WardDTOtoDO(childWard);
                    wardDO.LocationChildren.Add(wardDoChild);
                }
            }
            return wardDO;
        }

        /// <summary>
        /// LocationParent must be non-null because its SequenceNum is read. CreateTime is not
        /// copied in this direction.
        /// </summary>
        public static WardDTO WardDOtoDTO(LocationDO wardDO)
        {
            WardDTO wardDTO = new WardDTO()
            {
                Name = wardDO.Name,
                ID = wardDO.ID.ToString(),                
                SequenceNum = wardDO.SequenceNum,                
                Description = wardDO.Description,
                LocationParent = wardDO.LocationParent.SequenceNum.ToString()
            };
            if (wardDO.Address != null)
            {
                wardDTO.Address = new AddressDTO()
                {
                    Street = wardDO.Address.Street,
                    City = wardDO.Address.City,
                    StateOrProvince = wardDO.Address.StateProvince,
                    Country = wardDO.Address.Country,
                    ZipCode = wardDO.Address.Zip
                };
            }

            // ChildWardList stays null for wards without children, mirroring the DTO-to-DO rule so
            // leaf wards remain childless either way.
            if (wardDO.LocationChildren != null && wardDO.LocationChildren.Count > 0)
            {
                wardDTO.ChildWardList = new List<WardDTO>();
                foreach (LocationDO childWard in wardDO.LocationChildren)
                {
                    var wardDTOChild = WardDOtoDTO(childWard);
                    wardDTO.ChildWardList.Add(wardDTOChild);
                }
            }
            return wardDTO;
        }

        /// <summary>
        /// Builds a tree-view node. data.title holds the plain name, attr.id holds the ID as text,
        /// and attr.mdata holds the display title chosen below.
        /// </summary>
        public static JsTreeNode LocationDOtoJSTreeNodeDTO(LocationDO location)
        {
            JsTreeNode jsTreeNode = new JsTreeNode();
            jsTreeNode.attr = new Attributes();
            jsTreeNode.data = new Data();
            jsTreeNode.data.title = location.Name;
            jsTreeNode.attr.id = location.ID.ToString();
            string nodeTitle = location.Name;

            // Every type except "Facility" (a case-sensitive comparison) gets a "Parent / Name"
            // title. For example, a parent "North Wing" and a ward "Ward 3" give "North Wing /
            // Ward 3". These types therefore need a non-null LocationParent.
            if (location.LocationType.Name != "Facility")
            {
                nodeTitle = location.LocationParent.Name + " / " + location.Name;
            }

            jsTreeNode.attr.mdata = nodeTitle;
            jsTreeNode.attr.SequenceNum = location.SequenceNum;

            return jsTreeNode;
        }


    }
}
