/*
 * One QC test result: device model and serial, cartridge lot and expiry, control lot, level and
 * expiry, cartridge name, QC type, test time, result status, operator, software fields, LIS
 * status, transfer time and its test items.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.WebReports
{
    public class QCTestResultDTO : BaseReportDTO
    {
        public string CurrentDateTime { get; set; }
        public string DeviceModelName { get; set; }
        public string DeviceSerialNo { get; set; }
        public string CartridgeLotNo { get; set; }
        public string CartridgeExpiringDate { get; set; }
        public string ControlLot { get; set; }
        public string ControlLevel { get; set; }
        public string ControlExpirationDate { get; set; }
        public string CartridgeName { get; set; }
        public string QCType { get; set; }
        public string TestTime { get; set; }
        /// <summary>
        /// A nullable DateTimeOffset beside the TestTime string, as in PatientTestResultDTO;
        /// nothing here keeps the two in step.
        /// </summary>
        public DateTimeOffset? TestDTT { get; set; }
        public string ResultStatus { get; set; }
        public string OperatorID { get; set; }
        public string eVASName { get; set; }
        public string CLEWSoftware { get; set; }
        public string LISStatus { get; set; }
        public List<TestItemDTO> TestItems { get; set; }
        public string TransferTime { get; set; }
    }
}
