namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    /// <summary>
    /// This class is used by the UI to request the status of the scan manager application.
    /// This is a request/response.
    /// </summary>
    public class GetScanManagerStatusCommand
    {
    }
}
