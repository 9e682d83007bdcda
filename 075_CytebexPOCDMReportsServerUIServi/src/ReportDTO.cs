/*
 * Data shapes for report views: a start and end date pair held as strings, a serializable content
 * object that carries filters and grid rows under the contract names Filters and gridData, and one
 * row type per report with its own filters.
 */
using Cytebex.POC.DM.Framework;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.ReportsServerUIService
{
    public class DateRangeDTO
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
    }
    [Serializable]
    [DataContract]
    class ReportViewContentData
    {
        /// <summary>
        /// one time content:filters
        /// </summary>
        ///
        [DataMember(IsRequired = true, Name = "Filters")]
        public List<FilterDO> ComboFilters { get; set; }

        /// <summary>
        /// REPORT gridData.
        /// </summary>
        [DataMember(IsRequired = true, Name = "gridData")]
        public List<ReportViewDTO> gridData { get; set; }



    }

    public class ReportViewDTO
    {
        public long ID{ get; set; }


        public string Name { get; set; }
        public string CreateTime { get; set; }
        public string CreateMethod { get; set; }
        public string PeriodType { get; set; }
        public string Location { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public Guid? JobTaskID { get; set; }
        public List<FilterDO> ReportComboFilters { get; set; }
    }
}
