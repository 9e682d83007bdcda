/*
 * Lets listeners subscribe to email configuration changes and raises that static event on request.
 */
namespace Cytebex.POC.Common.EMailService
{
    public class EmailEvents
    {
        public delegate void OnEmailConfigChangeHandler();
        public static event OnEmailConfigChangeHandler EmailConfigChangeEvent;

        public static void OnEmailConfigChg()
        {
            // With no subscribers the event is null, so raising is skipped.
            if (EmailConfigChangeEvent != null)
            {
                EmailConfigChangeEvent();
            }
        }
    }
}
