/*
 * Satisfies IReportDSHandler by passing the filters to PatientTestResultList.GetInvalidPatientLIS
 * and returning its result unchanged as an object.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.WebReports
{
    class InvalidPatientLISDSHandler : IReportDSHandler
    {
        public object GetDataSource(List<FilterDO> filters)
        {
            return PatientTestResultList.GetInvalidPatientLIS(filters);
        }
    }
}
