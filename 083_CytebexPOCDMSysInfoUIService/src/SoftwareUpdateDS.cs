/*
 * Reads and updates software update records and turns them into display-ready SoftwareUpdateDTOs.
 * Each public method creates its own DataAccessor. Single records are found by parsing the string
 * PKID to Int64 and querying with MergeOption.OverwriteChanges, so entities are refreshed from the
 * store. Updates flag the entity Updated through SetState, change the field, then call
 * SaveChanges, and a customer action change also writes an audit trail entry. All conversion goes
 * through _DOToDTO, which formats dates as strings and replaces many missing values with "-".
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SysInfoManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.SysInfoUIService
{

    public class SoftwareUpdateDS
    {
        public List<SoftwareUpdateDTO> LoadSWUpdateList()
        {
            DataAccessor da = new DataAccessor();
            SysInfoMgr mgr = new SysInfoMgr();
            // The list from SysInfoMgr is converted item by item in its original order; an empty
            // list gives an empty result.
            return _DOsToDTOs(mgr.LoadSWUpdateList(da));
        }

        public SoftwareUpdateDTO LoadSWUpdateDetail(String PKID)
        {
            DataAccessor da = new DataAccessor();

            // Int64.Parse throws on null, non-numeric or out-of-range text, so input like "abc"
            // fails before any query runs.
            Int64 id = Int64.Parse(PKID);
            SoftwareUpdateDO softwareUpdate = da.LoadQuery<SoftwareUpdateDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();
            // An unknown ID returns null instead of throwing.
            if(softwareUpdate == null)
                return null;

            return _DOToDTO(softwareUpdate);
        }

        public void UpdateDMAck(String PKID)
        {
            DataAccessor da = new DataAccessor();

            Int64 id = Int64.Parse(PKID);
            // There is no null check here, so an ID with no matching record throws when SetState
            // is called.
            SoftwareUpdateDO softwareUpdate = da.LoadQuery<SoftwareUpdateDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();
            // The entity is flagged Updated before the acknowledgement field is changed and saved.
            softwareUpdate.SetState(DOState.Updated, true);
            softwareUpdate.DMAcked = true;
            da.SaveChanges(softwareUpdate);
        }

        /// <summary>
        /// Update CustomerAction
        /// </summary>
        public void UpdateCustomerAction(String PKID, String action, String userId)
        {
            AuditTrailMgr AuditMgr = new AuditTrailMgr();
            List<DetailInfoDTO> DetailInfoList = new List<DetailInfoDTO>();

            DataAccessor da = new DataAccessor();
            Int64 id = Int64.Parse(PKID);
            SoftwareUpdateDO SoftwareUpdateDO = da.LoadQuery<SoftwareUpdateDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();

            // The previous action is captured before it is overwritten, so the audit detail can
            // record both the old and the new value.
            string oldAction = SoftwareUpdateDO.CustomerAction;
            SoftwareUpdateDO.SetState(DOState.Updated, true);
            SoftwareUpdateDO.CustomerAction = action;

            da.SaveChanges(SoftwareUpdateDO);

            // The audit entry is built and saved only after SaveChanges returns. It is keyed by
            // the record's DistributionID and has the source "WEB".
            DetailInfoList.Add(AuditMgr.ConstructDetailDTO(DMSysLabelConstants.Event_UserAction, oldAction, action));

            // save audit trail
            AuditMgr.SaveAuditTrail(AuditTrailFunctionType.SoftwareUpdate, AuditTrailEventName.UpdateSuccess, false, userId, SoftwareUpdateDO.DistributionID, string.Empty, DetailInfoList, "WEB");
        }

        private List<SoftwareUpdateDTO> _DOsToDTOs(List<SoftwareUpdateDO> DOList)
        {
            List<SoftwareUpdateDTO> ret = new List<SoftwareUpdateDTO>();
            foreach (SoftwareUpdateDO softwareupdate in DOList)
            {
                ret.Add(this._DOToDTO(softwareupdate));
            }

            return ret;
        }

        /// <summary>
        /// ID and Severity are converted with ToString. IsInstalled is "Yes" only when Installed is
        /// true and "No" otherwise. A null ReminderTimes becomes 0, and CustomerAction goes through
        /// LabelMgr.GetRuntimeLabel. InstallationDue and InstallationTime both come from
        /// InstallDTT, but only InstallationTime falls back to "-" when the conversion gives null;
        /// InstallationDue and DeliveryTime can stay null. SoftwareLocationPath becomes "-" when it
        /// is empty as well as when it is null.
        /// </summary>
        private SoftwareUpdateDTO _DOToDTO(SoftwareUpdateDO update)
        {
            SoftwareUpdateDTO ret = new SoftwareUpdateDTO
            {
                ID = update.ID.ToString(),
                PackageID = update.DistributionID,
                Version = update.version,
                Severity = update.Severity.ToString(),
                InstallationDue = DateUtilities.ConvertToDateTimeString(update.InstallDTT),
                IsInstalled = update.Installed == true ? "Yes" : "No",
                DeliveryTime = DateUtilities.ConvertToDateTimeString(update.DeliveryDTT),
                Type = update.SoftwareType == null ? "-" : update.SoftwareType,
                Description = update.Description == null ? "-" : update.Description,
                InstallationTime = DateUtilities.ConvertToDateTimeString(update.InstallDTT) == null ? "-" : DateUtilities.ConvertToDateTimeString(update.InstallDTT),
                InstalledBy = update.InstalledBy == null ? "-" : update.InstalledBy,
                DMAcked = update.DMAcked,
                ReminderTimes = update.ReminderTimes == null ? 0 : update.ReminderTimes.Value,
                LastReminderTime = DateUtilities.ConvertToDateTimeString(update.LastReminderTime) == null ? "-" : DateUtilities.ConvertToDateTimeString(update.LastReminderTime),
                CustomerAction = (update.CustomerAction == null) ? "-" : LabelMgr.GetRuntimeLabel(update.CustomerAction),
                SoftwareLocationPath = String.IsNullOrEmpty(update.SoftwareLocationPath) ? "-" : update.SoftwareLocationPath
            };

            return ret;
        }
    }
}
