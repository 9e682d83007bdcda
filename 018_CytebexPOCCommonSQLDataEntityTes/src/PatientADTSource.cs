/*
 * Builds an unsaved PatientADTDO from a patient for tests. It copies the patient's identity,
 * contact and source fields, and sets the admission and audit times to the current time.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    /// <summary>
    /// Makes the admission (ADT) record of a saved patient, admitted now, not yet saved.
    /// </summary>
    public class PatientADTSource
    {
        /// <summary>
        /// Both PatientID and PatientKey come from patient.PatientKey. Each time is a separate
        /// DateTimeOffset.Now call, so the three may differ slightly.
        /// </summary>
        public static PatientADTDO CreateADT(PatientDO patient)
        {
            return new PatientADTDO
            {
                PatientID = patient.PatientKey,
                MedicalRecordID = patient.MedicalRecordID,
                PatientKey = patient.PatientKey,
                FirstName = patient.FirstName,
                MiddleName = patient.MiddleName,
                LastName = patient.LastName,
                Gender = patient.Gender,
                Race = patient.Race,
                BirthDate = patient.BirthDate,
                HomePhone = patient.HomePhone,
                WorkPhone = patient.WorkPhone,
                MobilePhone = patient.MobilePhone,
                DataSource = patient.DataSource,
                AdmissionDate = DateTimeOffset.Now,
                CreateTime = DateTimeOffset.Now,
                UpdateTime = DateTimeOffset.Now
            };
        }
    }
}
