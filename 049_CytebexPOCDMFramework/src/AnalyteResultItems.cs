/*
 * Holds two lists for one analyte result, extra items and annotations; both stay null until
 * assigned.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class AnalyteResultItems
    {
        public List<ExtraItemDDO> ExtraItems { get; set; }
        public List<TestAnnotationDDO> Annotations { get; set; }
       
    }
}
