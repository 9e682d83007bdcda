/*
 * Carries one cached set of date and time patterns: each is held as a C# format string and a UI
 * format string, with an extra hour variant for time. It also records how the UI date is laid out,
 * through the delimiter and the positions of year, month and day. Every value comes in through the
 * single constructor. Afterwards the layout properties are read-only, while the format strings
 * keep public setters and can be replaced later.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class CachedDateTimePatternDTO : CachedItemDTO
    {
        /// <summary>
        /// Store the cs date format and UI date format
        /// </summary>
        /// <param name="csDateFmt"></param>
        /// <param name="uiDateFmt"></param>
        public CachedDateTimePatternDTO(String csDateFmt, String uiDateFmt, String csTimeFmt, String uiTimeFmt, String timeFmtHr, String dateDelim,int yearPos, int monPos, int dayPos)
        {
            this.CSDateFormat = csDateFmt;
            this.UIDateFormat = uiDateFmt;
            this.CSTimeFormat = csTimeFmt;
            this.UITimeFormat = uiTimeFmt;
            this.UITimeFormatHour = timeFmtHr;
            this._DateDelimiter = dateDelim;
            // Parameters arrive in the order year, month, day, which is not the order of the
            // properties below, so positional callers must follow it.
            this._Yposition = yearPos;
            this._Mposition = monPos;
            this._Dposition = dayPos;
        }
        /// <summary>
        /// These initializers run before the constructor body, and that body always assigns all
        /// four fields, so the "/" and zero defaults never survive. A null dateDelim leaves
        /// DateDelimiter null.
        /// </summary>
        private int _Mposition = 0;
        private int _Dposition = 0;
        private int _Yposition = 0;
        private String _DateDelimiter = "/";
        /// <summary>
        /// The position of month in UI date pattern
        /// </summary>
        public int MonthPosition { get { return _Mposition; } }

        /// <summary>
        /// The position of day in UI date pattern
        /// </summary>
        public int DayPosition { get { return _Dposition; } }

        /// <summary>
        /// The position of year in UI date pattern
        /// </summary>
        public int YearPosition { get { return _Yposition; } }

        /// <summary>
        /// The specific date delimiter in UI date pattern.
        /// </summary>
        public String DateDelimiter { get { return _DateDelimiter; } }
        /// <summary>
        /// Cs date format
        /// </summary>
        public String CSDateFormat { get; set; }
        /// <summary>
        /// UIDateFormat 
        /// </summary>
        public String UIDateFormat { get; set; }

        /// <summary>
        ///  Cs time format
        /// </summary>
        public String CSTimeFormat { get; set; }

        /// <summary>
        /// UITimeFormat
        /// </summary>
        public String UITimeFormat { get; set; }

        /// <summary>
        /// UITimeFormat with hour format.
        /// </summary>
        public String UITimeFormatHour { get; set; }

    }

}
