/*
 * Groups test items under a name, with a flag for whether to show that name.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public class GroupedTestItemsDTO
    {
        public string GroupName { get; set; }
        public bool ShowGroupName { get; set; }
        public List<TestItemDTO> TestItems { get; set; }
    }
}
