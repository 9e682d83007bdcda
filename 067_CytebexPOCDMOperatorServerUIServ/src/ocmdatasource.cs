/*
 * Reads and updates operator competency certifications, turning CertificationDO entities into DTOs
 * for the UI. Each public method makes its own DataAccessor and hands it to every manager call,
 * query and mapping step it runs, so loading, saving and mapping all use one accessor. Role and
 * lockout changes go through OperatorMgr, while extension edits the entity here and saves it.
 * History is read from the certification's policy profiles, and the last-run control test time
 * comes from the test records. A comparer orders certification DDOs by ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Objects;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    /// <summary>
    /// Data source for operator competency certifications, i.e. role and lockout updates,
    /// certification details and certification history.
    /// </summary>
    public class OCMDataSource
    {
        /// <summary>
        /// One manager per data source, used by the update methods and by the status lookups during
        /// mapping.
        /// </summary>
        private OperatorMgr mgr = new OperatorMgr();
        /// <summary>
        /// Update the role of the certificate in the system
        /// </summary>
        public CompetencyCertificationDTO UpdateRole(string userId, CompetencyCertificationDTO updatedcert)
        {
            // The same accessor goes to the manager and to the mapping, so the returned DTO is
            // built from the accessor that made the change.
            DataAccessor da = new DataAccessor();
            CertificationDO cert = mgr.UpdateRole(userId, updatedcert.ID, updatedcert.PermitRole, updatedcert.Comment, da);
            return _CertificateDOToDetailDTO(cert, da);
        }

        public CompetencyCertificationDTO UpdateLockOut(string userId, CompetencyCertificationDTO updatedcert)
        {
            DataAccessor da = new DataAccessor();
            // Lockout works like the role update: OperatorMgr applies the flag and the comment,
            // then the same accessor maps the result.
            CertificationDO cert = mgr.UpdateLockOut(userId, updatedcert.ID, updatedcert.LockOut, updatedcert.Comment, da);
            return _CertificateDOToDetailDTO(cert, da);
        }

        /// <summary>
        /// Extends a certification (UpdateExtensionHandler): its expiry and granted expiry move on by
        /// the ExpirationExtensionInterval setting, in days, and the comment is kept as its note.
        /// </summary>
        public CompetencyCertificationDTO UpdateExtension(string userId, string certID, string comment)
        {
            DataAccessor da = new DataAccessor();
            // Int64.Parse throws on a non-numeric ID, and First throws when no certification
            // matches, so this method never returns null, unlike the load methods.
            long id = Int64.Parse(certID);
            CertificationDO cert = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).First();
            // The setting is stored as text and converted to a whole number of days; a missing
            // setting makes First throw.
            int days = Convert.ToInt32(da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(c => c.Name == SysConfigKeys.ExpirationExtensionInterval).First().Value);
            cert.SetState(DOState.Updated, true);
            // An unset expiry counts from now. Example: an expiry 10 days ago with a 30-day
            // interval lands 20 days from now, while no expiry lands 30 days from now.
            cert.ExpirationDate = (cert.ExpirationDate ?? DateTimeOffset.Now).AddDays(days);
            // The granted expiry is what the detail DTO shows, so it must match the new value.
            cert.GrantedExpirationDate = cert.ExpirationDate;
            // The certification is saved before the note is added, so a failing save leaves no
            // note.
            da.SaveChanges(cert);
            mgr.AddNote(id, comment, userId, da);
            return _CertificateDOToDetailDTO(cert, da);
        }

        /// <summary>
        /// Takes an entity that is already loaded. It lists profiles newest CertifiedDate first,
        /// and the date is formatted with the default ToString.
        /// </summary>
        public List<OCMHistoryDTO> LoadCertifiedHistory(CertificationDO cert)
        {
            List<OCMHistoryDTO> ret = new List<OCMHistoryDTO>();
            OCMHistoryDTO history;
            foreach (var item in cert.APOCDMCertPolicyProfiles.OrderByDescending(c => c.CertifiedDate))
            {
                history = new OCMHistoryDTO();
                history.CommentInfo = item.Note;
                history.EventDetail = item.InputSource;
                history.EventDate = item.CertifiedDate.ToString();
                ret.Add(history);
            }
            return ret;
        }

        public List<OCMHistoryDTO> LoadCertificationHistory(string userId, string certID)
        {
            var da = new DataAccessor();
            var cert = _LoadCertificateByIDString(certID, da);
            if (cert == null)
            {
                // A missing certification gives null, not an empty list.
                return null;
            }
            return LoadCertifiedHistory(cert);
        }

        /// <summary>
        /// load single certification detail info 
        /// </summary>
        public CompetencyCertificationDTO LoadCertificationDetail(string userId, string certID)
        {
            var da = new DataAccessor();
            var cert = _LoadCertificateByIDString(certID, da);
            if (cert == null)
            {
                return null;
            }
            return _CertificateDOToDetailDTO(cert, da);
        }

        private CertificationDO _LoadCertificateByIDString(string certID, DataAccessor da)
        {
            // Convert.ToInt32 is used here, so an ID beyond the Int32 range throws
            // OverflowException instead of matching.
            var id = Convert.ToInt32(certID);
            var cert_in_db = da.LoadQuery<CertificationDO>().Where(c => c.ID == id).FirstOrDefault();
            return cert_in_db;
        }

        private CompetencyCertificationDTO _CertificateDOToDetailDTO(CertificationDO cert, DataAccessor da)
        {
            CompetencyCertificationDTO ret = new CompetencyCertificationDTO();
            ret.ID = cert.ID.ToString();
            ret.DeviceModel = cert.DeviceModel.Description;
            // With no role set, the DTO falls back to the role with ID 1, using its label and the
            // value "1".
            if (cert.Role != null)
            {
                ret.PermitRole = LabelMgr.GetRuntimeLabel(cert.Role.Description);
                ret.PermitRoleValue = cert.Role.ID.ToString();
            }
            else
            {
                ret.PermitRole = LabelMgr.GetRuntimeLabel(da.LoadQuery<RoleDO>().Where(c => c.ID == 1).FirstOrDefault().Description);
                ret.PermitRoleValue = "1";
            }
            // IsInitialCert picks the phase text; every other certification is reported as
            // recertification.
            ret.CertificationPhase = cert.IsInitialCert ? "Initial" : "Recertification";
            ret.CertificationStatus = mgr.getCertificationStatus(cert, da);

            // Unset dates show as "-". Set dates use the DateTime part of the offset value, so the
            // offset is not shown.
            ret.ExpirationDate = cert.GrantedExpirationDate.HasValue ? cert.GrantedExpirationDate.Value.DateTime.ToString() : "-";
            ret.LockOut = (Convert.ToBoolean(cert.Lockout)) ? OperatorConstant.Yes : OperatorConstant.No;

            ret.CertificationStartDate = cert.StartDate.HasValue ? cert.StartDate.Value.DateTime.ToString() : "-";
            ret.InitialCertificationDate = cert.OriginalCertDate.HasValue ? cert.OriginalCertDate.Value.DateTime.ToString() : "-";
            ret.LastRunQC = GetLastRunQCTime(cert, da);
            // Only the code, ID and names of the operator are copied here, while
            // LoadCertificationOprDetail fills in more.
            ret.OperatorDetailInfromation = new OperatorDTO
            {
                OperatorID = cert.Operator.Code,
                ID = Convert.ToInt32(cert.Operator.ID),
                firstName = cert.Operator.FirstName,
                lastName = cert.Operator.LastName
            };
            return ret;
        }

        public OperatorDTO LoadCertificationOprDetail(string userId, string oprID)
        {
            DataAccessor da;
            OperatorDO operatorObj;
            OperatorDTO ret;
            da = new DataAccessor();
            var oprpkid = Int64.Parse(oprID);
            operatorObj = da.LoadQuery<OperatorDO>().Where(c => c.ID == oprpkid).FirstOrDefault();
            ret = new OperatorDTO();

            // An unknown operator ID gives an empty OperatorDTO, not null.
            if (operatorObj != null)
            {
                ret.ID = Convert.ToInt32(operatorObj.ID);
                ret.OperatorID = operatorObj.Code.ToString();
                ret.firstName = operatorObj.FirstName;
                ret.middleName = operatorObj.MiddleName;
                ret.lastName = operatorObj.LastName;
                ret.location = operatorObj.HomeLocation.Name;
                ret.lockout = mgr.getLockOutProgress(operatorObj);
                ret.certified = mgr.getInProgressStatus(operatorObj, da);
            }
            return ret;
        }
        #region helper methods

        public static string GetLastRunQCTime(Cytebex.POC.Framework.CertificationDO cert, DataAccessor da = null)
        {
            // Callers without an accessor get a new one, so the lookup also works outside a
            // request's accessor.
            if (da == null)
                da = new DataAccessor();

            return GetLastRunLiquidControlTestTime(cert.Operator.ID, cert.DeviceModel.ID, da);
        }

        public static string GetLastRunLiquidControlTestTime(long oprPKID, long devicemodelPKID, DataAccessor da)
        {
            // This stays NA when no test record qualifies.
            string result = CommonLabelConstants.NA;
            // The filter runs in the query: control tests by this operator on this device model
            // that did not fail and have no alert.
            var testRecords = da.LoadQuery<TestRecordDO>().Where(c => c.Operator.ID == oprPKID && c.Device.DeviceModel.ID == devicemodelPKID
                && c.TestType.Name == "CONTROL" && c.Failed == false && c.HasAlert == false).ToList();
            TestRecordDO lastRecord = null;
            // The newest test by MeasureEndTime that has no flags wins. Example: a flagged test at
            // 10:00 and an unflagged test at 9:00 give 9:00.
            foreach (var item in testRecords.OrderByDescending(c => c.MeasureEndTime))
            {
                if (item.TestRecordFlags == null || item.TestRecordFlags.Count() == 0)
                {
                    lastRecord = item;
                    break;
                }
            }
            if (lastRecord != null)
            {
                result = DateUtilities.ConvertToDateTimeString(lastRecord.MeasureEndTime);
            }
            return result;
        }
        #endregion helper methods
    }

    /// <summary>
    /// Compare operator certificate based on ID
    /// </summary>
    public class OperatorCertificateComparatorByID : IComparer<OperatorCertificationDDO>
    {
        /// <summary>
        /// Orders by ID, smallest first.
        /// </summary>
        public int Compare(OperatorCertificationDDO first, OperatorCertificationDDO second)
        {
            if (first.ID == second.ID)
            {
                return 0;
            }
            if (first.ID > second.ID)
            {
                return 1;
            }
            return -1;
        }
    }
}
