/*
 * Supplies a generated patient set through IDatabase instead of reading stored data.
 * GetPatientList calls a private helper that builds PATIENT_COUNT records in memory and wraps them
 * in a single patient group with reference id 1. Nothing is kept between calls, so each call
 * builds a new list.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.MeterCOM.Common;
namespace Cytebex.POC.DM.ZendaTia
{
    public class DDMDatabaseMock : IDatabase
    {
        /// <summary>
        /// Number of generated patients; 5000 gives ids PID0 through PID4999.
        /// </summary>
        private const int PATIENT_COUNT = 5000;

        public PatientWSDTO GetPatientList()
        {
            return _GetPatientList();
        }

        private PatientWSDTO _GetPatientList()
        {
            return _CreateSomePatients(PATIENT_COUNT);
        }

        private PatientWSDTO _CreateSomePatients(int count)
        {
            List<PatientDTO> patients = new List<PatientDTO>();
            for (int i = 0; i < count; i++)
            {
                // The id and the first name share the loop index, e.g. i = 7 gives PID7 and Pat-7.
                String pid = "PID" + i.ToString();
                patients.Add(new PatientDTO()
                {
                    FirstName = "Pat-"+i.ToString(),
                    LastName = "Example",
                    MiddleName ="C",
                    DateofBirth = DateTime.Today,
                    Gender = 'M',
                    UpdateDTT = DateTime.Now,
                    PatientId = pid
                });
            }
            List<PatientGroupDTO> patientGroup = new List<PatientGroupDTO>();
            patientGroup.Add(
                new PatientGroupDTO()
                {
                    PatientRefID = 1,
                    Patients = patients
                }
            );
            
            PatientWSDTO patientDTO = new PatientWSDTO()
            {
                PatientGroups=patientGroup,
                UpdateDTT = DateTime.Now
            };
            return patientDTO;
        }
    }

}
