#region File Header
/***************************************************************
*
* Filename    : SystemConfigUICommand.cs
* Created     : 2013-10-10
*
***************************************************************/
#endregion

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    /// <summary>
    /// Command identifiers for system config UI requests. No member has an explicit value, so each
    /// takes its position, with LoadAllConfig at 0 and LoadMeterCOMServerDetail at 20. Inserting or
    /// reordering members renumbers every later member wherever the numeric value is stored or
    /// sent.
    /// </summary>
    public enum SystemConfigUICommand
    {
        LoadAllConfig,
        UpdateConfig,
        LoadAllEvaluationSetting,
        UpdateEvaluationSetting,
        LabelManagement,
        LoadADTLocationConfig,
        LoadSpecificBaseList,
        UpdateADTLocationList,
        SearchADTLocation,
        LoadDeviceModelRCMSetting,
        UpdateDeviceModelRCMSupport,
        UpdateDropdownOptions,
        DeviceAlertSubscription,
        UpdateDeviceAlertSubscription,
        LoadMeterCOMServer,
        SaveMeterCOMServer,
        LoadMeterCOMID,
        LoadMeterCOMDataByID,
        EditMeterCOMServer,
        DeleteMeterCOMServer,
        LoadMeterCOMServerDetail,
    }
}
