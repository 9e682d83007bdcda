/*
 * Builds a device alert note and passes it to DeviceManager: angle brackets in the caller's note
 * are escaped, an optional code prefix and a log-file hint are prepended, the result is capped at
 * 500 characters, and the device serial and model come from the session context or are empty when
 * no device is known.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{         
    using Cytebex.POC.DM.AppCacheMgmt;
    using Cytebex.POC.Framework;
    using Cytebex.POC.DM.DeviceManagement;
    using Cytebex.POC.DM.OperatorManagement;
    using Cytebex.POC.DM.PatientManagement;
    using System;
    using Cytebex.POC.DM.InventoryManagement;
    using Cytebex.POC.Common.DataProvider;
    using Cytebex.POC.Common.Utilities.Logger;

    /// <summary>
    /// Class to handle DMNotify creation
    /// </summary>
    public class DMNotify
    {
        #region Constants
        /// <summary>
        /// const string ERR_MSG = "Error occurred during processing.";
        /// </summary>
        private const string ERR_MSG = "Error occurred during processing.";

        /// <summary>
        /// const string ERR_ACTION = "Check log file: {0}_Error.txt.  ";
        /// </summary>
        private const string ERR_ACTION = "Check log file: {0}_Error.txt.  ";
        #endregion
        #region Public Methods

        public static void CreateDeviceAlert(DMtoMeterConnectorContext context, string errorNote, string alert_type,
                                                string errorDetailCode = null)
        {
            // Escaping runs before the length cap, so each '<' counts as four characters toward
            // the 500.
            if (!String.IsNullOrEmpty(errorNote))
            {
                errorNote = errorNote.Replace("<", "&lt;");
                errorNote = errorNote.Replace(">", "&gt;");
            }

            string errorNoteLogFile = string.Empty;
            if (!string.IsNullOrEmpty(errorDetailCode))
            {
                // Example: code "E1", log file "abc" and note "a<b" give "Code:E1  Check log file:
                // abc_Error.txt.  a&lt;b".
                errorNoteLogFile = string.Format("Code:{0}  ", errorDetailCode);
            }

            // context must not be null, since its ConnectorLogger is read here.
            errorNoteLogFile += string.Format(ERR_ACTION, context.ConnectorLogger.LogFileName);
            // A null or empty note falls back to the generic error text.
            errorNoteLogFile += !string.IsNullOrEmpty(errorNote) ? errorNote : ERR_MSG;

            errorNoteLogFile = errorNoteLogFile.Substring(0, errorNoteLogFile.Length < 500 ? errorNoteLogFile.Length : 500);


            // The unformatted ERR_ACTION template is passed as the last argument.
            DeviceManager.CreateDeviceAlert((context.DeviceContext == null || context.DeviceContext.Device == null) ? string.Empty : context.DeviceContext.Device.SerialID,
                  (context.DeviceContext == null || context.DeviceContext.Device == null) ? string.Empty : context.DeviceContext.Device.ModelName,
                   alert_type, errorNoteLogFile, ERR_ACTION);
        }
        #endregion
    }
}
