/*
 * Serializable carriers for a test record search. CriteriaDDO holds one "Type.Property" name with
 * its value, and TestRecordSearchCriteriaDDO holds a list of these plus an optional date range.
 */
using System;
using System.Collections.Generic;


namespace Cytebex.POC.DM.TestManagement
{
    [Serializable]
    public class CriteriaDDO
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    [Serializable]
    public class TestRecordSearchCriteriaDDO
    {
        /// <summary>
        /// Dates start null, so BaseMgr copies no date range. CriteriaList starts empty, so
        /// iterating it does not hit null.
        /// </summary>
        public TestRecordSearchCriteriaDDO()
        {
            TestDateRangeStart = null;
            TestDateRangeEnd = null;
            NameOfSearch = string.Empty;
            DescriptionOfSearch = string.Empty;
            CriteriaList = new List<CriteriaDDO>();
        }

        public DateTime? TestDateRangeStart { get; set; }
        public DateTime? TestDateRangeEnd { get; set; }
        public string NameOfSearch { get; set; }
        public string DescriptionOfSearch { get; set; }
        public string User {get;set;}
        public List<CriteriaDDO> CriteriaList { get; set; }


    }
}
