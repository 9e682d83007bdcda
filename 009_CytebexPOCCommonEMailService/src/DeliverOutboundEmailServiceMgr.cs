/*
 * Lazily creates one shared EMailService on first access to Instance and hands the same object to
 * every later caller.
 */
namespace Cytebex.POC.Common.EMailService
{
    /// <summary>
    /// Email service start/access class
    /// </summary>
    public sealed class DeliverOutboundEmailServiceMgr
    {
        static EMailService _emailService = null;

        DeliverOutboundEmailServiceMgr()
        {
        }
        /// <summary>
        /// Instance
        /// </summary>
        public static EMailService Instance
        {
            get
            {
                if (_emailService == null)
                {
                    try
                    {
                        _emailService = new EMailService();
                    }
                    catch
                    {
                        // On constructor failure the field stays null, so the next access tries
                        // construction again.
                        return null;
                    }
                }
                return _emailService;
            }
            // Assigning null here makes the next get build a fresh service.
            set{ _emailService = value;}
        }
    }
}
