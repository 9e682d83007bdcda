/*
 * One patient test result with patient details, test time, panel, operator, specimen, device type
 * and serial, download and transfer times, LIS status and its test items.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.WebReports
{
    public class  PatientTestResultDTO : BaseReportDTO
    {
        public string PatientFullName { get; set; }
        public string PatientID { get; set; }
        public string PatientGender { get; set; }
        public string PatientSex { get; set; }
        public string PatientDOB { get; set; }
        public string TestTime { get; set; }
        /// <summary>
        /// A nullable DateTimeOffset held next to the TestTime string; nothing here keeps the two
        /// in step.
        /// </summary>
        public DateTimeOffset? TestDTT { get; set; }
        public string PanelName { get; set; }
        public string OperatorID { get; set; }
        public string InstrumentComments { get; set; }
        public string SpecimenType { get; set; }
        public string DeviceType { get; set; }
        public string SerialNo { get; set; }
        public string DownloadTime { get; set; }
        public string TransferTime { get; set; }
        public string LISStatus { get; set; }
        public List<TestItemDTO> TestItems { get; set; }
    }
}
