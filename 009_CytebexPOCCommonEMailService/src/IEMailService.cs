using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.EMailService
{
    /// <summary>
    /// Signature for IVIS Mail Service
    /// </summary>
    public interface IEMailService
    {
        /// <summary>
        /// Send a mail to the specific user with given service parameters
        /// </summary>
        void SendMail(EMailDO mailDO);
    }
}
