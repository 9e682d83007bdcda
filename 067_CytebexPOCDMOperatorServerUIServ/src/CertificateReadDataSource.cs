/*
 * Answers a certificate data request for one operator. GetData copies the request's type, GUID and
 * command onto a new response, parses the first parameter as the operator ID and passes it to
 * Read. Read loads that operator's certification records through OperatorMgr and turns each one
 * into a display row with formatted dates, a status band and lockout text.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;


namespace Cytebex.POC.DM.OperatorServerUIService
{
    internal class CertificateReadDataSource
    {
        /// <summary>
        /// Get Certificate Data;
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseDO GetData(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            string opID = request.Parameters[0].Value;

            // Only the first parameter is read, and long.Parse throws on non-numeric or
            // out-of-range text, so no response is returned in that case.
            long lID = long.Parse(opID);

            response.Data = Read(lID);

            return response;
        }
        /// <summary>
        /// Get Certificate Data From Database
        /// </summary>
        /// <param name="opID"></param>
        /// <returns></returns>
        public CertificateDTO[] Read(long opID)
        {

            OperatorMgr om = new OperatorMgr();
            List<CertificationDO> doCertList = om.LoadCertificatesByOperatorID(opID);

            List<CertificateDTO> dtoCertList = new List<CertificateDTO>();

            // When the load returns a null list, Read returns an empty array rather than null.
            if (doCertList != null)
            {
                foreach (CertificationDO dao in doCertList)
                {
                    CertificateDTO dto = new CertificateDTO();
                    dto.ID = "" + dao.ID;

                    dto.OperatorName = dao.Operator.FirstName + ", " + dao.Operator.LastName;
                    dto.DeviceModelName = dao.DeviceModel.Description;
                    dto.InitialCertificationDate = DateUtilities.ConvertToDateString(dao.OriginalCertDate);
                    dto.StartDate = DateUtilities.ConvertToDateString(dao.StartDate);
                    dto.ExpiredDate = DateUtilities.ConvertToDateString(dao.GrantedExpirationDate);
                    dto.CertificationMethod = "By Group";

                    // The status band is chosen by expiration date. On or after the date from
                    // GetDueDate it is Certified. Otherwise, on or after now it is Due, and
                    // anything earlier is Expired. For example, if now is 1 February and the due
                    // date is 1 March, an expiration of 15 February is Due. The due date is
                    // fetched again for every record.
                    DateTime dt = om.GetDueDate(null);
                    if (dao.GrantedExpirationDate >= dt)
                    {
                        dto.Status = OperatorLabelConst.Certifed;
                        dto.StatusValue = "Certified";
                    }
                    else if (dao.GrantedExpirationDate >= DateTime.Now)
                    {
                        dto.Status = OperatorLabelConst.Due;
                        dto.StatusValue = "Due";
                    }
                    else
                    {
                        dto.Status = OperatorLabelConst.Expired;
                        dto.StatusValue = "Expired";
                    }

                    dto.Comment = " group certified by home location";
                    // Lockout is converted to a boolean and shown as the text Yes or No.
                    dto.LockOut = Convert.ToBoolean(dao.Lockout) ? "Yes" : "No";
                    dto.LastRunQC = OCMDataSource.GetLastRunQCTime(dao, null);
                    dtoCertList.Add(dto);
                }
            }

            return dtoCertList.ToArray();
        }
    }
}
