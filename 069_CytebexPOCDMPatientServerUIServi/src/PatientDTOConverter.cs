/*
 * Defines the flat, string-based patient record sent to the UI and the result wrapper for applied
 * filter views, and converts the two ADT patient object types into that record. Both converters
 * copy identity fields as they are, pass text fields through
 * StringUtilities.FormatEmptyStringWithDash, format dates through DateUtilities and fall back to
 * "-" where a nested or optional value is null. ADTDOtoDTO also fills physician and address
 * fields. ADTDDOtoDTO fills MRN but no physician or address, and treats a null update time
 * specially.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;


namespace Cytebex.POC.DM.PatientServerUIService
{
    /// <summary>
    /// Every display value is a string, so the converters can place "-" or formatted dates in any
    /// field; only PatientPKID keeps the numeric key.
    /// </summary>
    public class PatientDTO
    {
        public long PatientPKID { get; set; }
        /// <summary>
        /// Holds the same key as PatientPKID, as text.
        /// </summary>
        public string ID { get; set; }
        public string PatientID { get; set; }
        public string FullName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string MRN { get; set; }
        public string Gender { get; set; }
        public string BirthDate { get; set; }
        /// <summary>
        /// Neither converter fills this field, nor FormattedAdmitDate, FullName, DataSource or the
        /// contact fields. These stay null unless set elsewhere.
        /// </summary>
        public string FormattedBirthDate { get; set; }
        public string HomePhone { get; set; }
        public string CellPhone { get; set; }
        public string WorkPhone { get; set; }
        public string DataSource { get; set; }
        public string Physician { get; set; }
        public string Location { get; set; }      //Facility
        public string Department { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string StateProvince { get; set; }
        public string Country { get; set; }
        public string Zip { get; set; }
        public string Email { get; set; }
        public string ContactFirstName { get; set; }
        public string ContactMiddleName { get; set; }
        public string ContactLastName { get; set; }
        public string ContactHomePhone { get; set; }
        public string ContactCellPhone { get; set; }
        public string ContactWorkPhone { get; set; }
        public string AdmitDate { get; set; }
        public string FormattedAdmitDate { get; set; }
        public string DischargeDate { get; set; }
        public string BuildingName { get; set; }
        public string Floor { get; set; }
        public string Bed { get; set; }
        public string Room { get; set; }
        public string Height { get; set; }
        public string Weight { get; set; }

        public string UpdateTime { get; set; }
    }

    /// <summary>
    /// Returned as Data by the apply filter view handler. It holds the loaded filter config, the
    /// converted patients and a possibly empty over-limit message.
    /// </summary>
    public class PatientADTDTOandFilterConfigDTO
    {
        public PatientADTFilterConfigDO filterConfigDO;
        /// <summary>
        /// When filled by the apply filter view handler, holds only patients without a discharge
        /// date.
        /// </summary>
        public List<PatientDTO> testRecordDTOList;
        public string Msg { get; set; }
    }

    public class PatientDTOConverter
    {
        /// <summary>
        /// Converts a full ADT patient object. Callers must pass a non-null patient, since its ID
        /// is read first.
        /// </summary>
        public static PatientDTO ADTDOtoDTO(PatientADTDO patient)
        {
            PatientDTO patientDTO = new PatientDTO();
            patientDTO.ID = patient.ID.ToString();
            patientDTO.PatientPKID = patient.ID;
            patientDTO.PatientID = patient.PatientID;
            patientDTO.FirstName = StringUtilities.FormatEmptyStringWithDash(patient.FirstName);
            patientDTO.MiddleName = StringUtilities.FormatEmptyStringWithDash(patient.MiddleName);
            patientDTO.LastName = StringUtilities.FormatEmptyStringWithDash(patient.LastName);
            patientDTO.HomePhone = StringUtilities.FormatEmptyStringWithDash(patient.HomePhone);
            patientDTO.WorkPhone = StringUtilities.FormatEmptyStringWithDash(patient.WorkPhone);
            patientDTO.CellPhone = StringUtilities.FormatEmptyStringWithDash(patient.MobilePhone);
            patientDTO.Department = StringUtilities.FormatEmptyStringWithDash(patient.DeptLocationName);
            patientDTO.Location = StringUtilities.FormatEmptyStringWithDash(patient.FacilityLocationName);
            // Birth date is formatted as a date only, while admit, discharge and update times use
            // the date-time format.
            patientDTO.BirthDate = DateUtilities.ConvertToDateString(patient.BirthDate);
            patientDTO.AdmitDate = DateUtilities.ConvertToDateTimeString(patient.AdmissionDate);
            patientDTO.DischargeDate = DateUtilities.ConvertToDateTimeString(patient.DischargeDate);
            patientDTO.BuildingName = StringUtilities.FormatEmptyStringWithDash(patient.BuildingName);
            patientDTO.Floor = StringUtilities.FormatEmptyStringWithDash(patient.Floor);
            patientDTO.Room = StringUtilities.FormatEmptyStringWithDash(patient.Room);
            patientDTO.Bed = StringUtilities.FormatEmptyStringWithDash(patient.Bed);
            // Start as "-" and are replaced by the value's ToString only when the source value is
            // not null.
            patientDTO.Height = "-";
            patientDTO.Weight = "-";
            if (patient.Height != null)
                patientDTO.Height = patient.Height.ToString();
            if (patient.Weight != null)
                patientDTO.Weight = patient.Weight.ToString();
            patientDTO.Department = StringUtilities.FormatEmptyStringWithDash(patient.DeptLocationName);
            patientDTO.Location = StringUtilities.FormatEmptyStringWithDash(patient.FacilityLocationName);
            // Joins title, first name, last name and suffix in that order, separated by single
            // spaces, e.g. "Dr A B Jr". A patient without a physician gets "-".
            patientDTO.Physician = patient.Physician != null ? string.Format("{0} {1} {2} {3}", patient.Physician.Title, patient.Physician.FirstName, patient.Physician.LastName, patient.Physician.Suffix) : "-";
            // Only the first letter of the gender, upper-cased, is passed on, so "female" becomes
            // "F"; a null or empty gender becomes the unknown abbreviation. That value and the
            // unknown fallback go to OutputGenderDisplay, whose result is formatted like the text
            // fields.
            patientDTO.Gender = StringUtilities.FormatEmptyStringWithDash(CommonLabelConstants.OutputGenderDisplay(string.IsNullOrEmpty(patient.Gender) ? CommonLabelConstants.Abbreviated_Gender_Unknown : patient.Gender.Substring(0, 1).ToUpper(), CommonLabelConstants.Abbreviated_Gender_Unknown));
            // Without an address, every address field, email included, is set to "-" directly.
            if (patient.Address != null)
            {
                patientDTO.Street = StringUtilities.FormatEmptyStringWithDash(patient.Address.Street);
                patientDTO.City = StringUtilities.FormatEmptyStringWithDash(patient.Address.City);
                patientDTO.StateProvince = StringUtilities.FormatEmptyStringWithDash(patient.Address.StateProvince);
                patientDTO.Country = StringUtilities.FormatEmptyStringWithDash(patient.Address.Country);
                patientDTO.Zip = StringUtilities.FormatEmptyStringWithDash(patient.Address.Zip);
                patientDTO.Email = StringUtilities.FormatEmptyStringWithDash(patient.Address.Email);
            }
            else
            {
                patientDTO.Street = "-";
                patientDTO.City = "-";
                patientDTO.StateProvince = "-";
                patientDTO.Country = "-";
                patientDTO.Zip = "-";
                patientDTO.Email = "-";
            }
            patientDTO.UpdateTime = DateUtilities.ConvertToDateTimeString(patient.UpdateTime);
            return patientDTO;
        }

        /// <summary>
        /// Converts the ADT search result object used by the apply filter view handler. It fills
        /// MRN from MedicalRecordID but leaves physician and address fields null.
        /// </summary>
        public static PatientDTO ADTDDOtoDTO(PatientADTDDO patient)
        {
            PatientDTO patientDTO = new PatientDTO();
            patientDTO.ID = patient.ID.ToString();
            patientDTO.PatientPKID = patient.ID;
            patientDTO.PatientID = patient.PatientID;
            patientDTO.FirstName = StringUtilities.FormatEmptyStringWithDash(patient.FirstName);
            patientDTO.MiddleName = StringUtilities.FormatEmptyStringWithDash(patient.MiddleName);
            patientDTO.LastName = StringUtilities.FormatEmptyStringWithDash(patient.LastName);
            patientDTO.MRN = StringUtilities.FormatEmptyStringWithDash(patient.MedicalRecordID);
            patientDTO.HomePhone = StringUtilities.FormatEmptyStringWithDash(patient.HomePhone);
            patientDTO.WorkPhone = StringUtilities.FormatEmptyStringWithDash(patient.WorkPhone);
            patientDTO.CellPhone = StringUtilities.FormatEmptyStringWithDash(patient.MobilePhone);
            patientDTO.BirthDate = DateUtilities.ConvertToDateString(patient.BirthDate);
            patientDTO.AdmitDate = DateUtilities.ConvertToDateTimeString(patient.AdmissionDate);
            patientDTO.DischargeDate = DateUtilities.ConvertToDateTimeString(patient.DischargeDate);
            patientDTO.BuildingName = StringUtilities.FormatEmptyStringWithDash(patient.BuildingName);
            patientDTO.Floor = StringUtilities.FormatEmptyStringWithDash(patient.Floor);
            patientDTO.Room = StringUtilities.FormatEmptyStringWithDash(patient.Room);
            patientDTO.Bed = StringUtilities.FormatEmptyStringWithDash(patient.Bed);
            patientDTO.Height = "-";
            patientDTO.Weight = "-";
            if (patient.Height != null)
                patientDTO.Height = patient.Height.ToString();
            if (patient.Weight != null)
                patientDTO.Weight = patient.Weight.ToString();
            patientDTO.Gender = StringUtilities.FormatEmptyStringWithDash(CommonLabelConstants.OutputGenderDisplay(string.IsNullOrEmpty(patient.Gender) ? CommonLabelConstants.Abbreviated_Gender_Unknown : patient.Gender.Substring(0, 1).ToUpper(), CommonLabelConstants.Abbreviated_Gender_Unknown));
            patientDTO.Department = StringUtilities.FormatEmptyStringWithDash(patient.DeptLocationName);
            patientDTO.Location = StringUtilities.FormatEmptyStringWithDash(patient.FacilityLocationName);
            // A null update time gives an empty string rather than going through the date
            // conversion.
            patientDTO.UpdateTime = patient.UpdateTime == null ? string.Empty : DateUtilities.ConvertToDateTimeString(patient.UpdateTime);
            return patientDTO;
        }
    }
}
