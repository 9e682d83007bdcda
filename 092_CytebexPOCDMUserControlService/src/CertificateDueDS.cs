/*
 * Builds alert headers for certifications with the "Due" status. The constructor searches at once
 * by location, status and login name, adds one header entry per operator and stores the list size
 * in AlertCount. GetCount returns AllAlertCountDS.GetCertDueCount without running the search.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerUIService;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Cytebex.POC.DM.UserControlService
{
    public sealed class CertificateDueDS : CommonCertAlertDS
    {
        private List<CertificateDDO> _CurrentCertifications = new List<CertificateDDO>();
        public CertificateDueDS(string locid, string startDate, string endDate, string userId)
        {
            _LoadAllAlert(locid, startDate, endDate, userId);
        }

        protected override List<KeyValueInfoDTO> _LoadAllAlert(string locid, string StartDate, string EndDate, string UserID)
        {
            using (DataAccessor da = new DataAccessor())
            {
                DataRequest<CertificateDDO> req = new DataRequest<CertificateDDO>();
                CertificationFilterDef def = new CertificationFilterDef();
                FilterDO fd = def.LocationPKID;
                fd.ItemValues = locid;
                req.FilterList.Add(new List<BaseDO> { fd });
                def = new CertificationFilterDef();
                fd = def.CertifiedStatus;
                fd.ItemValues = "Due";
                req.FilterList.Add(new List<BaseDO> { fd });
                req.LoginName = UserID;

                _CurrentCertifications = da.Search(req);

                // Records are grouped by OperatorPKID, so an operator with several due
                // certifications appears once. The text comes from the group's first record:
                // first, middle and last name joined by single spaces, then a dash and OperatorID.
                // An empty middle name leaves two spaces in a row.
                foreach (var cert in _CurrentCertifications.GroupBy(c => c.OperatorPKID))
                {
                    var item = cert.FirstOrDefault();
                    _AlertHeaderList.Add(new KeyValueInfoDTO()
                    {
                        Key = item.OperatorPKID.ToString(),
                        Value = item.FirstName + " " + item.MiddleName + " " + item.LastName + "-" + item.OperatorID
                    });
                }
                // Counts header entries, which are distinct operators, not certification records.
                AlertCount = _AlertHeaderList.Count;
                return _AlertHeaderList;
            }
        }
        public static int GetCount()
        {
            return AllAlertCountDS.GetCertDueCount();
        }
        private int _AlertCount;

        public int AlertCount
        {
            get { return _AlertCount; }
            set { _AlertCount = value; }
        }
    }
}
