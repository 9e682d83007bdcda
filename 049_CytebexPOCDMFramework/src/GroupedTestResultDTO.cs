/*
 * Groups test results under one analyte index name; the copy constructor duplicates the group
 * together with each result in it.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public class GroupedTestResultDTO
    {
        public string AnalyteIndexName { get; set; }
        public List<TestResultDTO> AnalyteIndexedResultList { get; set; }

        public GroupedTestResultDTO()
        {
        }

        public GroupedTestResultDTO(GroupedTestResultDTO dto)
        {
            AnalyteIndexName = dto.AnalyteIndexName;
            // Each result is copied through the TestResultDTO copy constructor, so edits to the
            // copy leave the source intact. A null list stays null.
            if (dto.AnalyteIndexedResultList != null)
            {
                this.AnalyteIndexedResultList = new List<TestResultDTO>();
                foreach (TestResultDTO result in dto.AnalyteIndexedResultList)
                {
                    this.AnalyteIndexedResultList.Add(new TestResultDTO(result));
                }
            }
        }
    }
}
