/*
 * Carries one analyte's result for a test result report. It flattens device, cartridge, timing,
 * test type, operator, patient, control and instrument-reading details into a single row alongside
 * the analyte value, unit, reference range and flag. Every member is a string, so times and
 * readings such as temperature or battery voltage arrive already formatted and nothing here
 * parses, validates or computes them. The class derives from BaseDO and marks each member with
 * DataMember.
 */
using System.Runtime.Serialization;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Used to hold the analyte result data needed for test result reports.
    /// </summary>
    public class AnalyteResultReportDTO : BaseDO
    {

        #region Used for the original Report with the whole test result.
        /// <summary>
        /// Serial ID of the Device.
        /// </summary>
        [DataMember]
        public string SerialID { get; set; }

        [DataMember]
        public string DeviceType { get; set; }

        [DataMember]
        public string CartridgeTypeName { get; set; }

        [DataMember]
        public string CartridgeLotNum { get; set; }

        /// <summary>
        /// TestTime, UploadTime and TransferTime are text, so ordering or comparing them depends on
        /// the format the producer wrote and not on real time values.
        /// </summary>
        [DataMember]
        public string TestTime { get; set; }

        [DataMember]
        public string UploadTime { get; set; }

        [DataMember]
        public string TransferTime { get; set; }

        [DataMember]
        public string TestTypeName { get; set; }

        [DataMember]
        public string TransferStatus { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string AnalyteName { get; set; }

        /// <summary>
        /// The value is a string, so a non-numeric result passes through unchanged. The report
        /// reads it together with UnitLabel, ReferenceRange and FlagAbbr.
        /// </summary>
        [DataMember]
        public string AnalyteValue { get; set; }

        [DataMember]
        public string UnitLabel { get; set; }

        [DataMember]
        public string ReferenceRange { get; set; }

        [DataMember]
        public string FlagAbbr { get; set; }

        /// <summary>
        /// Control and QC level fields sit beside the patient fields in the same row type, and
        /// nothing here requires either group to be filled.
        /// </summary>
        [DataMember]
        public string ControlName { get; set; }

        [DataMember]
        public string QCLevel { get; set; }

        [DataMember]
        public string ControlLotNum { get; set; }

        [DataMember]
        public string Facility { get; set; }

        [DataMember]
        public string Department { get; set; }

        [DataMember]
        public string Area { get; set; }

        [DataMember]
        public string OperatorID { get; set; }

        [DataMember]
        public string OperatorName { get; set; }

        [DataMember]
        public string SampleType { get; set; }

        [DataMember]
        public string PatientID { get; set; }

        [DataMember]
        public string PatientName { get; set; }

        [DataMember]
        public string PatientSex { get; set; }

        [DataMember]
        public string PatientDOB { get; set; }

        [DataMember]
        public string DeviceComments { get; set; }

        [DataMember]
        public string PreferencesName { get; set; }

        [DataMember]
        public string Temperature { get; set; }

        [DataMember]
        public string Pressure { get; set; }

        [DataMember]
        public string Software { get; set; }

        [DataMember]
        public string BatteryVoltage { get; set; }

        [DataMember]
        public string ProbeDelta { get; set; }

        [DataMember]
        public string AllenTest { get; set; }

        [DataMember]
        public string PtTemp { get; set; }

        [DataMember]
        public string DelSys { get; set; }

        [DataMember]
        public string CPB { get; set; }
        
        [DataMember]
        public string Site { get; set; }

        #endregion

    }

   
}
