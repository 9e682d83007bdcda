/*
 * Builds and files a device alert for a connector session. CreateDeviceAlert escapes angle
 * brackets in the note and assembles an optional Code prefix, the log-file action text and the
 * note, or a generic message when the note is empty. It caps the text at 500 characters and hands
 * it to DeviceManager with the session device's serial and model, or empty strings when no device
 * is known.
 */
using System.Net.Sockets;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.Framework;
using System;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.DeviceManagement;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    #region DMNotify Class
    /// <summary>
    ///  alert and notification to poc. 
    /// </summary>
    internal class DMNotify
    {
        private const string ERR_MSG = "Error occurred during processing.";
        private const string ERR_ACTION = "Check log file: {0}_Error.txt.  ";

        public static void CreateDeviceAlert(DMtoDFConnectorContext context, string errorNote, string alert_type, string errorDetailCode = null)
        {
            if (!string.IsNullOrEmpty(errorNote))
            {
                // Escaping runs before truncation, so the 500-character cap counts the longer &lt;
                // and &gt; forms.
                errorNote = errorNote.Replace("<", "&lt;");
                errorNote = errorNote.Replace(">", "&gt;");
            }

            string deviceAlert = !string.IsNullOrEmpty(errorDetailCode) ? string.Format("Code:{0}  ", errorDetailCode) : string.Empty;
            deviceAlert += string.Format(ERR_ACTION, context.ConnectorLogger.LogFileName);
            deviceAlert += !string.IsNullOrEmpty(errorNote) ? errorNote : ERR_MSG;
            // Example: a 620-character text keeps its first 500 characters, and anything up to 500
            // passes whole.
            deviceAlert = deviceAlert.Substring(0, deviceAlert.Length < 500 ? deviceAlert.Length : 500);

            Cytebex.POC.DM.DeviceManagement.DeviceManager.CreateDeviceAlert((context.DeviceContext == null || context.DeviceContext.Device == null) ? string.Empty : context.DeviceContext.Device.SerialID, (context.DeviceContext == null || context.DeviceContext.Device == null) ? string.Empty : context.DeviceContext.Device.ModelName, alert_type,
                        deviceAlert, ERR_ACTION);
        }
    }
    #endregion
}
