/*
 * Loads contact records through the shared DataAccessor and keeps those whose FunctionType equals
 * the requested value, ignoring case. Each kept record is copied into a ContactDTO for the UI.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace Cytebex.POC.DM.EmailServerUIService
{
    class ContactListSearch
    {
        public static List<ContactDTO> FindContacts(string functionTypeDef)
        {
            DataAccessor accessor = DataAccessor.GetInstance();
            List<ContactDTO> lstContactDTO = new List<ContactDTO>();

            // OverwriteChanges makes the loaded values replace any cached copies of the same
            // entities.
            List<ContactDO> contacts = accessor.LoadQuery<ContactDO>(MergeOption.OverwriteChanges).Where(
                c => string.Compare(c.FunctionType, functionTypeDef, true) == 0).ToList();

            foreach (var contactDO in contacts)
            {
                // The record's ID travels as Pkid; when no records match, the result is an empty
                // list.
                ContactDTO contactDTO = new ContactDTO()
                {
                    Email = contactDO.Email,
                    FirstName = contactDO.FirstName,
                    MiddleName = contactDO.MiddleName,
                    LastName = contactDO.LastName,
                    Pkid = contactDO.ID
                };
                lstContactDTO.Add(contactDTO);
            }

            return lstContactDTO;
        }
    }
}
