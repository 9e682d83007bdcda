using Cytebex.POC.Common.EMailService;
using System.Collections.Generic;

namespace Cytebex.POC.Common.EMailService
{ 
    /// <summary>
    /// This is a base class which implement basic emails sent methods that rules to validate what conditions are 
    /// met to sent out email alert, and create a list of emails to be sent.
    /// </summary>
    public abstract class BaseSilentModeEMailTask : ISilentModeEMailTask
    {
        /// <summary>
        /// Calls Init before any derived constructor body runs, so overrides of Init must use only
        /// fields set by initializers or by Init itself.
        /// </summary>
        public BaseSilentModeEMailTask()
        {
            Init();
        }

        /// <summary>
        /// Create business validating code in overriding method to tell if we should sent out emails 
        /// when IsValid() reaches a point that we can sent this email.
        /// </summary>
        /// <returns></returns>
        virtual public bool IsValid()
        {
            // By default a task never sends mail until a derived class decides otherwise.
            return false;
        }

        protected virtual void Init()
        {

        }

        /// <summary>
        /// Create business query methods to retrieve a list of Email DTO objects, 
        /// which contain information of receipients , informations to be sent
        /// in overridden method: EmailsToBeSent()
        /// </summary>
        /// <returns></returns>
        virtual public List<EmailDTO> EmailsToBeSent()
        {
            // Returns null by default, so callers should check IsValid before using this result.
            return null;
        }
    }
}
