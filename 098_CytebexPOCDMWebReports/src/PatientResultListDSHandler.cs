namespace Cytebex.POC.DM.WebReports
{
    using Framework;
    using System.Collections.Generic;

    /// <summary>
    /// Data source handler of patient result list report.
    /// </summary>
    class PatientResultListDSHandler : IReportDSHandler
    {
        #region Method
        /// <summary>
        /// Get patient result list data source.
        /// </summary>
        /// <param name="filters">A filter list.</param>
        /// <returns>Patient result list data source.</returns>
        public object GetDataSource(List<FilterDO> filters)
        {
            // Filters are forwarded untouched, so the result list query decides which filter names
            // it recognises.
            return PatientTestResultList.GetPatienTestResultList(filters);
        }
        #endregion
    }
}
