/*
 * Overrides the base simulator's off-range switch to true, so every generated QC analyte value is
 * halved before range checking.
 */
using System.Data.Objects;
using System.Linq.Expressions;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class LiquidFailedQCItemsSim : LiquidQCItemSim
    {
        protected override bool _SetOffRangeValueFlag()
        {
            return true;
        }

        
    }
}
