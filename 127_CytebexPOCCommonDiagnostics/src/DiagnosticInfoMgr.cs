/*
 * Exposes two parameterless static refresh operations; both bodies are empty, so calling either
 * has no effect.
 */
namespace Cytebex.POC.Common.Diagnostics
{
    public class DiagnosticInfoMgr
    {
        public static void RefreshLogfilesDN2SP()
        {

        }

        public static void RefreshDeliveredSoftware()
        {
        }
    }
}
