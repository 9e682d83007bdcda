namespace Cytebex.POC.DM.WebReports
{
    using Framework;
    using System.Collections.Generic;
    /// <summary>
    /// Data source handler of patient lis summary report.
    /// </summary>
    class PatientLISSummaryDSHandler : IReportDSHandler
    {
        #region Public Method
        /// <summary>
        /// Get patient lis summary data source.
        /// </summary>
        /// <param name="filters">A filter list.</param>
        /// <returns>Patient lis summary data source.</returns>
        public object GetDataSource(List<FilterDO> filters)
        {
            // Filters are forwarded untouched, so the summary query decides which filter names it
            // recognises.
            return PatientTestResultList.GetPatientLISSummary(filters);
        }
        #endregion
    }
}
