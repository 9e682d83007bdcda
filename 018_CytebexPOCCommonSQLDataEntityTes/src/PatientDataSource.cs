using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    /// <summary>
    /// Makes a new patient with a random name, gender and birth date from TestConstants' lists,
    /// not yet saved.
    /// </summary>
    public class PatientDataSource
    {
        private static readonly Random _Random = new Random();

        public static PatientDO GetPatient()
        {
            string firstName = TestConstants.FirstName;
            string lastName = TestConstants.LastName;
            return new PatientDO
            {
                FirstName = firstName,
                LastName = lastName,
                PatientKey = lastName + firstName + _Random.Next(100000),
                MedicalRecordID = "MR" + _Random.Next(1000000),
                Gender = _Random.Next(2) == 0 ? "M" : "F",
                BirthDate = new DateTime(1930 + _Random.Next(80), 1 + _Random.Next(12), 1 + _Random.Next(28)),
                DataSource = TestConstants.PatientDataInputType,
                CreateTime = DateTimeOffset.Now
            };
        }
    }
}
