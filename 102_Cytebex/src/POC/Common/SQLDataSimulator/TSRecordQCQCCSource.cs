/*
 * Specializes TSRecordQCSource so its overridable failed value is always true.
 */
using Cytebex.POC.Common.DataProvider;


namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class TSRecordQCQCCSource : TSRecordQCSource
    {
        /// <summary>
        /// Passes false as the base constructor's second argument.
        /// </summary>
        public TSRecordQCQCCSource(DataAccessor da) : base(da, false) { }
        protected override bool GetFailedValue()
        {
            return true;
        }

    }
}
