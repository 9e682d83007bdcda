/*
 * Holds one mail service's settings as a BaseDO data object: login, password, sender, domain, SMTP
 * server and port, SSL choice, retry value and creation time.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class EMailServiceDO : BaseDO 
    {
        public virtual long MailServicePKID
        {
            get;
            set;
        }

        public virtual string Login
        {
            get;
            set;
        }

        public virtual string Password
        {
            get;
            set;
        }

        /// <summary>
        /// Port, SSL and Retry are nullable, so a missing value reads as null rather than 0 or
        /// false.
        /// </summary>
        public virtual Nullable<int> Port
        {
            get;
            set;
        }

        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }

       public virtual String MailFrom
        {
            get;
            set;
        }

     public virtual Nullable<bool> SSL
        {
            get;
            set;
        }

        public virtual string MailDomain
        {
            get;
            set;
        }

        public virtual string SMTPServer
        {
            get;
            set;
        }



        public virtual Nullable<int> Retry
        {
            get;
            set;
        }

    }
}
