/*
 * Qualitative variant of the ancillary simulator: the inherited FillItems still builds the item,
 * while these overrides supply fixed quality text and a different analyte type.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class AncillaryQualityItemSim : AncillaryItemSim 
    {
        public AncillaryQualityItemSim()
        {

        }

        protected override int GetQuantityValue()
        {
            return -1; // quality item has no quantity measure, use-1 instead
        }

        protected override string GetQualityValue()
        {
            return "Positive";
        }

        public override string GetAnalyteType()
        {
            return "HeptitisB";
        }
    }
}
