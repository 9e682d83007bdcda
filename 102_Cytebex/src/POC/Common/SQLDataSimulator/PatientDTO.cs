using System;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <summary>
    /// A patient as the test record simulation picks one: its key and date of birth go into the
    /// simulated record.
    /// </summary>
    public class PatientDTO
    {
        public PatientDTO(long pkid, string firstName, string lastName, DateTime? dob, string gender)
        {
            PKID = pkid;
            FirstName = firstName;
            LastName = lastName;
            DOB = dob;
            Gender = gender;
        }

        public long PKID { get; private set; }
        public string FirstName { get; private set; }
        public string LastName { get; private set; }
        public DateTime? DOB { get; private set; }
        public string Gender { get; private set; }
        public string FullName { get { return FirstName + " " + LastName; } }
    }
}
