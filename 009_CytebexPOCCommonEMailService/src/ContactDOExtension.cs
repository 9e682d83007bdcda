/*
 * Adds a display-name helper that joins a contact's first, middle and last names.
 */
namespace Cytebex.POC.Common.EMailService
{
    using Cytebex.POC.Framework;

    internal static class ContactDOExtension
    {
        public static string FullName(this ContactDO contactDO)
        {
            // An empty middle name leaves two spaces between first and last names.
            return string.Format("{0} {1} {2}", contactDO.FirstName, contactDO.MiddleName, contactDO.LastName);
        }
    }
}
