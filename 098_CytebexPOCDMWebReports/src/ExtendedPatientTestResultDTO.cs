/*
 * Carries one patient test result with the details a detail report shows: patient and operator
 * identity, specimen and device, download, transfer and LIS state, facility and locations,
 * cartridge, and alerts. Nested lists add test items, extra data, stat notes, audit trails,
 * critical notifications, instrument QC, and panel and analyte notes. Compared with
 * PatientTestResultDTO, it adds operator name, certification, device description, LIS message,
 * locations, cartridge and these lists, but has no TestDTT, PanelName or DeviceType.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.WebReports
{
    public class  ExtendedPatientTestResultDTO : BaseReportDTO
    {
        public string PatientFullName { get; set; }
        public string PatientID { get; set; }
        /// <summary>
        /// PatientGender and PatientSex are separate fields, and each is set on its own.
        /// </summary>
        public string PatientGender { get; set; }
        public string PatientSex { get; set; }
        public string PatientDOB { get; set; }
        public string TestTime { get; set; }
        public string OperatorID { get; set; }
        public string OperatorName { get; set; }
        public string Certified { get; set; }
        public string InstrumentComments { get; set; }
        public string SpecimenType { get; set; }
        public string DeviceModelName { get; set; }
        public string DeviceModelDescription { get; set; }
        public string SerialNo { get; set; }
        public string DownloadTime { get; set; }
        public string TransferTime { get; set; }
        public string LISStatus { get; set; }
        public string LISMessage { get; set; }
        public string FacilityName { get; set; }
        public string LocationName { get; set; }
        public string TransmissionLocation { get; set; }
        public string CartridgeType { get; set; }
        public string CrtridgeLot { get; set; }
        public string Alerts { get; set; }
        public List<TestItemDTO> TestItems { get; set; } 
        /// <summary>
        /// ExtraData and StatNotes rows hold two label/value pairs each, while PanelNotes and
        /// AnalyteNotes rows hold one name/value pair each.
        /// </summary>
        public List<NotesDataDTO> ExtraData { get; set; }
        public List<NotesDataDTO> StatNotes { get; set; }
        public List<AuditTrailItemDTO> AuditTrails { get; set; }
        public List<CriticalNotificationDTO> CriticalNotifications { get; set; }
        public List<PiccoloInstrumentQCDTO> PiccoloInstumentQC { get; set; }
        // panel notes and analyte notes
        public List<NotesDTO>PanelNotes { get; set; }
        public List<NotesDTO> AnalyteNotes { get; set; }

    }
}
