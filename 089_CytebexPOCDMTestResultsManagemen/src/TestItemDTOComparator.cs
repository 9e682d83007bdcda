/*
 * Sorts test items ascending by order number through the IComparer interface.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class TestItemDTOComparator : IComparer<TestItemDTO>
    {
        public int Compare(TestItemDTO item1, TestItemDTO item2)
        {
            // Equal order numbers return zero, so sorting leaves tied items in no fixed relative
            // order.
            return item1.OrderNumber.CompareTo(item2.OrderNumber);
        }
    }
}
