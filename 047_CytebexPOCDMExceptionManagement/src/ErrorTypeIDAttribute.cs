/*
 * Marks a nested group in ErrorCodes with an id, which ErrorCodeMapper puts before each field's
 * code, and a name stored as each item's type.
 */
using System;

namespace Cytebex.POC.DM.ExceptionManagement
{
    public class ErrorTypeIDAttribute : Attribute
    {

        private string _id = string.Empty, _name = string.Empty;

        public ErrorTypeIDAttribute(string id, string name)
        {
            _id = id;
            _name = name;
        }

        public string Id
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
        }
    }
}
