/*
 * Works out operator certification summaries, adds operator notes, checks how many operators
 * changed since a given time, and builds initial certification records. The status and count
 * methods share GetDueDate, which sets the warning cutoff as now plus a day count read from system
 * configuration. _PersistInitialCert chooses one of two paths for each certificate: if the
 * operator and model already have a tracker, it certifies through TrackerMgr; otherwise it builds
 * a new CertificationDO and an audit entry. The caller must save the returned objects with the
 * same DataAccessor. isOperatorChangeDLTime is set as a side effect of that second path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorManagement
{
    public partial class OperatorMgr : IOperatorMgr
    {
        #region Private constants

        private const string oprObjNameFmt = "{0}: {1}";
        private const string certObjNameFmt = "{0}: {1}";
        #endregion
        #region Event and props
        private OperatorEventHandler operatorEventHandler;
        /// <summary>
        /// Set to true by _PersistInitialCert whenever it builds a new certification for any model
        /// except the one whose name the code tests for.
        /// </summary>
        public bool isOperatorChangeDLTime;
        #endregion
        #region Additional data items
        /// <summary>
        /// Returns now plus N days, where N is the integer value of the CertificationExpireWarning
        /// config row. For example, a value of 30 gives a date 30 days ahead. A null accessor is
        /// replaced with a new one. If the row is missing, FirstOrDefault yields null and reading
        /// Value throws.
        /// </summary>
        public DateTime GetDueDate(DataAccessor da)
        {
            if (da == null)
            {
                da = new DataAccessor();
            }


            var sdate = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);

            int n = Convert.ToInt32(sdate.Where(c => c.Name == "CertificationExpireWarning").FirstOrDefault().Value);

            DateTime date = (System.DateTime)DateTime.Now.AddDays(n);
            return date;


        }

        /// <summary>
        /// Gives "Expired" when the granted expiry has already passed. Gives "Due" when it falls
        /// between now and the GetDueDate cutoff, and "Certified" when it is at or past the cutoff.
        /// With a 30-day window, an expiry 10 days away is Due and one 40 days away is Certified.
        /// An inactive operator gets NA.
        /// </summary>
        public string getCertificationStatus(CertificationDO cert, DataAccessor da)
        {

            string status = string.Empty;
            //define the sysconfig
            DateTime date = GetDueDate(da);
            // Only the exact string "Y" counts as active; every other value falls through to NA.
            if (cert.Operator.Active == "Y")
            {
                // A certificate with no granted expiry gets NA even when the operator is active.
                if (cert.GrantedExpirationDate != null)
                {
                    //certified check
                    if (cert.GrantedExpirationDate < DateTime.Now)
                    {
                        status = "Expired";
                    }
                    else if ((cert.GrantedExpirationDate >= DateTime.Now) && (cert.GrantedExpirationDate < date))
                    {
                        status = "Due";
                    }
                    else
                    {
                        status = "Certified";
                    }
                }
                else
                {
                    status = OperatorConstant.NA;
                }
            }
            else
            {
                status = OperatorConstant.NA;
            }

            return status;
        }

        /// <summary>
        /// Counts only certificates that have an OriginalCertDate. The numerator is those whose
        /// Lockout equals true, which gives a result such as "2 of 5 Lock Out".
        /// </summary>
        public string getLockOutProgress(OperatorDO opr)
        {

            string status = string.Empty;
            var certs = opr.Certifications.Where(c => c.OriginalCertDate != null);
            int total = certs.Count();

            int certed_count = certs.Where(c => c.Lockout == true ? true : false).Count();

            status = certed_count.ToString() + " of " + total.ToString() + " Lock Out";

            return status;
        }

        /// <summary>
        /// Counts certificates that expire at or after the warning cutoff, so Due and Expired ones
        /// are left out. With a 30-day window and expiries 5, 40 and 100 days away, the result is
        /// "2 of 3 Certified".
        /// </summary>
        public string getInProgressStatus(OperatorDO opr, DataAccessor da)
        {
            string status = string.Empty;
            //define the sysconfig
            DateTime date = GetDueDate(da);
            var certs = opr.Certifications.Where(c => c.OriginalCertDate != null);
            int certed_count = certs.Where(c => c.GrantedExpirationDate >= date).Count();
            int total = certs.Count();

            status = certed_count.ToString() + " of " + total.ToString() + " Certified";

            return status;
        }
        /// <summary>
        /// Unlike GetDueDate, this does not create an accessor when da is null.
        /// </summary>
        public List<RoleDO> LoadAllRoles(DataAccessor da)
        {
            return da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).ToList<RoleDO>();
        }
        #endregion

        /// <summary>
        /// Uses and disposes its own accessor. If no operator matches oprID, the note is saved with
        /// a null Operator.
        /// </summary>
        public void AddNote(long oprID, string comment, string userName)
        {
            using (DataAccessor da = new DataAccessor())
            {
                OperatorNoteDO note = new OperatorNoteDO()
                {
                    CreateTime = DateTimeOffset.Now,
                    LoginName = userName,
                    Description = comment,
                    Operator = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.ID == oprID).FirstOrDefault()
                };
                // Marks the note for insertion so that SaveChanges adds it.
                note.SetState(DOState.New);

                da.SaveChanges(note);
            }
        }
        /// <summary>
        /// Searches device-operator rows that match the device's facility and model. It counts the
        /// rows whose IncrIndicatorTime is later than operatorUpdateDTT. If no device has this id,
        /// reading FacilityPKID throws.
        /// </summary>
        public bool IsIncrementalDownloadMoreThanThreshold(long id, DateTimeOffset? operatorUpdateDTT, int thresholdLimit = 1000)
        {
            using (var da = new DataAccessor())
            {
                var request = new DataRequest<DeviceOperatorDDO>();

                var certByInstrumentFilters = new OperatorCert4InstrFilterDef();


                var device = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();
                #region Faclity location
                //facility id
                FilterDO fiter = certByInstrumentFilters.FacilityLocPKID;
                fiter.ItemValues = device.FacilityPKID.ToString();
                // Each filter is added as its own list in FilterList.
                request.FilterList.Add(new List<BaseDO> { fiter });
                #endregion

                #region instrument model
                FilterDO filter = certByInstrumentFilters.DeviceModelPKID;
                filter.ItemValues = device.DeviceModelPKID.ToString();
                request.FilterList.Add(new List<BaseDO> { filter });

                #endregion        
                // Runs the search under the system user key rather than a caller's login.
                request.LoginName = SecurityConstant.User_Sys_Key;

                var operatorDDOList = da.Search<DeviceOperatorDDO>(request);

                // Take(4000) caps the count, so a threshold of 4000 or more always gives false. A
                // null operatorUpdateDTT makes every lifted comparison false, so the result is
                // false. For example, 1200 newer rows against the default threshold of 1000 gives
                // true.
                return operatorDDOList.Where(o => o.IncrIndicatorTime > operatorUpdateDTT).OrderByDescending(o => o.IncrIndicatorTime).Take(4000).Count() > thresholdLimit;
            }

        }
        #region Private methods

        /// <summary>
        /// Returns only the newly built certification objects, and auditList gets an entry for each
        /// of them. Certificates handled through an existing tracker add nothing to either list.
        /// </summary>
        private List<BaseDO> _PersistInitialCert(List<CertificateDTO> certs,
                                                                            string comment, string userId,
                                                                            out List<AuditTrailDTO> auditList, DataAccessor da)
        {
            #region instance variables
            auditList = new List<AuditTrailDTO>();
            AuditTrailMgr auditTrailMgr = new AuditTrailMgr();

            List<BaseDO> certList = new List<BaseDO>();
            #endregion

            TrackerMgr trackerMgr = new TrackerMgr();

            foreach (CertificateDTO cert in certs)
            {
                List<DetailInfoDTO> list = new List<DetailInfoDTO>();
                CertificationDO cd = new CertificationDO();

                // long.Parse throws on an empty or non-numeric id.
                long oprid = long.Parse(cert.OperatorPKID);
                long modelid = long.Parse(cert.DeviceModelPKID);

                DateTimeOffset? startDate = null;
                if (!string.IsNullOrEmpty(cert.StartDate))
                {
                    startDate = DateUtilities.ConvertToDateTime(cert.StartDate, "00:00");
                }

                // Uses InitialCertificationDate when it is given and otherwise falls back to the
                // start date; both can end up null.
                DateTimeOffset? originalCertDate = null;
                if (!string.IsNullOrEmpty(cert.InitialCertificationDate))
                {
                    originalCertDate = DateUtilities.ConvertToDateTime(cert.InitialCertificationDate, "00:00");
                }
                else
                {
                    originalCertDate = startDate;
                }

                // An empty ExpiredDate becomes the current moment, so getCertificationStatus
                // reports such a certificate as Expired as soon as that moment passes.
                DateTimeOffset expiredDate = string.IsNullOrEmpty(cert.ExpiredDate) ? DateTimeOffset.Now : DateUtilities.ConvertToDateTime(cert.ExpiredDate, "00:00");

                OCMOprCmpTrackerDDO tracker = trackerMgr.GetTrackersByOperatorIDAndDeviceModel(oprid, modelid);
                if (tracker != null)
                {
                    // A missing start date defaults to now on the tracker path.
                    trackerMgr.CertifyOperatorByTracker(userId, tracker.TrackerID, startDate ?? DateTimeOffset.Now, expiredDate, comment, CertificationMethod.Initial, originalCertDate);
                }
                else
                {
                    #region new cert
                    // First throws if no operator has this id. The model lookup uses
                    // FirstOrDefault, so a missing model leaves DeviceModel null and the Name
                    // access below throws.
                    cd.Operator = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.ID == oprid).First();
                    cd.Operator.CreateTime = DateTimeOffset.Now;
                    DeviceModelDO model = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(c => c.ID == modelid).FirstOrDefault();
                    cd.DeviceModel = model;

                    cd.SetState(DOState.New, true);
                    cd.OriginalCertDate = originalCertDate;
                    cd.StartDate = startDate;
                    cd.GrantedExpirationDate = expiredDate;
                    // The working expiration date starts out equal to the granted one.
                    cd.ExpirationDate = cd.GrantedExpirationDate;
                    cd.CreateTime = DateTimeOffset.Now;
                    cd.Deleted = false;
                    cd.Operator.IncrIndicatorTime = DateTimeOffset.Now;
                    cd.UpdateTime = DateTimeOffset.Now;
                    cd.CUDCode = 1;
                    // A new certification for an inactive operator is created already locked out.
                    if (cd.Operator.Active == "Y")
                    {
                        cd.Lockout = false;
                    }
                    else
                    {
                        cd.Lockout = true;
                    }
                    if (cd.DeviceModel.Name != "i-STAT500")
                    {
                        isOperatorChangeDLTime = true;
                    }

                    // For example, a model named "M1" and an operator code "42" give "M1-42".
                    cd.Name = cd.DeviceModel.Name + "-" + cd.Operator.Code;

                    // An empty RolePKID becomes -1, which selects the role named "USER". An id
                    // that matches no role leaves Role null.
                    long roleid = string.IsNullOrEmpty(cert.RolePKID) ? -1L : long.Parse(cert.RolePKID);
                    if (roleid == -1L)
                    {
                        cd.Role = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "USER").FirstOrDefault();
                    }
                    else
                    {
                        cd.Role = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).Where(c => c.ID == roleid).FirstOrDefault();
                    }
                    cd.IsInitialCert = true;
                    // An empty method defaults to OperatorConstant.Manual.
                    cd.CertMethod = string.IsNullOrEmpty(cert.CertificationMethod) ? OperatorConstant.Manual : cert.CertificationMethod;

                    // A whitespace-only comment adds no note, and a null comment makes Trim throw.
                    if (comment.Trim() != "")
                    {
                        if (cd.CertificateNotes == null)
                        {
                            cd.CertificateNotes = new List<CertificateNoteDO>();
                        }
                        CertificateNoteDO note = new CertificateNoteDO();
                        note.Description = comment;
                        note.Name = comment;
                        note.CreateTime = DateTimeOffset.Now;
                        note.LoginName = userId;
                        cd.CertificateNotes.Add(note);
                    }

                    // The detail records the model description, NA as the old value and the new
                    // expiry date as text.
                    list.Add(auditTrailMgr.ConstructDetailDTO(model.Description, CommonLabelConstants.NA, DateUtilities.ConvertToDateString(expiredDate)));

                    certList.Add(cd);
                    // This gives an object name such as "Model description: 42", in the same shape
                    // as the format constants.
                    string objectName = string.Format("{0}: {1}", cd.DeviceModel.Description, cd.Operator.Code);
                    AuditTrailDTO item = new AuditTrailDTO
                    {
                        Updator = userId,
                        ObjectID = oprid.ToString(),
                        ObjectName = objectName,
                        LogInformationList = list
                    };
                    auditList.Add(item);
                    #endregion
                }
            }
            // Closes the tracker manager's database after the loop.
            trackerMgr.CloseDb();
            return certList;
        }

        private List<BaseDO> _PersistRecert(List<CertificateDTO> certs,
                                                                            string comment, string userId,
                                                                            out List<AuditTrailDTO> auditList, DataAccessor da)
        {
            // Passes false as _Recert's final argument and returns its certificates and audit list
            // unchanged.
            return _Recert(certs, comment, userId, out auditList, da, false);
        }

        #endregion
    }
}
