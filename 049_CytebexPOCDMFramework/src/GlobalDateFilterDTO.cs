/*
 * Groups the global filter settings: a date filter with a Relative flag, start and end dates and
 * selectable period options, plus a location given by ID and sequence number.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public class GlobalDateFilterDTO
    {
        public bool Relative { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// No constructor creates this list, so it may be null.
        /// </summary>
        public List<PeriodValueDTO> PeriodValueOptions { get; set;}
    }
    public class GlobalFilterDTO
    {
        public GlobalDateFilterDTO DateFilter { get; set; }
        public long LocationID { get; set; }
        public string LocationSeqNumber { get; set; }
    }
    public class PeriodValueDTO
    {
        public string Name { get; set; }
        public bool Selected { get; set; }
        /// <summary>
        /// IsFuture starts false unless it is set.
        /// </summary>
        bool _IsFuture = false;
        public bool IsFuture
        {
            get { return _IsFuture; }
            set { _IsFuture = value; }
        }
        public int RelativeDays { get; set; }
    }
}
