/*
 * Holds an organisation's contact details as strings: name, address, phone, fax and web address.
 */
namespace Cytebex.POC.DM.Framework
{
    public class LocationInfoDTO
    {
        public string OrganizationName { get; set; }

        public string AddressString { get; set; }

        public string Phone { get; set; }

        public string Fax { get; set; }

        public string WebAddress { get; set; }
    }
}
