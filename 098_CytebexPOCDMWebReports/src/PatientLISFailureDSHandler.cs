namespace Cytebex.POC.DM.WebReports
{
    using Framework;
    using System.Collections.Generic;

    /// <summary>
    /// Data source handler of patient lis failure report.
    /// </summary>
    class PatientLISFailureDSHandler : IReportDSHandler
    {
        #region Public Method
        /// <summary>
        /// Get patient lis failure data source.
        /// </summary>
        /// <param name="filters">A filter list.</param>
        /// <returns>Patient lis failure data source.</returns>
        public object GetDataSource(List<FilterDO> filters)
        {
            // Filters are forwarded untouched, so the failure query decides which filter names it
            // recognises.
            return PatientTestResultList.GetPatientLISFailure(filters);
        }
        #endregion
    }
}
