/*
 * Answers a meter connection's data request. RerquestData returns null for every meterCOMID, since
 * outData is never assigned after it is set to null.
 */
using System.Collections.Concurrent;
using System.ServiceModel;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Data.SqlClient;
using System.Data.Objects;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.QCTestResultsManagement;


namespace DM.MeterCOMConnectivity
{
	public class RequestedDataMgr
	{
		public WSRequestDTO RerquestData(int meterCOMID)
		{
			WSRequestDTO outData = null;



			return outData;
		}

	}
}
