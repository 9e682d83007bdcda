/*
 * Returns the detail key/value pairs of one audit-trail entry, shaped for a sub-grid. Process runs
 * _LoadDetailInforByAuditTrailEntry under DMExceptionMgr.Process, and the helper writes
 * response.Data directly. On failure, Data is replaced by a parameterized failure label that
 * carries the exception message. The helper echoes SubGridID, Rows and PageIndex back and loads
 * the AuditTrailDO whose ID matches RowID. AuditTrailMgr.CreateDetailList then turns that entry's
 * Detail into pairs.
 */
#region Includes
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;

#endregion  Includes

namespace Cytebex.POC.DM.GlobalServerUIService
{
    #region Public class
    public class LoadDetailInforByAuditTrailEntryHandler : BaseHandler
    {
        #region Public Override Methods

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            //1) Run requested method
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(
                () =>
                {
                    _LoadDetailInforByAuditTrailEntry(request, response);
                },
                exceptionStatus,
                null);

            if (exceptionStatus.Success == true)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                // The exception message fills the single parameter of Msg_FailedException_1.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionStatus.Message);
            }

            return response;

        }
        #endregion

        private void _LoadDetailInforByAuditTrailEntry(RequestDO request, ResponseDO response)
        {
          
            DetailPackageDTO detail = new DetailPackageDTO();
            // SubGridID, Rows and PageIndex play no part in the lookup; they are only copied back
            // into the result. A missing parameter throws when .Value is read.
            detail.subGridId = request.Parameters.Where(c => c.Name == "SubGridID").FirstOrDefault().Value;
            detail.rows =  request.Parameters.Where(c => c.Name == "Rows").FirstOrDefault().Value;
            detail.page = new page();
            detail.page.PageIndex = request.Parameters.Where(c => c.Name == "PageIndex").FirstOrDefault().Value;
            string rowID = request.Parameters.Where(c => c.Name == "RowID").FirstOrDefault().Value;
            AuditTrailMgr auditTrailMgr = new AuditTrailMgr();

            DataAccessor m_DataAccessor = new DataAccessor();
            // RowID must parse as a long. An empty or non-numeric value throws FormatException,
            // and a null one throws ArgumentNullException.
            long id = long.Parse(rowID);
                       

          
            // If no row matches, audit is null and reading audit.Detail below throws.
            AuditTrailDO audit = m_DataAccessor.LoadQuery<AuditTrailDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();

            detail.page.DetailInfoPairs = auditTrailMgr.CreateDetailList(audit.Detail);
            // The count is sent as a string; for example, three pairs give "3".
            detail.page.DetailInfoPairCount = detail.page.DetailInfoPairs.Count().ToString();
            response.Data = detail;
        }
        /// <summary>
        /// Shape of response.Data: the echoed sub-grid ID and row count, plus one page of detail
        /// pairs.
        /// </summary>
        private class DetailPackageDTO
        {
            public string subGridId { get; set; } //This is the parent sub grid row id
            public page page { get; set; }
            public string rows { get; set; } 
        }
        private class page
        {
            public List<DetailInfoDTO> DetailInfoPairs { get; set; }
            public string PageIndex { get; set; }
            
            public string DetailInfoPairCount { get; set; }
        }
    }
    #endregion
}
