/*
 * Builds the label/value rows for the patient section of a detail view for one test record. The
 * constructor asks the result data set whether ADT is supported and whether the record is flagged
 * for an invalid patient ID, a repeat or an out-of-range result. GetDetailInfo then takes one of
 * two paths. If a detail view with elements is supplied, it maps those elements to rows and
 * returns early, so the flags play no part. Otherwise it builds a fixed list of rows from the
 * record's fields, and the flags decide which rows get alert styling.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

namespace Cytebex.POC.DM.UserControlService
{
    public class PatientDetailPanel : BaseDetailPanel
    {
        private string _AlertType;
        private bool _isFlaggedInvalidPID = false;
        private bool _isFlaggedRepeat = false;
        private bool _isFlaggedOFR = false;
        /// <summary>
        /// Static, so all instances share it; it stays null until a panel is built with a non-null
        /// result set, and every such construction overwrites it.
        /// </summary>
        private static bool? _isADTSupported = null;

        public PatientDetailPanel(string alertType, ResultBaseDS resultDS, TestRecordDO record, DetailViewDTO detailViewDTO)
            : base(record, detailViewDTO)
        {
            _AlertType = alertType;

            // With a null result set all three per-record flags stay false, so the fallback rows
            // show no patient ID input, no repeat icon and no status row.
            if (resultDS != null)
            {
                _isADTSupported = resultDS.IsADTSupported();
                _isFlaggedInvalidPID = resultDS.IsFlaggedInvalidPID(record);
                _isFlaggedRepeat = resultDS.IsFlaggedRepeat(record);
                _isFlaggedOFR = resultDS.IsFlaggedOutOfRange(record);
            }
        }

        /// <summary>
        /// These overrides give the panel its fixed title, icon path and CSS class names.
        /// </summary>
        protected override string GetTitle()
        {
            return UserControlLabelConstants.Patient;
        }
        protected override string GetImagePath()
        {
            return "images/dmicons/patient.png";
        }
        protected override string GetCurrentPanelCss()
        {
            return "detailPatientPos";
        }
        protected override string GetCurrentPanelLogoCss()
        {
            return "detailPatientImgPos";
        }

        /// <summary>
        /// Returns the rows in display order; the element-driven branch returns before any flag is
        /// read.
        /// </summary>
        protected override List<KeyValueInfoDTO> GetDetailInfo(TestRecordDO record, DetailViewDTO detailViewDTO = null)
        {
            List<KeyValueInfoDTO> langkeyValueInfoDTOs = new List<KeyValueInfoDTO>();
            // Any non-empty element collection takes this branch, even when filtering leaves
            // nothing visible; in that case the result is an empty list, not the fallback rows.
            if (detailViewDTO != null && detailViewDTO.Elements != null && detailViewDTO.Elements.Count() > 0)
            {
               
                IEnumerable<DataElement> dataList = null;
                // For i-STAT500 devices, elements are picked by category "Patient" or "Alert" and
                // sorted by category order, then by display order. Other devices use only group 1
                // elements, sorted by display order alone. Elements whose Visible is false are
                // dropped in both cases.
                if (record.Device != null && record.Device.DeviceModel != null && record.Device.DeviceModel.Name == "i-STAT500")
                {
                    dataList = detailViewDTO.Elements.Where(c => (c.Category == "Patient" || c.Category == "Alert") && c.Visible == true).OrderBy(c => c.CategoryDisplayOrder).ThenBy(c =>c.DisplayOrder).ToList();
                }
                else
                {
                    dataList = detailViewDTO.Elements.Where(c => (c.GroupNum == 1) && c.Visible == true).OrderBy(c => c.DisplayOrder).ToList();
                }
                
                foreach (DataElement pair in dataList)
                {
                    KeyValueInfoDTO langkeyValueInfoDTO = new KeyValueInfoDTO()
                    {
                        Key = pair.Label,
                    };
                    // Value precedence: Markup is used as is; otherwise a non-empty Key wraps the
                    // dashed value in a div with that id; otherwise the dashed value is used bare.
                    if (!string.IsNullOrWhiteSpace(pair.Markup))
                    {
                        langkeyValueInfoDTO.Value = pair.Markup;
                    }
                    else if (!string.IsNullOrWhiteSpace(pair.Key))
                    {
                        langkeyValueInfoDTO.Value = string.Format("<div id='{0}'>{1}</div>", pair.Key, TestCommonUtils.DashNullOrEmpty(pair.Value));
                    }
                    else
                    {
                        langkeyValueInfoDTO.Value = TestCommonUtils.DashNullOrEmpty(pair.Value);
                    }
                    // Red styling applies only to rows without Markup; for example, Style
                    // "color:red" with empty Markup gives ControlType_redStr.
                    if (string.IsNullOrWhiteSpace(pair.Markup) && pair.Style != null && pair.Style.Contains("red"))
                    {
                        langkeyValueInfoDTO.ControlType = KeyValueInfoDTO.ControlType_redStr;
                    }
                    // A row is added only if its value is non-null.
                    if (langkeyValueInfoDTO.Value != null)
                    {
                        langkeyValueInfoDTOs.Add(langkeyValueInfoDTO);
                    }
                }
                return langkeyValueInfoDTOs;
            }


            //Patient ID
            string patientID = String.IsNullOrEmpty(record.PatientID) ? UserControlConstants.EmptySeparator : HttpUtility.HtmlEncode(record.PatientID);
            // The patient ID was HTML-encoded above, or replaced by EmptySeparator when empty.
            // When the record is flagged as having an invalid ID, the row becomes a text input
            // with the ipidMulti alert class.
            if (_isFlaggedInvalidPID)
            {
                langkeyValueInfoDTOs.Add(new KeyValueInfoDTO()
                {
                    Key = UserControlLabelConstants.PatientID + UserControlLabelConstants.UIColumnSeparator,
                    Value = patientID,
                    ControlType = KeyValueInfoDTO.ControlType_textInput,
                    AlertCss="ipidMulti"
                });
            }
            else
            {
                langkeyValueInfoDTOs.Add(new KeyValueInfoDTO()
                {
                    Key = UserControlLabelConstants.PatientID + UserControlLabelConstants.UIColumnSeparator,
                    Value = patientID
                });
            }
            


            //name
            string name = String.IsNullOrEmpty(record.PatientFullName) ? UserControlConstants.EmptySeparator : record.PatientFullName;
            // The name is HTML-encoded after the empty check, so EmptySeparator is encoded too,
            // and is wrapped in a div with the fixed id patientFullName.
            langkeyValueInfoDTOs.Add(new KeyValueInfoDTO()
            {
                Key = UserControlLabelConstants.Name + UserControlLabelConstants.UIColumnSeparator,
                Value = "<div id=\"patientFullName\">" + HttpUtility.HtmlEncode(name) + "</div>"
            });

            //dob
            langkeyValueInfoDTOs.Add(new KeyValueInfoDTO()
            {
                Key = UserControlLabelConstants.DOB + UserControlLabelConstants.UIColumnSeparator,
                Value = !record.PatientDOB.HasValue ? UserControlConstants.EmptySeparator : DM.Utilities.DateUtilities.ConvertToDateString(DateTimeOffset.Parse(record.PatientDOB.ToString()).DateTime)
            });

            //Gender
            langkeyValueInfoDTOs.Add(new KeyValueInfoDTO()
            {
                Key = UserControlLabelConstants.Gender + UserControlLabelConstants.UIColumnSeparator,
                Value = CommonLabelConstants.OutputGenderDisplay(record.PatientGender)
            });

            //OrderNumber
            langkeyValueInfoDTOs.Add(new KeyValueInfoDTO()
            {
                Key = UserControlLabelConstants.OrderNumber + UserControlLabelConstants.UIColumnSeparator,
                Value = String.IsNullOrEmpty(record.OrderNumber) ? UserControlConstants.EmptySeparator : HttpUtility.HtmlEncode(record.OrderNumber)
            });

            //SpecimenType
            langkeyValueInfoDTOs.Add(new KeyValueInfoDTO()
            {
                Key = UserControlLabelConstants.SpecimenType + UserControlLabelConstants.UIColumnSeparator,
                Value = String.IsNullOrEmpty(record.SpecimenType) ? UserControlConstants.EmptySeparator : HttpUtility.HtmlEncode(record.SpecimenType)
            });

            //location
            langkeyValueInfoDTOs.Add(new KeyValueInfoDTO()
            {
                Key = UserControlLabelConstants.Location + UserControlLabelConstants.UIColumnSeparator,
                Value = (record.Location == null || String.IsNullOrEmpty(record.Location.Name)) ? UserControlConstants.EmptySeparator : HttpUtility.HtmlEncode(record.Location.Name)
            });

            //Testtime
            string testTime = "-";
            // The end time, like the date of birth above, is converted to text and parsed back
            // with DateTimeOffset.Parse before formatting; when it is null the row shows "-".
            if (record.MeasureEndTime != null)
            {
                testTime = DM.Utilities.DateUtilities.ConvertToDateTimeString(DateTimeOffset.Parse(record.MeasureEndTime.ToString()).DateTime);
            }

            // A repeat-flagged record gets the repeat alert image and the rpMulti class on its
            // test time row, with the same time text.
            if (_isFlaggedRepeat)
            {
                langkeyValueInfoDTOs.Add(new KeyValueInfoDTO()
                {
                    Key = UserControlLabelConstants.TestTime + UserControlLabelConstants.UIColumnSeparator,
                    Value = testTime,
                    AlertImage = SharedImages.GetImageSrc(SharedImages.rpAlert),
                    AlertCss="rpMulti"
                });
            }
            else
            {
                langkeyValueInfoDTOs.Add(new KeyValueInfoDTO()
                {
                    Key = UserControlLabelConstants.TestTime + UserControlLabelConstants.UIColumnSeparator,
                    Value = testTime
                });
            }

            // For an out-of-range record, the status text comes from item flags whose display text
            // is "CL" or "CH".
            if (_isFlaggedOFR)
            {
                var lowItems = record.TestItems.Where(c => c.TestItemFlags.Any(d => d.Flag.DisplayText == "CL"));
                var highItems = record.TestItems.Where(c => c.TestItemFlags.Any(d => d.Flag.DisplayText == "CH"));
                string resultFlag = "";

                if (lowItems != null && lowItems.Count() > 0)
                {
                    resultFlag = "CL";
                }

                if (highItems != null && highItems.Count() > 0)
                {
                    // Examples: an item flagged CL and another flagged CH give "CL, CH"; CH alone
                    // gives "CH"; CL alone gives "CL".
                    resultFlag += string.IsNullOrEmpty(resultFlag) ? "CH" : ", CH";
                }

                // If no item carries either flag, no status row is added even though the record is
                // flagged.
                if (!string.IsNullOrEmpty(resultFlag))
                {
                    langkeyValueInfoDTOs.Add(new KeyValueInfoDTO()
                    {
                        Key = UserControlLabelConstants.Status + UserControlLabelConstants.UIColumnSeparator,
                        Value = resultFlag,
                        ControlType = KeyValueInfoDTO.ControlType_redStr,
                        AlertImage = SharedImages.GetImageSrc(SharedImages.ofrAlert),
                        AlertCss="ofrMulti"
                    });
                }
            }

            //LIS Status
            string transferStatus = record.TransferStatus;
            // The status label is looked up through LabelMgr.GetRuntimeLabel. The inline color is
            // black only when the status equals LISSent and red for any other value, null
            // included.
            var lissKv =new KeyValueInfoDTO()
            {
                Key = UserControlLabelConstants.LISStatus + UserControlLabelConstants.UIColumnSeparator,
                Value = transferStatus != TestRecordConstants.TestTransferStatus_LISSent ?
                        "<div style=\"color:red\" id=\"sendtolistatus\">" + LabelMgr.GetRuntimeLabel(transferStatus) + "</div>"
                        : "<div style=\"color:black\" id=\"sendtolistatus\">" + LabelMgr.GetRuntimeLabel(transferStatus) + "</div>"

            };
            // The red control type is set in both cases; the visible color comes from the inline
            // style in the markup.
            lissKv.ControlType = KeyValueInfoDTO.ControlType_redStr;
            langkeyValueInfoDTOs.Add(lissKv);
            // The fallback order is patient ID, name, DOB, gender, order number, specimen type,
            // location, test time, an optional status row, then LIS status.
            return langkeyValueInfoDTOs;
        }
    }
}
