/*
 * Holds one operator certification as strings: device model, expiry date and comment.
 */
namespace Cytebex.POC.DM.Framework
{
    public class operatorCertDTO
    {
        public string ExpirationDate { get; set; }

        public string DeviceModelID { get; set; }

        public string Comment { get; set; }
        
    }
}
