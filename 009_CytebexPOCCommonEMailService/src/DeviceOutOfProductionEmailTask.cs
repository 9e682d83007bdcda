/*
 * Builds one alert email for each device whose InProduction flag is "N", in any letter case. The
 * base constructor calls Init, which loads the device list once into a field. IsValid and
 * EmailsToBeSent both read that same list, so they reflect the data as it stood when the task was
 * created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.EMailService;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.Common.EMailService
{  
    /// <summary>
    /// This email will List all the devices that have been taken out of production, one email per device.
    /// </summary>
    public class DeviceOutOfProductionEmailTask : BaseSilentModeEMailTask
    {
        List<DeviceDO> _devicesThatAreNotInProduction;
        /// <summary>
        /// Runs from the base constructor, so the list is filled before IsValid or EmailsToBeSent
        /// can be called.
        /// </summary>
        protected override void Init()
        {
            this._devicesThatAreNotInProduction = GetDevicesThatAreNotInProduction();
        }

        /// <summary>
        /// Queries a list of devices that are not in production
        /// </summary>
        /// <returns></returns>
        private List<DeviceDO> GetDevicesThatAreNotInProduction()
        {
            var dataAccessor = DataAccessor.GetInstance();

            // OverwriteChanges makes the query refresh cached entities with current store values,
            // and ToUpper lets "n" match as well as "N".
            List<DeviceDO> devicesThatAreNotInProduction =
                dataAccessor.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(d => d.InProduction.ToUpper() == "N").ToList<DeviceDO>();
            return devicesThatAreNotInProduction; 
        }

        public override bool IsValid()
        {
            var devices = this._devicesThatAreNotInProduction; 
            // An empty list means no device is out of production, so there is nothing to send.
            if (devices.Count == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Construct a list of email dto objects to be sent for this alert
        /// </summary>
        /// <returns></returns>
        public override List<EmailDTO> EmailsToBeSent()
        {
            var dataAccessor = DataAccessor.GetInstance();

            // The template is found by name regardless of letter case.
            var template = dataAccessor.LoadQuery<EmailTemplateDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(t => t.Name.ToUpper() == "DEVICENOTINPROD").FirstOrDefault();

            List<EmailDTO> emailDTOsToBeSent = new List<EmailDTO>();
            foreach (DeviceDO device in this._devicesThatAreNotInProduction)
            {
                // In the template text {0} takes the device name and {1} the serial ID, e.g.
                // "Device {0} ({1})" with name Pump and serial 7 gives "Device Pump (7)".
                var subject = string.Format(template.Subject, device.Name, device.SerialID);
                var contents = string.Format(template.Content, device.Name, device.SerialID);

                var modifiedBy = "datamanager@mail.example";
                var to = "devicemanager1@mail.example";
                string notificationType = "Device";               
                EmailDTO emailDTO = new EmailDTO
                {
                    Content = contents,
                    Subject = subject,
                    From = modifiedBy, 
                    To = to, 
                    NotificationType = notificationType
                };
                emailDTOsToBeSent.Add(emailDTO);
            }
            return emailDTOsToBeSent;
        }
    }
}
