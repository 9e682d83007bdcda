/*
 * Answers a client command by reading two device-model URLs from the website's Web.config app
 * settings and returning them, each paired with its model name, as the response data.
 */
using Cytebex.POC.DM.Framework;
using System.Web.Configuration;

namespace Cytebex.POC.DM.DeviceProfileUIService
{
    public class DeviceProfileCmdHandler : IClientCmdHandler
    {
        string _DeviceModelISTAT = "iSTAT";
        string _DeviceModelIVIS = "IVIS-Hem";

        public ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();

            // The configuration is reopened on every call, so edits to the file show up in the
            // next response.
            System.Configuration.Configuration rootWebConfig1 =
                System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("/DM.WebSite/Web.config");

            // A missing key gives a null setting, so reading Value then throws instead of
            // returning an empty URL.
            string URL_iSTAT = rootWebConfig1.AppSettings.Settings["iSTAT"].Value;
            string URL_iVis = rootWebConfig1.AppSettings.Settings["IVIS-Hem"].Value;

            // Array order is fixed: iSTAT first, then IVIS-Hem.
            DeviceConfigURL[] confURLObject = new DeviceConfigURL[]
            {
            new DeviceConfigURL {DeviceModelName =_DeviceModelISTAT  , URL =  URL_iSTAT },
             new DeviceConfigURL {DeviceModelName = _DeviceModelIVIS, URL = URL_iVis}
            };

            response.Data = confURLObject;

            return response;
        }
    }

    /// <summary>
    /// Holds one model-name and URL pair for the response data.
    /// </summary>
    class DeviceConfigURL
    {
        public string DeviceModelName { set; get; }
        public string URL { set; get; }
    }
}
