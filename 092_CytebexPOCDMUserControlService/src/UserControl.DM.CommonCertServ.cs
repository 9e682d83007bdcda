/*
 * Turns an operator's certifications into display rows for certificate alerts. GetCertifications
 * picks either the certifications that have already expired or those expiring before the operator
 * manager's due date. GetCertificate then fills one CertificateDTO per certification with
 * formatted dates, HTML fragments, the latest passing control test and a status. Derived classes
 * supply the alert loading and share the header list that GetAlertHeaderList returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.OperatorManagement;

namespace Cytebex.POC.DM.UserControlService
{
    public abstract class CommonCertAlertDS
    {
        #region Fields

        protected List<KeyValueInfoDTO> _AlertHeaderList = new List<KeyValueInfoDTO>();

        #endregion

        #region Ctor

        protected CommonCertAlertDS()
        {
        }

        #endregion

        #region Abstract Methods

        protected abstract List<KeyValueInfoDTO> _LoadAllAlert(string locid, string StartDate, string EndDate, string UserID);

        #endregion

        #region Public Methods

        public List<KeyValueInfoDTO> GetAlertHeaderList()
        {
            return _AlertHeaderList;
        }

        #endregion

        public static List<CertificateDTO> GetCertifications(OperatorDO opr, string alertType)
        {
            List<CertificateDTO> certList = new List<CertificateDTO>();
            ICollection<CertificationDO> coll = opr.Certifications;
            OperatorMgr mgr = new OperatorMgr();
            // The due date is the upper bound of the soon-to-expire window used in the else
            // branch.
            DateTime duedate = mgr.GetDueDate(null);

            // Only the exact string "ExpiredCertificate" selects expired certifications; any other
            // value, including null, selects those still valid now but expiring before the due
            // date.
            if (alertType == "ExpiredCertificate")
            {
                // Expired means the granted expiration is before the current moment; a
                // certification with no expiration date fails both filters, since lifted
                // comparisons with null are false.
                coll = opr.Certifications.Where
                    (c => c.GrantedExpirationDate < DateTimeOffset.Now).ToList();
            }
            else
            {
                coll = opr.Certifications.Where
                    (c => c.GrantedExpirationDate >= DateTimeOffset.Now &&
                        c.GrantedExpirationDate < duedate).ToList();
            }
            foreach (CertificationDO cert in coll)
            {
                certList.Add(GetCertificate(cert));
            }
            return certList;
        }

        private static CertificateDTO GetCertificate(CertificationDO certificate)
        {
            using (DataAccessor accessor = new DataAccessor())
            {
                CertificateDTO cert = new CertificateDTO();
                cert.ID = certificate.ID.ToString();
                cert.DeviceModel = certificate.DeviceModel.Description;
                cert.StartDate = DateUtilities.ConvertToDateString(certificate.StartDate);
                // The expiration date is wrapped in a span with class red, so this field carries
                // HTML markup, not plain text.
                cert.ExpirationDate = "<span class=\"red\">"
                    + DateUtilities.ConvertToDateString(certificate.GrantedExpirationDate.Value.Date) + "</span>";
                // Stays "N/A" when the operator has no passing control test on a device of this
                // model.
                cert.LastRunQC = "N/A";

                cert.InitialCertificationDate = DateUtilities.ConvertToDateString(certificate.OriginalCertDate);

                IQueryable<TestRecordDO> trList = accessor.LoadQuery<TestRecordDO>();
                // Matches non-failed tests of type CONTROL run by the same operator on any device
                // of the certification's device model.
                var tr = trList.Where(c => c.Operator.ID == certificate.Operator.ID
                    && c.Failed == false
                    && c.Device.DeviceModel.ID == certificate.DeviceModel.ID
                    && c.TestType.Name == "CONTROL");

                if (tr.Count() > 0)
                {
                    // The latest end time is found first, then the record with that time is
                    // fetched; if several share it, FirstOrDefault takes one of them.
                    var maxtime = tr.Max(c => c.MeasureEndTime).Value;
                    var tr1 = tr.Where(c => c.MeasureEndTime == maxtime).FirstOrDefault();

                    if (tr1 != null)
                    {
                        cert.LastRunQC = DateUtilities.ConvertToDateTimeString(tr1.MeasureEndTime.Value.DateTime);
                    }
                }

                HtmlInputText txt = new HtmlInputText();
                // The input control only holds the string; the field receives raw markup for a
                // disabled text box whose id ends with the certification ID.
                txt.Value = "<input id='RecertificationCertificate_" + certificate.ID.ToString() + "' type='text' size='10' disabled>";
                cert.RecertificationDate = txt.Value;

                OperatorMgr mgr = new OperatorMgr();
                DateTime duedate = mgr.GetDueDate(null);

                // Example: an expiration at or after the due date is Certified, one between now
                // and the due date is Due, and one before now is Expired.
                if (certificate.GrantedExpirationDate >= duedate)
                {
                    cert.Status = UserControlLabelConstants.Certified;
                }
                else
                {
                    if (certificate.GrantedExpirationDate >= DateTime.Now)
                    {
                        cert.Status = UserControlLabelConstants.Due;
                    }
                    else
                    {
                        cert.Status = UserControlLabelConstants.Expired;
                    }
                }

                return cert;
            }
        }
    }
}
