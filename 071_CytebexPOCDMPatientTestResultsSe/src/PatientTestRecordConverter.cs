/*
 * Maps test-record domain objects to patient-facing DTOs for display. DOs2DTOs converts records
 * one by one through DO2DTO and keeps their order. DO2DTO replaces null or empty patient, MRN,
 * order and physician values with "-" and collects the STATNote annotations. It builds a critical
 * callback note from the first critical notification, or a fixed placeholder note when there is
 * none. It then passes the DTO and the record to the base TestRecordDOtoDTO for the remaining
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.DM.TestResultsServerUIService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    public class PatientTestRecordConverter : TestRecordDTOConverter
    {
        public List<PatientTestRecordDTO> DOs2DTOs(List<TestRecordDO> records)
        {
            List<PatientTestRecordDTO> recordDTOs = new List<PatientTestRecordDTO>();
            
            // A null list gives an empty list, not null. A null element inside the list still adds
            // a default DTO, because DO2DTO accepts null.
            if (records != null)
            {
                PatientTestRecordDTO dto;
                foreach (TestRecordDO record in records)
                {
                    dto = DO2DTO(record);
                    recordDTOs.Add(dto); 
                }
            }
            return recordDTOs;
        }

        public PatientTestRecordDTO DO2DTO(TestRecordDO record)
        {
            PatientTestRecordDTO rec = new PatientTestRecordDTO();
            // For a null record, the new DTO is returned with its default values and the base
            // conversion is skipped.
            if (record != null)
            {
                rec.PatientID = (string.IsNullOrEmpty(record.PatientID)) ? "-" : record.PatientID;
                rec.OriginalPatientID = (string.IsNullOrEmpty(record.OriginalPatientID)) ? "-" : record.OriginalPatientID;
                rec.PatientFullName = (string.IsNullOrEmpty(record.PatientFullName)) ? "-" : record.PatientFullName;
                // The date of birth defaults to "-" and is replaced with the DateUtilities string
                // only when it is present.
                rec.PatientDOB = "-";
                if (record.PatientDOB != null)
                { 
                    rec.PatientDOB = DateUtilities.ConvertToDateString(record.PatientDOB);
                }
                rec.PatientGender = (string.IsNullOrEmpty(record.PatientGender)) ? "-" : record.PatientGender;
                #region "MRN"
                rec.MRN = "-";
                // The MRN comes from the nested Patient object, so a record without one shows "-".
                if (record.Patient != null)
                {
                    rec.MRN = (string.IsNullOrEmpty(record.Patient.MedicalRecordID)) ? "-" : record.Patient.MedicalRecordID;
                }
                #endregion
                #region "Order"
                rec.OrderNo = "-";
                rec.Physician = "-";
                // The order number is the accession number and the physician is shown by ID. Each
                // stays "-" when Order or OrderPhysician is missing, or when its value is empty.
                if (record.Order != null)
                {
                    rec.OrderNo = (string.IsNullOrEmpty(record.Order.AccessionNum)) ? "-" : record.Order.AccessionNum;

                    if (record.Order.OrderPhysician != null)
                    {
                        rec.Physician =
                          (string.IsNullOrEmpty(record.Order.OrderPhysician.PhysicianID)) ? "-" : record.Order.OrderPhysician.PhysicianID;
                    }
                }
                #endregion
                rec.PanelName = (string.IsNullOrEmpty(record.PanelName)) ? "-" : record.PanelName;
                #region "stat note"

                if (record.TestAnnotations != null && record.TestAnnotations.Count > 0)
                {
                    // Type must equal "STATNote" exactly, because string == is case-sensitive.
                    // Each matching note keeps its name and shows "-" for an empty value.
                    IEnumerable<TestAnnotationDO> statnotes = record.TestAnnotations.Where(c => c.Type == "STATNote");

                    foreach (TestAnnotationDO note in statnotes)
                    {
                        ExtraItemDTO item =
                                  new ExtraItemDTO()
                                  {
                                      Name = note.Name,
                                      Value = (!string.IsNullOrEmpty(note.Value)) ? note.Value : "-"
                                  };
                        rec.StatNotes.Add(item);

                    }
                }
                #endregion
                #region "critical Notification call back"
                

                if (record.CriticalNotifications != null && record.CriticalNotifications.Count > 0)
                {
                    // When several notifications exist, only the first in list order is used.
                    CriticalNotificationDO criticalNote = record.CriticalNotifications.First();
                    rec.CritialNote = new CriticalCallbackNote()
                    {
                        PatientFirstName = criticalNote.PatientFullName,
                        PatientLastName = criticalNote.PatientFullName,
                        CaregiverID = criticalNote.NotifiedCareGiver,
                        ReadBackConfirm = criticalNote.ReadBack,
                        ConfirmDateTime = (criticalNote.NotifiedDTTM.HasValue ? criticalNote.NotifiedDTTM.ToString() : null),
                        Comment = criticalNote.Comment
                    };

                    // DeltaTime defaults to TimeSpan.Zero's text "00:00:00". It becomes the
                    // notification time minus the measurement end when both exist. For example,
                    // notified at 10:30 and measured until 10:05 gives "00:25:00", and a
                    // notification before the measurement end gives a negative value such as
                    // "-00:05:00".
                    rec.CritialNote.DeltaTime = TimeSpan.Zero.ToString();
                    if (criticalNote.NotifiedDTTM != null && record.MeasureEndTime != null)
                    {
                        rec.CritialNote.DeltaTime = (criticalNote.NotifiedDTTM.Value - record.MeasureEndTime.Value).ToString();
                    }
                }
                else     // create MOCK DATA for CR-006 DEMO, when run againist the server without Critical Notification table
                {
                    // With no notifications, a fixed note is filled in instead. Its confirmation
                    // time is the measurement end time, or null if that is missing, and its delta
                    // is zero.
                    rec.CritialNote = new CriticalCallbackNote()
                    {
                        PatientFirstName = "IPT",
                        PatientLastName = "Meeting",
                        CaregiverID = "1234567",
                        ReadBackConfirm = true,
                        ConfirmDateTime = (record.MeasureEndTime != null) ? record.MeasureEndTime.ToString() : null,
                        Comment = "Mockup data for IPT Demo"
                    };

                    rec.CritialNote.DeltaTime = TimeSpan.Zero.ToString();
                }
                #endregion

                // The base converter runs last, after the patient-specific fields have been set.
                base.TestRecordDOtoDTO(rec, record);

            }
            return rec;
        }
    }
}
