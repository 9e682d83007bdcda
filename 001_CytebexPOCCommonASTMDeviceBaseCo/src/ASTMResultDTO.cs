/*
 * Gathers one test report: device identity, patient details, order data, a report-level comment, a
 * list of extra comments and a list of per-analyte result items. The parameterless constructor
 * starts both lists empty so callers can add to them at once. The copy constructor clones a report
 * but gives the clone its own list instances. CopyTestResultDataByType overwrites only the device
 * and patient fields from another report, and only when asked for type "P".
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class ASTMResultDTO
    {
        public string DeviceModelName { get; set; }
        public string SWVersion { get; set; }
        public string DeviceSerialNumber { get; set; }
        public string TestTypeName { get; set; }
        public string SpecVersion { get; set; }
        public string PatientID { get; set; } // assigned patient ID
        public string SpecimenID { get; set; } // in P-record is "Laboratory Assigned Patient ID"
        public string AlternativePID { get; set; } // in P-record is "Patient ID"
        public DateTime DOB { get; set; }
        public string Sex { get; set; }
        public string Race { get; set; }
        public string PatientPhone { get; set; }
        public string RangeLable { get; set; }
        public string TestLocation { get; set; }
        public string PanelName { get; set; }
        public string LotNum { get; set; }
        public DateTime OrderDate { get; set; }
        public string OperatorID { get; set; }
        public string OrderPhysician { get; set; }
        public string ReportType { get; set; }
        public string PatientAge { get; set; }
        public string PatientAgeUnit { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Settable, so a caller can replace it with null; only the constructors guarantee a
        /// non-null list at the start.
        /// </summary>
        public IList<ASTMResultCommentDTO> ExtraComments { get; set; }
        public IList<ASTMResultItemDTO> ResultItems { get; set; }

        public ASTMResultDTO()
        {
            ExtraComments = new List<ASTMResultCommentDTO>();
            ResultItems = new List<ASTMResultItemDTO>();
        }

        /// <summary>
        /// Copies every scalar field except Comment, which stays null on the copy. Throws
        /// NullReferenceException if sourceResult or either of its lists is null.
        /// </summary>
        public ASTMResultDTO(ASTMResultDTO sourceResult)
        {
            DeviceModelName = sourceResult.DeviceModelName;
            SWVersion = sourceResult.SWVersion;
            DeviceSerialNumber = sourceResult.DeviceSerialNumber;
            TestTypeName = sourceResult.TestTypeName;
            SpecVersion = sourceResult.SpecVersion;
            PatientID = sourceResult.PatientID;
            SpecimenID = sourceResult.SpecimenID;
            AlternativePID = sourceResult.AlternativePID;
            DOB = sourceResult.DOB;
            Sex = sourceResult.Sex;
            Race = sourceResult.Race;
            PatientPhone = sourceResult.PatientPhone;
            RangeLable = sourceResult.RangeLable;
            TestLocation = sourceResult.TestLocation;
            PanelName = sourceResult.PanelName;
            LotNum = sourceResult.LotNum;
            OrderDate = sourceResult.OrderDate;
            OperatorID = sourceResult.OperatorID;
            OrderPhysician = sourceResult.OrderPhysician;
            ReportType = sourceResult.ReportType;
            PatientAge = sourceResult.PatientAge;
            PatientAgeUnit = sourceResult.PatientAgeUnit;
            // New lists over the same elements: adding or removing entries on the copy leaves the
            // source's lists alone, but the comment and item objects are shared, so editing one
            // shows in both.
            ExtraComments = new List<ASTMResultCommentDTO>(sourceResult.ExtraComments);
            ResultItems = new List<ASTMResultItemDTO>(sourceResult.ResultItems);
        }

        /// <summary>
        /// Only "P" matches; any other string, including null, falls through and changes nothing.
        /// Unlike the copy constructor, it copies Comment but leaves PanelName, LotNum, OrderDate,
        /// OperatorID, OrderPhysician, ReportType and both lists as they were.
        /// </summary>
        internal void CopyTestResultDataByType(ASTMResultDTO sourceResult, string type)
        {
            switch(type)
            {
                case "P":
                    DeviceModelName = sourceResult.DeviceModelName;
                    SWVersion = sourceResult.SWVersion;
                    DeviceSerialNumber = sourceResult.DeviceSerialNumber;
                    TestTypeName = sourceResult.TestTypeName;
                    SpecVersion = sourceResult.SpecVersion;
                    AlternativePID = sourceResult.AlternativePID;
                    PatientID = sourceResult.PatientID;
                    SpecimenID = sourceResult.SpecimenID;
                    DOB = sourceResult.DOB;
                    Sex = sourceResult.Sex;
                    Race = sourceResult.Race;
                    PatientPhone = sourceResult.PatientPhone;
                    Comment = sourceResult.Comment;
                    PatientAge = sourceResult.PatientAge;
                    PatientAgeUnit = sourceResult.PatientAgeUnit;
                    RangeLable = sourceResult.RangeLable;
                    TestLocation = sourceResult.TestLocation;
                    break;
            }
        }
    }
}
