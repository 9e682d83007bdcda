/*
 * Maps test item domain objects to UI DTOs and back. TestItemDOtoDTO copies the display name, unit
 * and value, and picks where the reference range comes from by test type: patient items use the
 * serialized applied range limits, and all other items use RefLow/RefHigh. It then takes the most
 * severe flag. Both range paths share _GetRangeImageInfo, which turns the value's place in the
 * range into an image path. TestItemDTOtoDO parses a "low - high" range string back into
 * serialized limits with the two _Get*Limit helpers.
 */
using System;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class TestItemDTOConverter
    {
        public TestItemDTO TestItemDOtoDTO(TestItemDO item)
        {
            //1)A test item whose '<ValueString>' field inside '<Result>' field has a value of "NULL" means a test item with no reported value, and if that's 
            //  the case, the test item is by pass.
			TestItemDTO dto = null;
			// Items whose value is the literal "NULL" make this method return null, so callers
			// must skip a null result. A value that is actually null passes this check and gets a
			// DTO with no Value or range.
			if (item.ReportedQualityValue != "NULL")
			{
				dto = new TestItemDTO();

                if (item.Analyte != null)
                {
                    // When Analyte is null, AnalyteName is left unset instead of "-".
                    dto.AnalyteName = String.IsNullOrEmpty(item.Analyte.Name) ? "-" : item.Analyte.Name;
                }
                dto.AnalyteNickName = String.IsNullOrEmpty(item.DisplayName) ? "-" : item.DisplayName;

                //*) used current enable unit as unit
                if (item.UnitLabel != null && !String.IsNullOrEmpty(item.UnitLabel))
                {
                    dto.Unit = item.UnitLabel;
                }

                if (item.ReportedQualityValue != null && !String.IsNullOrEmpty(item.ReportedQualityValue))
                {
                    dto.Value = item.ReportedQualityValue;

                    // Only the "PATIENT" type reads limits from AppliedAnalyteRangeLimit. Every
                    // other type, and an item with no record or type, goes to the QC path.
                    if (item.TestRecord != null && item.TestRecord.TestType != null && item.TestRecord.TestType.Name == "PATIENT")
                    {
                        //deserialize from the applied analyte range limits 
                        dto.ReferenceRange = _AnalyteRangeInfo(item, dto);
                    }
                    else
                    {
                        dto.ReferenceRange = _QCAnalyteRangeInfo(item, dto);
                    }
                }

                if (item.TestItemFlags != null && item.TestItemFlags.Count > 0)
                {
                    //pick up the worst flags
                    var flag = item.TestItemFlags.Select(c => c.Flag).OrderByDescending(c => c.SeverityNumber).FirstOrDefault(); ;
                    if (flag != null){
                        dto.FlagAbbr = flag.DisplayText;
                    }
                }
			}
			return dto;
        }

        /// <summary>
        /// Builds only the analyte name, value, unit and range limits. A null Value becomes an
        /// empty string, and the range string must be in the "low - high" form that the helpers
        /// split.
        /// </summary>
        public TestItemDO TestItemDTOtoDO(TestItemDTO dto)
        {
            TestItemDO item = new TestItemDO
            {
                Analyte = new AnalyteDO
                {
                    Name = dto.AnalyteName
                },
                ReportedQualityValue = dto.Value ?? string.Empty,
                UnitLabel = dto.Unit
            };

            AppliedAnalyteRangeLimit rangeLimit = new AppliedAnalyteRangeLimit
            {
                UnitLabel = item.UnitLabel,
                Low = _GetLowLimit(dto.ReferenceRange),
                High = _GetHighLimit(dto.ReferenceRange)
            };
            item.AppliedAnalyteRangeLimit = CommonXmlSerializer.SerializeToString(rangeLimit);

            return item;
        }

        /// <summary>
        /// Split always returns at least one element, so the first piece is always tried. For "3.5
        /// - 5.1" the piece "3.5 " trims to 3.5. Text that does not parse leaves 0, because
        /// TryParse writes 0 on failure.
        /// </summary>
        private decimal _GetLowLimit(string range)
        {
            decimal lowLimit = new decimal(0);
            string[] values = range.Split('-');
            if (values.Count() > 0)
            {
                decimal.TryParse(values[0].Trim(), out lowLimit);
            }
            return lowLimit;
        }

        /// <summary>
        /// Uses the second piece, so "3.5 - 5.1" gives 5.1. A string with no '-' gives 0.
        /// </summary>
        private decimal _GetHighLimit(string range)
        {
            decimal highLimit = new decimal(0);
            string[] values = range.Split('-');
            if (values.Count() > 1)
            {
                decimal.TryParse(values[1].Trim(), out highLimit);
            }

            return highLimit;
        }

        /// <summary>
        /// A range and an image are made only when the reported value parses as a number and both
        /// LowString and HighString are present. Otherwise the result is an empty string, and
        /// RangeImage and the limits stay unset.
        /// </summary>
        private string _AnalyteRangeInfo(TestItemDO item, TestItemDTO dto)
        {
            string range = string.Empty;

            bool bValueParse = false;
            double dValue = 0;
            if ((item != null) && (!string.IsNullOrEmpty(item.ReportedQualityValue)))
            {
                bValueParse = double.TryParse(item.ReportedQualityValue, out dValue);
            }

            if (bValueParse)
            {
                AppliedAnalyteRangeLimit analyteRange = TestRecordUtil.Deserialize<AppliedAnalyteRangeLimit>(item.AppliedAnalyteRangeLimit);
                if (analyteRange != null)
                {
                    if (!string.IsNullOrEmpty(analyteRange.LowString) && !string.IsNullOrEmpty(analyteRange.HighString))
                    {
                        // Uses the same "low - high" layout that TestItemDTOtoDO parses back.
                        range = analyteRange.LowString + " - " + analyteRange.HighString;
                        dto.RangeLowLimit = analyteRange.LowString;  
                        dto.RangeHighLimit = analyteRange.HighString;  
                    }

                    if (!string.IsNullOrEmpty(analyteRange.LowString) && !string.IsNullOrEmpty(analyteRange.HighString))
                    {
                        double minValue = 0;
                        // A bound that does not parse counts as 0 when the image is chosen, while
                        // the text range still shows the original string.
                        double.TryParse(analyteRange.LowString, out minValue);
                        double maxValue = 0;
                        double.TryParse(analyteRange.HighString, out maxValue);

                        dto.RangeImage = _GetRangeImageInfo(dValue, minValue, maxValue);
                    }

                }
            }

            return range;
        }

        /// <summary>
        /// Works like _AnalyteRangeInfo, but reads the limits straight from RefLow/RefHigh instead
        /// of deserializing them. Both must be non-empty.
        /// </summary>
        private string _QCAnalyteRangeInfo(TestItemDO item, TestItemDTO dto)
        {
            string range = string.Empty;

            bool bValueParse = false;
            double dValue = 0;
            if ((item != null) && (!string.IsNullOrEmpty(item.ReportedQualityValue)))
            {
                bValueParse = double.TryParse(item.ReportedQualityValue, out dValue);
            }

            if (bValueParse)             
            {
                if (!string.IsNullOrEmpty(item.RefLow) && !string.IsNullOrEmpty(item.RefHigh))
                {
                    dto.RangeLowLimit = item.RefLow;
                    dto.RangeHighLimit = item.RefHigh;
                    
                    double minValue = 0;
                    double.TryParse(item.RefLow, out minValue);
                    double maxValue = 0;
                    double.TryParse(item.RefHigh, out maxValue);
                    
                    range = item.RefLow + " - " + item.RefHigh;
                    dto.RangeImage = _GetRangeImageInfo(dValue, minValue, maxValue);
                }
            }

            return range;
        }

        /// <summary>
        /// Both bounds are inclusive. Inside the range the position is split into five bands; for
        /// example, value 4.2 with range 3.5 to 5.1 gives step 0.7/1.6 = 0.4375, which is green3.
        /// Outside the range gives red. When low equals high and the value equals them, step is 0/0
        /// = NaN, every comparison fails and green5 is picked.
        /// </summary>
        private string _GetRangeImageInfo(double value, double lowLimit, double highLimit)
        {
            string image = "";

            if ((value >= lowLimit) && (value <= highLimit))
            {
                double step = (value - lowLimit) / (highLimit - lowLimit);
                if (step < 0.2)
                {
                    image = "images/alertImages/green1.png";
                }
                else if (step < 0.4)
                {
                    image = "images/alertImages/green2.png";

                }
                else if (step < 0.6)
                {
                    image = "images/alertImages/green3.png";

                }
                else if (step < 0.8)
                {
                    image = "images/alertImages/green4.png";

                }else{
                    image = "images/alertImages/green5.png";
                }
            }
            else
            {
                image = "images/alertImages/red.png";
            }

            return image;
        }
    }
}
