using System;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Marked serializable, so changes to its fields affect stored or transmitted serialized
    /// copies.
    /// </summary>
    [Serializable()]
    public class TestItemDTO
    {
        /// <summary>
        /// Every string starts empty, not null, so display code can use it without a null check.
        /// </summary>
        public TestItemDTO()
        {
            AnalyteName = string.Empty;
            AnalyteNickName = string.Empty;
            Value = string.Empty;
            Unit = string.Empty;
            ReferenceRange = string.Empty;
            RangeImage = string.Empty;
            RangeLowLimit = string.Empty;
            RangeHighLimit = string.Empty;
            FlagAbbr = string.Empty;
            FlagHtml = string.Empty;
            ShowRedline = false;
        }

        /// <summary>
        /// Copy constructor. It copies every field.
        /// Every new field needs a line here.
        /// </summary>
        public TestItemDTO(TestItemDTO item)
        {
            AnalyteName = item.AnalyteName;
            AnalyteNickName = item.AnalyteNickName;
            Value = item.Value;
            Unit = item.Unit;
            ReferenceRange = item.ReferenceRange;
            RangeImage = item.RangeImage;
            RangeLowLimit = item.RangeLowLimit;
            RangeHighLimit = item.RangeHighLimit;
            FlagAbbr = item.FlagAbbr;
            FlagHtml = item.FlagHtml;
            ShowRedline = item.ShowRedline;
            IntQCL1Status = item.IntQCL1Status;
            IntQCL2Status = item.IntQCL2Status;
            IntQCL3Status = item.IntQCL3Status;
            CriticalTest = item.CriticalTest;
            OrderNumber = item.OrderNumber;

        }
        /// <summary>
        /// Analyte name
        /// </summary>
        public string AnalyteName { get; set; }
        /// <summary>
        /// Analyte nickname
        /// </summary>
        public string AnalyteNickName { get; set; }
        /// <summary>
        /// Analyte value
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// Analyte result unit
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// Analyte reference range text
        /// </summary>
        public string ReferenceRange { get; set; }
        /// <summary>
        /// Analyte reference range info, in the format, 
        /// lowAlertImageStyle||lowAlertFlagAbbr||lowAlertFlagHtml||
        /// lowAlertLowerLimit||lowAlertUpperLimit||
        /// lowAlertCriticalFlag||highAlertImage||highAlertFlagAbbr||highAlertFlagHtml||lowAlertLowerLimit ||highAlertUpperLimit||
        /// highAlertCriticalFlag|| lowsToPanicUpperLimit||panicToHighLowerLimit|| non-linear graph/linear graph
        /// non liner graph is separated by ";"
        /// </summary>
        public string RangeImage { get; set; }

        /// <summary>
        /// range low limit
        /// </summary>
        public string RangeLowLimit { get; set; }
        
        

        /// <summary>
        /// Range high limit
        /// </summary>
        public string RangeHighLimit { get; set; }

        /// <summary>
        /// Indicate the current range is a critical range or not
        /// </summary>
        public bool CriticalTest { get; set; }

        /// <summary>
        /// Internal QC status for levels 1 to 3. These stay null in a new item, since the default
        /// constructor does not set them.
        /// </summary>
        public string IntQCL1Status { get; set; }
        public string IntQCL2Status { get; set; }
        public string IntQCL3Status { get; set; }

        private int _OrderNumber;
        /// <summary>
        /// Display order of the item.
        /// </summary>
        public int OrderNumber 
        {
            get 
            {
                return _OrderNumber;
            }
            set
            {
                _OrderNumber = value;
            }
        }
        /// <summary>
        /// Flag abbr
        /// </summary>
        public string FlagAbbr { get; set; }
        /// <summary>
        /// Flag abbr html
        /// </summary>
        public string FlagHtml { get; set; }
        /// <summary>
        /// show a red line above the text or not
        /// </summary>
        public bool ShowRedline { get; set; }
    }
}
