using System;

using Cytebex.POC.Framework;


namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// there are two type tring content for an operator name:
    /// - the value is a full name like "firstname lastname"
    /// - the value is only first or last name like "xyzname"
    /// </summary>
    internal class NameContent 
    {
        private bool _IsFullName;

        protected string _FName;
        protected string _LName;
        
        //in this name, all blankspace is removed.
        //if the _IsFullName is true, the _ProcessedName = _FName + _LName
        //otherwise, the _ProcessedName = FirstName or LastName
        private string _ProcessedName;

        //split original name
        public NameContent(string originalName)
        {
            char[] delm = { ' ' };
            // Splitting on single spaces means "Ann  Lee" yields an empty middle item, so the last
            // name becomes empty.
            string[] items = originalName.Split(delm);
            if (items.Length > 1)
            {
                _IsFullName = true;
                // Words after the second are ignored: "Ann Marie Lee" gives First=Ann, Last=Marie.
                _ProcessedName = items[0] + items[1];

                //just use the 1st and 2nd section.
                _FName = items[0];
                _LName = items[1];
            }
            else
            {
                // For a single word FirstName and LastName stay null and only ProcessedName holds
                // the value.
                _ProcessedName = originalName;
            }
        }

        public string FirstName
        {
            get
            {
                return _FName;
            }

            // The setter discards any value, so the names are fixed by the constructor.
            set
            {
            }
        }

        public string LastName
        {
            get
            {
                return _LName;
            }

            set
            {
            }
        }

        public bool IsFullName
        {
            get
            {
                return _IsFullName;
            }
        }

        public string ProcessedName
        {
            get
            {
                return _ProcessedName;
            }
        }

    }
}
