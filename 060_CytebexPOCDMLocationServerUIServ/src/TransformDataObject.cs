/*
 * Defines the shapes of the JSON payloads exchanged with the client. LocationDTO is what the add
 * and update handlers deserialize from the Location parameter, with AddressDTO nested inside it.
 * FacilityDTO and OrganizationDTO extend LocationDTO with a parent reference and a list of child
 * DTOs.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;


namespace Cytebex.POC.DM.LocationServerUIService
{
    internal class AddressDTO
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string StateOrProvince { get; set; }
        public string ZipCode { get; set; }
        public string Country { get; set; } 
    }

    internal class LocationDTO
    {
        public string Name { get; set; }
        public System.Guid SequenceNum { get; set; }

        /// <summary>
        /// This is only for tranfering SequenceNum between Server and Client.
        /// </summary>
        public string ID { get; set; }

        public string Description { get; set; }
        public AddressDTO Address { get; set; }
        public System.Nullable<System.DateTime> CreateTime { get; set; } // Audit Information
        /// <summary>
        /// DMOcmProfiles is a public field, not a property. The constructor sets it to an empty
        /// list, so a newly built LocationDTO never holds null here.
        /// </summary>
        public System.Collections.Generic.IList<LocationOCMProfileDTO> DMOcmProfiles;
        public string LocationType { get; set; }

        public LocationDTO()
        {                        
            DMOcmProfiles = new List<LocationOCMProfileDTO>();
        }        
    }

    internal class FacilityDTO : LocationDTO
    {
        public string LocationParent { get; set; }
        public List<WardDTO> WardList {get;set;}
    }
    
    internal class OrganizationDTO : LocationDTO
    {
        public string LocationParent { get; set; }
        public List<FacilityDTO> FacilityList { get; set; }
    }
}
