using Cytebex.POC.Common.EMailService;
using System.Collections.Generic;

namespace Cytebex.POC.Common.EMailService
{
    /// <summary>
    /// This interface declares methods that applications could use to detect what conditions are to met for sending email 
    /// and the definition of received message receips as well
    /// </summary>
    /// 
    interface ISilentModeEMailTask
    { 
        /// <summary>
        /// Create business validating code in overriding method to tell if we should sent out emails 
        /// when IsValid() reaches a point that we can sent this email.
        /// </summary>
        /// <returns></returns>
        bool IsValid();

        /// <summary>
        /// Create business query methods to retrieve a list of Email DTO objects, 
        /// which contain information of receipients.
        /// </summary>
        /// <returns></returns>
        List<EmailDTO> EmailsToBeSent();
    }
}
