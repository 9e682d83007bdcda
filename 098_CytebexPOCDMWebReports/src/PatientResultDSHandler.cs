namespace Cytebex.POC.DM.WebReports
{
    using Framework;
    using System.Collections.Generic;

    /// <summary>
    /// Data source handler of patient result report.
    /// </summary>
    public class PatientResultDSHandler : IReportDSHandler
    {
        #region Public Method
        /// <summary>
        /// Get patient result data source.
        /// </summary>
        /// <param name="filters">A filter list.</param>
        /// <returns>Patient result data source.</returns>
        public object GetDataSource(List<FilterDO> filters)
        {
            // Filters are forwarded untouched, so the result query decides which filter names it
            // recognises.
            return PatientTestResultList.GetPatientTestResult(filters);
        }
        #endregion
    }
}
