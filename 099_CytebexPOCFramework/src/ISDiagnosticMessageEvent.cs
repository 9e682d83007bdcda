namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Event carrying a diagnostic message from an Informatics Service
    /// </summary>
    public class ISDiagnosticMessageEvent
    {
        /// <summary>
        /// The diagnostic message
        /// </summary>
        public DiagnosticISMessageDO DiagnosticIsMessage;
    }
}
