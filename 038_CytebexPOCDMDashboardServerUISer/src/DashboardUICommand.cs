/*
 * Lists the commands a dashboard UI request can carry, each naming one kind of data to fetch.
 */
namespace Cytebex.POC.DM.DashboardServerUIService
{
    public enum DashboardUICommand
    {
        GetAlertData,
        GetDeviceData,
        GetDeviceModelData,
        GetOperatorData,
        GetTestResultData,
        GetActivityData,
        GetQCData,
        GetDashboardData,
        GetPieChartData
    }
}
