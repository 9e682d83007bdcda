/*
 * Translates email settings between the all-string EmailSettingDTO used by the UI and
 * EMailServiceDO, whose port, SSL flag and retry count are nullable. Text that does not parse
 * becomes null rather than an error.
 */
using Cytebex.POC.Common.EMailService;
using Cytebex.POC.Framework;
using System;
using System.Web;

namespace Cytebex.POC.DM.EmailServerUIService
{
    public static class SettingDOExtension
    {
        /// <summary>
        /// For example, "25" gives 25, while null, "" or "abc" give null.
        /// </summary>
        public static int? ToNullableInt32(this string s)
        {
            int i;
            if (Int32.TryParse(s, out i)) return i;
            return null;
        }

        /// <summary>
        /// Accepts "true" or "false" in any letter case; "yes" or "1" give null.
        /// </summary>
        public static bool? ToNullableBool(this string s)
        {
            bool b;
            if (bool.TryParse(s, out b)) return b;
            return null;
        }
    }

    public static class Converters
    {
        public static EmailSettingDTO DOtoDTO(EMailServiceDO settingDO)
        {
            // In both directions, a null input gives a null result.
            if (settingDO == null)
            {
                return null;
            }

            return new EmailSettingDTO()
            {
                SmtpServer = settingDO.SMTPServer,
                SmtpPort = settingDO.Port.ToString(),
                Login = settingDO.Login,
                Password = settingDO.Password,
                From = settingDO.MailFrom,
                MailDomain = settingDO.MailDomain,
                EnableSSL = settingDO.SSL.ToString(),
                NumberOfRetries = settingDO.Retry.ToString()
            };
        }

        public static EMailServiceDO DTOtoDO(EmailSettingDTO settingDTO)
        {
            if (settingDTO == null)
            {
                return null;
            }

            return new EMailServiceDO()
            {
                SMTPServer = settingDTO.SmtpServer,
                Port = settingDTO.SmtpPort.ToNullableInt32(),
                Login = settingDTO.Login,
                Password = settingDTO.Password,
                MailFrom = settingDTO.From,
                MailDomain = settingDTO.MailDomain,
                SSL = settingDTO.EnableSSL.ToNullableBool(),
                Retry = settingDTO.NumberOfRetries.ToNullableInt32()
            };
        }
    }
}
