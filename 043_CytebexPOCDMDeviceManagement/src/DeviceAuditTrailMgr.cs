/*
 * Writes audit-trail entries for device creation, deactivation and modification, all through one
 * shared AuditTrailMgr instance. Create and delete build a localized message from the device's
 * model, display location, serial number and computer name. Update collects one detail record for
 * each field whose value changed. The imported flag picks a device-specific event name over the
 * generic one. Each call writes its own entry, and the class holds no other state.
 */
using System.Collections.Generic;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.SqlClient;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.DeviceManagement
{
    /// <summary>
    /// Class for auditing device changes
    /// </summary>
    public class DeviceAuditTrailMgr
    {
        /// <summary>
        /// The _audit trail mgr
        /// </summary>
        private AuditTrailMgr _auditTrailMgr = new AuditTrailMgr();



        /// <summary>
        /// Audits the create device.
        /// </summary>
        /// <param name="dto">The dto.</param>
        /// <param name="devicePKID">The Device ID.</param>
        /// <param name="currentUser">The current user.</param>
        public void AuditCreateDevice(DeviceUserInputFieldsDTO dto, long devicePKID, string currentUser,bool imported)
        {
            // The stored location name goes through OutputLocationDisplay, so the message carries
            // its display form rather than the raw value.
            string outputLocationName = CommonLabelConstants.OutputLocationDisplay(dto.LocationName);
            // The four values fill the label's parameters in order: model, location, serial,
            // computer name. A null, empty or whitespace-only computer name becomes
            // DeviceLabelConst.ToNone, so ComputerName "  " puts the none label in the fourth
            // slot.
            string  messagetemp=LabelMgr.GetParameterizedLabel("Msg_SpecificDeviceAdd_4",
                new string[]{dto.ModelDescription,outputLocationName,dto.SerialNumber,(!string.IsNullOrWhiteSpace(dto.ComputerName)? dto.ComputerName:DeviceLabelConst.ToNone)});

            // Both branches pass the same arguments, including the "WEB" source value. The only
            // difference is the event name: DeviceInstanceAdd for imported devices and InstanceAdd
            // for the rest.
            if (imported)
            {
                _auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.AdministrativeFunctions,
                       AuditTrailEventName.DeviceInstanceAdd, false, currentUser, devicePKID.ToString(), dto.Name, messagetemp, "WEB");

            }
            else
            {
                _auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.AdministrativeFunctions, 
                    AuditTrailEventName.InstanceAdd, false, currentUser, devicePKID.ToString(), dto.Name, messagetemp, "WEB");
            }
        }

       /// <summary>
        /// Audits the delete device.
        /// </summary>
        /// <param name="dto">The Device DTO.</param>
        /// <param name="devicePKID">The Device PKID.</param>
        /// <param name="currentUser">The current user.</param>
        public void AuditDeleteDevice(DeviceUserInputFieldsDTO dto, long devicePKID, string currentUser)
        {
            // The location is converted to its display form, as on creation.
            string outputLocationName = CommonLabelConstants.OutputLocationDisplay(dto.LocationName);
            // Only an exact empty string is replaced by "- none" here. A whitespace-only name is
            // passed through unchanged, and so is null, because null is not equal to string.Empty.
            string otherInfo = LabelMgr.GetParameterizedLabel("Msg_DEVICE_Deactivated_4",
                new string[] { dto.ModelDescription, outputLocationName, dto.SerialNumber, (dto.ComputerName !=string.Empty ? dto.ComputerName : "- none") });

            // Deletion is recorded as the device being marked inactive, and "CON" is passed where
            // creation passes "WEB".
            _auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.AdministrativeFunctions,
                AuditTrailEventName.InstanceMarkedInactive, false, currentUser, devicePKID.ToString(), dto.Name, otherInfo, "CON");

        }

 
       /// <summary>
        /// Audits the update device.
        /// </summary>
        /// <param name="oldValues">The old values.</param>
        /// <param name="newValues">The new values.</param>
        /// <param name="devicePKID">The Device PKID.</param>
        /// <param name="currentUser">The current user.</param>
        public void AuditUpdateDevice(DeviceUserInputFieldsDTO oldValues, DeviceUserInputFieldsDTO newValues, long devicePKID, string currentUser,bool imported)
        {
            // Detail entries follow a fixed order: name, model, computer name, location, serial,
            // reporting type. The list stays empty if HasUpdateOldToNew reports no change for any
            // field.
            var details = new List<DetailInfoDTO>();
            if (_auditTrailMgr.HasUpdateOldToNew(oldValues.Name, newValues.Name))
            {
                details.Add(_auditTrailMgr.ConstructDetailDTO(DeviceLabelConst.DeviceName, oldValues.Name, newValues.Name));
            }
            if (_auditTrailMgr.HasUpdateOldToNew(oldValues.ModelDescription, newValues.ModelDescription))
            {
                details.Add(_auditTrailMgr.ConstructDetailDTO(DeviceLabelConst.DeviceModel, oldValues.ModelDescription, newValues.ModelDescription));
            }

            if (_auditTrailMgr.HasUpdateOldToNew(oldValues.ComputerName, newValues.ComputerName))
            {
                details.Add(_auditTrailMgr.ConstructDetailDTO(DeviceLabelConst.DeviceHostName, oldValues.ComputerName, newValues.ComputerName));
            }

            if (_auditTrailMgr.HasUpdateOldToNew(oldValues.LocationName, newValues.LocationName))
            {
                // The change test uses the raw location names, but the recorded old and new values
                // are their display forms.
                details.Add(_auditTrailMgr.ConstructDetailDTO(DeviceLabelConst.DeviceLocation,
                   CommonLabelConstants.OutputLocationDisplay(oldValues.LocationName),
                   CommonLabelConstants.OutputLocationDisplay(newValues.LocationName)));
            }

            if (_auditTrailMgr.HasUpdateOldToNew(oldValues.SerialNumber, newValues.SerialNumber))
            {
                details.Add(_auditTrailMgr.ConstructDetailDTO(DeviceLabelConst.DeviceSerialNo, oldValues.SerialNumber, newValues.SerialNumber));
            }

            if (_auditTrailMgr.HasUpdateOldToNew(oldValues.ReportingType, newValues.ReportingType))
            {
                details.Add(_auditTrailMgr.ConstructDetailDTO(DeviceLabelConst.ReportingType, oldValues.ReportingType, newValues.ReportingType));
            }

            // The entry is keyed by the device ID and the old name, so a rename is logged under
            // the name it had before the change. As with creation, imported devices use
            // DeviceInstanceModify and others use InstanceModify.
            if (imported)
            {
                _auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.AdministrativeFunctions,
                AuditTrailEventName.DeviceInstanceModify, false, currentUser, devicePKID.ToString(), oldValues.Name, details);

            }
            else
            {
                _auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.AdministrativeFunctions,
                AuditTrailEventName.InstanceModify, false, currentUser, devicePKID.ToString(), oldValues.Name, details);
            }
        }

        

    }

    /// <summary>
    /// Declares no members.
    /// </summary>
    public class MonitorTimer
    {
    }
}
