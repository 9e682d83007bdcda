/*
 * Shared logging helpers for the DE operations. LogDEError turns an error object into text and
 * logs it, and LogIfRecording logs only while the static IsRecord flag is set.
 */
using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.iStatDEConnectivity
{
    public static class CommonOperation
    {
        public static bool IsRecord { get; set; }

        /// <summary>
        /// Picks the exception's full text first, then ErrorText, then "Unknown Error". The same
        /// fallback is returned for a non-DEError obj. A null category skips logging but still
        /// returns the text.
        /// </summary>
        public static string LogDEError(string category, object obj)
        {
            string errText = "Unknown Error";
            if (category != null)
            {
                if (obj != null && obj is DEError)
                {
                    DEError err = obj as DEError;
                    string text = err.ExceptionOriginal != null ? err.ExceptionOriginal.ToString() : err.ErrorText;

                    errText = text ?? errText;
                }

                TraceLog.LogInfo(category, "DE Error " + category + " State Encountered: " + errText);
            }

            return errText;
        }

        /// <summary>
        /// Logs the given text when recording is enabled.
        /// </summary>
        /// <param name="text"></param>
        public static void LogIfRecording(string text)
        {
            if (IsRecord)
            {
                TraceLog.LogInfo(ObjectName.DECategory, text);
            }
        }
    }
}
