/*
 * Fills a TestRecordDTO that the caller supplies from a TestRecordDO for display. Missing text
 * becomes "-", nullable booleans become "Yes"/"No" or false, and flags such as training mode,
 * control test and Hem device come from name strings. Alert lists are built from the record flags.
 * When ConvertDetails is set, it also builds test items through TestRecordProcessor, extra items,
 * operator and review comments, and the first device comment. The caller creates the DTO, which
 * can be a subclass such as QCRecordDTO, and sets ConvertDetails before calling.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.AppCacheMgmt;
using System.ComponentModel;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class TestRecordDTOConverter
    {
        //*) we may not always need the complete conversion 
        public bool ConvertDetails { get; set; }

		/// <summary>
		/// The DTO is changed in place, and record must be non-null. The record ID is cast to int.
		/// </summary>
		public void TestRecordDOtoDTO(TestRecordDTO dto, TestRecordDO record)
		{
			dto.TestRecordID = (int)record.ID;

			// A null Reviewed or Excluded counts as "No".
			dto.Reviewed = record.Reviewed.GetValueOrDefault() ? "Yes" : "No";

            dto.Excluded = record.Excluded.GetValueOrDefault() ? "Yes" : "No";
            
            //*) test type information      
            dto.TestType = "-"; 
			if (record.TestType != null)
			{
				dto.TestType = String.IsNullOrEmpty(record.TestType.Name) ? "-" : record.TestType.Name;
			}
            // Runs after the placeholder is set, so a record with no test type gives "-" and
            // TrainingMode false.
            dto.TrainingMode = dto.TestType == "TRAINING";
			//*) test location information
			dto.TestLocation = "-";
            dto.TestLocationID = 0;
			if (record.Location != null)
			{
                dto.TestLocationID = (int)record.Location.ID;
				dto.TestLocation = String.IsNullOrEmpty(record.Location.Name) ? "-" : record.Location.Name;
			}
			//*) test date and time
			dto.FormattedTestDateTime = "-";
			if (record.MeasureEndTime != null)
			{
                // TestDateTime is set only here, so without an end time it keeps whatever value
                // the DTO already had. The formatted text uses the current culture.
                dto.TestDateTime = record.MeasureEndTime.Value.DateTime;
                dto.FormattedTestDateTime = dto.TestDateTime.ToString();
			}

			//*)  send to lis status    
			if (!String.IsNullOrEmpty(record.TransferStatus))
			{
                //*)  have duplicated mapping in UI PersonLISStatusConverter
				dto.SentToLIS = record.TransferStatus;
			}
			dto.SentToLISDateTime = "-";
			if (record.TransferTime != null)
			{
                // The transfer time is converted through its string form. The offset is then
                // dropped by taking DateTime.
                dto.SentToLISDateTime = DateTimeOffset.Parse(record.TransferTime.ToString()).DateTime.ToString();
			}
            
            //*) lis message
			dto.LISMessage = String.IsNullOrEmpty(record.TransferMsg) ? "-" : record.TransferMsg;
			
            //*) test operator id 
			dto.OrigianlOperatorID = String.IsNullOrEmpty(record.OriginalOperatorID) ? "-" : record.OriginalOperatorID;
            
            //*) operator id and name
			dto.OperatorID = "-";
			dto.OperatorName = "-";
			// A null OperatorCertified becomes false.
			dto.OperatorCertified = record.OperatorCertified.GetValueOrDefault() ? true : false;
			if (record.Operator != null)
			{
				dto.OperatorLastName = String.IsNullOrEmpty(record.Operator.LastName) ? "-" : record.Operator.LastName;
				dto.OperatorFirstName = String.IsNullOrEmpty(record.Operator.FirstName) ? "-" : record.Operator.FirstName;
				// Uses the already substituted parts, so an operator with no names shows "- -".
				dto.OperatorName = dto.OperatorFirstName + " " + dto.OperatorLastName;
				dto.OperatorID = String.IsNullOrEmpty(record.Operator.Code) ? "-" : record.Operator.Code;
			}

            //*) cartridge info
			dto.CartridgeName = "-";
			if (record.CartridgeType != null)
			{
				dto.CartridgeName = String.IsNullOrEmpty(record.CartridgeType.Name) ? "-" : record.CartridgeType.Name;
			}
			//*) cartridge lot
			dto.CartridgeLotNo = "-";
			dto.CartridgeExpiringDate = "-";
			if (record.CartridgeLot != null)
			{
				dto.CartridgeLotNo = String.IsNullOrEmpty(record.CartridgeLot.LotNum) ? "-" : record.CartridgeLot.LotNum;

                if (record.CartridgeLot.ExpirationDate != null)
                {
                    // In a custom format the '/' is the culture's date separator, so the result is
                    // not always slash-separated.
                    dto.CartridgeExpiringDate = record.CartridgeLot.ExpirationDate.Value.ToString("MM/dd/yyyy");
                }
			}

            //*) device model and serial number
            dto.DeviceModelName = "-";
			dto.DeviceSerialNo = "-";

            string deviceType = "";
			if (record.Device != null)
			{
                if (record.Device.DeviceModel != null)
				{
					dto.DeviceModelName = String.IsNullOrEmpty(record.Device.DeviceModel.Description) ? "-" : record.Device.DeviceModel.Description;
                    deviceType = String.IsNullOrEmpty(record.Device.DeviceModel.Name) ? "-" : record.Device.DeviceModel.Name;
				}
				dto.DeviceSerialNo = String.IsNullOrEmpty(record.Device.SerialID) ? "-" : record.Device.SerialID;

            }
            // deviceType stays empty when there is no device or model, so IsHemDevice is then
            // false.
            dto.IsHemDevice = deviceType == "IVIS-Hem";
            dto.IsControlTest = dto.TestType == "CONTROL";

            //*) has non-acknowledged alert or not 
            dto.AlertStatus = "-";
            // AlertStatus becomes "New" when any flag has Acknowledged false or unset. When every
            // flag is acknowledged, or there are no flags, it stays "-".
            if (record.TestRecordFlags != null && record.TestRecordFlags.Count > 0)
            {
                bool bFound = record.TestRecordFlags.Any(c => {
                    if (c.Acknowledged.HasValue){
                        return (c.Acknowledged == false); 
                    }else{
                        return true;            //Acknowledged has no value 
                    }
                });

                if (bFound)
                {
                    dto.AlertStatus = "New";
                }
            }

            // Both lists are replaced on each call. VerificationAlerts is left empty here.
            dto.Alerts = new List<AlertDTO>();
            dto.VerificationAlerts = new List<AlertDTO>();

            if (record.TestRecordFlags != null && record.TestRecordFlags.Count > 0)
			{
                foreach (var flag in record.TestRecordFlags)
                {
                    AlertDTO alert = new AlertDTO();
                    alert.Description = flag.Flag.Name;
                    // A null Acknowledged or Corrected leaves the AlertDTO default in place.
                    if (flag.Acknowledged != null)
                    {
                        alert.Acknowledged = (bool)flag.Acknowledged;
                    }

                    if (flag.Corrected != null)
                    {
                        alert.Cleared = (bool)flag.Corrected;
                    }

                    dto.Alerts.Add(alert);
                }
			}

			dto.OperatorComments = new List<DMCommentDTO>();
            dto.ReviewComments = new List<string>();

			if (ConvertDetails)
			{
				TestRecordProcessor processor = new TestRecordProcessor();
                if (record.CartridgeType != null && record.CartridgeType.Method != null)
                {
                    dto.TestMethod = record.CartridgeType.Method.Name;
                }

                // TestMethod stays unset when the cartridge has no method, so that record uses
                // ProcessTestRecord. Only one of GroupedTestItems and TestItems is filled.
                if (dto.TestMethod == "i-STAT")
                {
                    dto.GroupedTestItems = processor.GetGroupedTestItems(record);
                }
                else
                {
                    dto.TestItems = processor.ProcessTestRecord(record);
                }

				//*) comments and alerts
				if (record.ExtraItems != null && record.ExtraItems.Count > 0)
				{
					IEnumerable<TestAnnotationDO> reviewCommentItems = record.TestAnnotations.Where(c => c.Type != "STATNote");
					foreach (ExtraItemDO extraItem in record.ExtraItems)
					{
						ExtraItemDTO ei = new ExtraItemDTO
						{
							Name = extraItem.DisplayName,
							Value = extraItem.Value
						};
                        // dto.ExtraItems is added to, not created, so the DTO must already hold a
                        // list.
                        dto.ExtraItems.Add(ei);
					}
				}

				// The record's own comment is added first, so it becomes FirstDeviceComment when
				// present.
				if (!String.IsNullOrEmpty(record.Comment))
				{
					dto.OperatorComments.Add(new DMCommentDTO
					{
						Comment = record.Comment
					});
				}

                if (record.TestAnnotations != null && record.TestAnnotations.Count() > 0)
                {
                    var timeAnnotation = record.TestAnnotations.Where(c => (
                        c.Type == "TIMESTAMP" &&
                        (c.FromDevice.HasValue ? ( c.FromDevice.GetValueOrDefault() == true ) : true)
                        )).FirstOrDefault();

                    // Operator comments are annotations that are neither TIMESTAMP nor STATNote
                    // and whose FromDevice is true or unset.
                    var commentAnnotations = record.TestAnnotations.Where(c => (
                        (c.Type != "TIMESTAMP") && ((c.FromDevice.HasValue) ? (c.FromDevice.GetValueOrDefault() == true) : true) && (c.Type != "STATNote")
                        ));

                    if (commentAnnotations != null && commentAnnotations.Count() > 0)
                    {
                        foreach (var comment in commentAnnotations)
                        {
                            dto.OperatorComments.Add(new DMCommentDTO
                                {
                                    CommentCode = comment.Code,
                                    Comment = comment.Description,
                                    FlagForReview = (comment.FlagForReview.GetValueOrDefault() == true) ? true : false
                                });
                        }
                    }

                    // Review comments are only annotations with FromDevice explicitly false and a
                    // non-empty description. When both the name and the time exist, they are
                    // appended as "(name, MM/dd/yy H:mm:ss)".
                    foreach (var comment in record.TestAnnotations)
                    {
                        //*) not from device and a non-empty comment 
                        if ((comment.FromDevice.HasValue && comment.FromDevice.GetValueOrDefault()==false) && (!String.IsNullOrEmpty(comment.Description)))
                        {
                            string commentInfo = comment.Description;
                            if (comment.CommentatorName != null && comment.CreateTime != null)
                            {
                                commentInfo = commentInfo + " (" + comment.CommentatorName + ", " + comment.CreateTime.Value.DateTime.ToString("MM/dd/yy H:mm:ss") + ")";
                            }
                            dto.ReviewComments.Add(commentInfo);                    
                        }
                    }
                }

                //*) getting the first device comment 
                if (dto.OperatorComments.Count > 0)
                {
                    // "..." is appended when more than one operator comment exists, to show that
                    // more follow.
                    dto.FirstDeviceComment = dto.OperatorComments[0].Comment;
                    if (dto.OperatorComments.Count > 1)
                    { 
                        string ending = "...";
                        dto.FirstDeviceComment = dto.OperatorComments[0].Comment + ending;
                    }
                }
			}

            // A quality code is set only for failed records. It comes from the first flag in list
            // order, not the most severe one.
            if (record.Failed.GetValueOrDefault() && record.TestRecordFlags != null && record.TestRecordFlags.Count>0)
            {
                var alert = record.TestRecordFlags.FirstOrDefault();
                if ( alert != null && alert.Flag != null )
                {
                    dto.QualityCode = alert.Flag.Name;
                    dto.QualityCodeDescription = alert.Flag.Description;
                }
            }

            //*) get overall result status information 
            dto.ResultStatus = record.HasAlert.GetValueOrDefault() ? "Yes" : "No";
            dto.HasAlert = record.HasAlert;
		}

    }
}
