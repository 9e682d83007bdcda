/*
 * Supplies the data log report's data source by passing the filters to DataLog.GetDataLogList and
 * returning the DTO list as an object.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.WebReports
{
	public class DataLogListDSHandler : IReportDSHandler
	{
		public object GetDataSource(List<FilterDO> filters)
		{
			return DataLog.GetDataLogList(filters);
		}
	}
}
