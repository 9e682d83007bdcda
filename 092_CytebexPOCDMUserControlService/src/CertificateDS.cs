/*
 * Finds operators at a location whose certifications have the "Expired" status and turns them into
 * one alert header entry per operator. The constructor runs the search at once. _LoadAllAlert
 * sends a DataRequest with a location filter and a status filter, each in its own list, plus the
 * caller's login name, then groups the results by operator. AlertCount ends up as the size of the
 * header list after the load. The static GetCount does not search and returns a count from
 * AllAlertCountDS.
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
    public sealed class CertificateDS : CommonCertAlertDS
    {
        private List<CertificateDDO> _CurrentCertifications = new List<CertificateDDO>();
        public CertificateDS(string locid, string startDate, string endDate, string userId)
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
                fd.ItemValues = "Expired";
                req.FilterList.Add(new List<BaseDO> { fd });
                req.LoginName = UserID;

                _CurrentCertifications = da.Search(req);
                CertificateDDO item;
                // Grouping by OperatorPKID turns several expired certifications of one operator
                // into one entry; for example, five records for two operators give two entries.
                foreach (var cert in _CurrentCertifications.GroupBy(c => c.OperatorPKID))
                {
                    item = cert.FirstOrDefault();
                    // Entries are appended to the inherited list, and this method does not clear
                    // it first.
                    _AlertHeaderList.Add(new KeyValueInfoDTO()
                        {
                            Key = item.OperatorPKID.ToString(),
                            Value = item.FirstName + " " + item.MiddleName + " " + item.LastName + "-" + item.OperatorID
                        });
                }
                AlertCount = _AlertHeaderList.Count;
                return _AlertHeaderList;
            }
        }
        public static int GetCount()
        {
            return AllAlertCountDS.GetCertExpiredCount();
        }


        private int _AlertCount;

        public int AlertCount
        {
            get { return _AlertCount; }
            set { _AlertCount = value; }
        }
    }
}
