/*
 * A contact's name parts and email, with its long Pkid key.
 */
namespace Cytebex.POC.DM.Framework
{
    public class ContactDTO
    {
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public long Pkid { get; set; }
    }
}
