/*
 * Stores and reads contact records grouped by a function-type string, converting between ContactDO
 * entities handled through the shared DataAccessor and either flat dictionaries or ContactInfoDTO
 * objects. A caller can turn a loose comma-and-colon text payload into a case-insensitive
 * dictionary with JSONObjectParse, then pass it to Add or Update. Reads use
 * MergeOption.OverwriteChanges, so values from the store replace those of entities already
 * tracked. Each write sets the entity's DOState before calling SaveChanges, and one shared
 * instance is reached through the static Instance property.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.ContactsMgr
{
    /// <summary>
    /// Flat copy of a contact's fields, filled by LoadContacts.
    /// </summary>
    public class ContactInfoDTO
    {
        public long Id;
        public string FirstName;
        public string MiddleName;
        public string LastName;
        public string Email;
        public string WorkPhone;
        public string HomePhone;
        public string MobilePhone;
    }

    public class ContactsMgr
    {
        public Dictionary<string, string> JSONObjectParse(string data)
        {
            // The case-insensitive comparer lets a key like "firstname" satisfy the "FirstName"
            // lookups in Add and Update.
            Dictionary<string, string> retStore = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string[] subStr = data.Split(',');
            // Removes every run of characters outside word characters, whitespace, hyphen, comma,
            // @, semicolon, period and plus, which drops quotes and braces.
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"[^\w\s\-\,\@\;\.+-]+", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            for (int i = 0; i < subStr.Count(); i++)
            {
                string[] subStrSplit = subStr[i].Split(':');
                string key = subStrSplit[0];
                key = re.Replace(key, string.Empty).Trim();
                string val = subStrSplit[1];
                val = re.Replace(val, string.Empty).Trim();
                // When a key repeats, the later value replaces the earlier one.
                if (retStore.ContainsKey(key))
                {
                    retStore[key] = val;
                }
                else
                {
                    retStore.Add(key, val);
                }
            }
            return retStore;
        }
        /// <summary>
        /// The setter allows the shared instance to be swapped out.
        /// </summary>
        public static ContactsMgr Instance { get { return _instance; } set { _instance = value; } }
        private ContactsMgr() { }

        private static ContactsMgr _instance = new ContactsMgr();

        public List<object> LoadContacts(string funcType)
        {
            List<object> retVal = new List<object>();
            DataAccessor dataAccessor = DataAccessor.GetInstance();

            // Keeps only contacts whose FunctionType matches funcType. Each one is copied into a
            // ContactInfoDTO and returned typed as object.
            var data = dataAccessor.LoadQuery<ContactDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => string.Compare(c.FunctionType, funcType) == 0).ToList<ContactDO>();

            if (data == null)
            {
                return null;
            }
            foreach(var contact in data)
            {
                retVal.Add(new ContactInfoDTO
                {
                    Id = contact.ID,
                    FirstName = contact.FirstName,
                    MiddleName = contact.MiddleName,
                    LastName = contact.LastName,
                    Email = contact.Email,
                    WorkPhone = contact.WorkPhone,
                    HomePhone = contact.HomePhone,
                    MobilePhone = contact.MobilePhone
                });
            }
            return retVal;
        }

        /// <summary>
        /// Returns null when no contact has this ID.
        /// </summary>
        public ContactDO GetContact(long contactId)
        {
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            var result = dataAccessor.LoadQuery<ContactDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == contactId).FirstOrDefault();
            return result;
        }

        public void Delete(long contactId)
        {
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            var contact = dataAccessor.LoadQuery<ContactDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == contactId).FirstOrDefault();
            // If no contact matches the ID, contact is null, and this line throws
            // NullReferenceException.
            contact.SetState(DOState.Deleted);
            dataAccessor.SaveChanges(contact);
        }

        public void Add(string funcType, Dictionary<string, string> dictValues)
        {
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            ContactDO contact = new ContactDO();
            string firstName=string.Empty;
            string midName = string.Empty;
            string lastName = string.Empty;
            string email = string.Empty;
            string homePhone = string.Empty;
            string workPhone = string.Empty;
            string mobilePhone = string.Empty;

            // TryGetValue sets the variable to null when a key is absent, overwriting the
            // empty-string default, so missing fields are saved as null. The middle name is read
            // from the key "MidName", not "MiddleName".
            dictValues.TryGetValue("FirstName", out firstName);
            dictValues.TryGetValue("MidName", out midName);
            dictValues.TryGetValue("LastName", out lastName);
            dictValues.TryGetValue("Email", out email);
            dictValues.TryGetValue("HomePhone", out homePhone);
            dictValues.TryGetValue("WorkPhone", out workPhone);
            dictValues.TryGetValue("MobilePhone", out mobilePhone);

            contact.FunctionType = funcType;
            contact.FirstName = firstName;
            contact.MiddleName = midName;
            contact.LastName = lastName;
            contact.Email = email;
            contact.HomePhone = homePhone;
            contact.WorkPhone = workPhone;
            contact.MobilePhone = mobilePhone;
            // The Created state tells SaveChanges to insert the new entity.
            contact.SetState(DOState.Created);
            dataAccessor.SaveChanges(contact);
        }

        public void Update(Dictionary<string, string> dictValues)
        {
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            ContactDO contact = null;
            string firstName = string.Empty;
            string midName = string.Empty;
            string lastName = string.Empty;
            string email = string.Empty;
            string homePhone = string.Empty;
            string workPhone = string.Empty;
            string mobilePhone = string.Empty;
            string contactId = string.Empty;

            dictValues.TryGetValue("FirstName", out firstName);
            dictValues.TryGetValue("MidName", out midName);
            dictValues.TryGetValue("LastName", out lastName);
            dictValues.TryGetValue("Email", out email);
            dictValues.TryGetValue("HomePhone", out homePhone);
            dictValues.TryGetValue("WorkPhone", out workPhone);
            dictValues.TryGetValue("MobilePhone", out mobilePhone);
            dictValues.TryGetValue("ContactId", out contactId);

            // int.Parse throws ArgumentNullException if "ContactId" is missing, FormatException if
            // it is not numeric, and OverflowException if it falls outside the int range.
            contact = GetContact(int.Parse(contactId));

            if(contact == null)
            {
                throw new Exception("Unable to find record to update.");
            }
            else
            {
                // Every field is replaced, so a key absent from the dictionary clears that field
                // to null.
                contact.FirstName = firstName;
                contact.MiddleName = midName;
                contact.LastName = lastName;
                contact.Email = email;
                contact.HomePhone = homePhone;
                contact.WorkPhone = workPhone;
                contact.MobilePhone = mobilePhone;
                contact.SetState(DOState.Updated);
                dataAccessor.SaveChanges(contact);
            }
        }

        public List<string> GetAllFuncTypes()
        {
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            // Returns each distinct function type across all contacts, sorted in memory with the
            // default string comparer.
            var funcTypes = dataAccessor.LoadQuery<ContactDO>(System.Data.Objects.MergeOption.OverwriteChanges).Select(c => c.FunctionType).Distinct().ToList();
            funcTypes.Sort();
            return funcTypes;
        }
    }
}
