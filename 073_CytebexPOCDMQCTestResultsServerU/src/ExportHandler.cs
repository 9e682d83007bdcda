/*
 * Answers an export or print request with one page of QC test records for a user's location.
 * Execute builds a response that echoes the request's type, guid and command. _ExportHandler then
 * reads paging, user and location inside DMExceptionMgr.Process and stores the list from
 * _getResultDTOs as the response data. _getResultDTOs builds a location filter and a test date
 * filter, sets the start row and page size, searches QCTestRecordDDO records and converts them
 * with the shared converter.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    /// <summary>
    /// CEO Export/Print Report command handler 
    /// </summary>
    public class ExportHandler : ICmdExecuter
    {
        #region Instance Variables
        QCTestConverter _recordConverter = new QCTestConverter();
        #endregion Instance Variables

        /// <summary>
        /// Runs the export for every request, whatever its Command, because no command is checked
        /// here.
        /// </summary>
        public ResponseDO Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            ExceptionStatusDO status = _ExportHandler(request, response);

            // On failure Data holds the status message instead of a record list, so callers must
            // check Error first.
            if (!status.Success)
            {
                //Exception occurred.
                response.Error = true;
                response.Data = status.Message;
            }

            return response;
        }

        private ExceptionStatusDO _ExportHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO exceptionStatusDO = new ExceptionStatusDO();
            // the QC screen's parameters, as its InitialLoad reads them: page, page size, user, location
            DMExceptionMgr.Process(delegate ()
            {
                int currentPage, numberPerPage;
                // A value that does not parse leaves the number at 0, which later gives start row
                // 0 and a page size of 0.
                int.TryParse(request.Parameters[1].Value, out currentPage);
                int.TryParse(request.Parameters[2].Value, out numberPerPage);
                response.Data = _getResultDTOs(request.Parameters[3].Value, request.Parameters[4].Value, currentPage, numberPerPage);
            }, exceptionStatusDO);
            return exceptionStatusDO;

        }
        
        private List<QCTestDTO> _getResultDTOs(string userId, string location, int currentPage,
            int numberPerPage)
        {
            DataAccessor acc = new DataAccessor();
            DataRequest<QCTestRecordDDO> req = new DataRequest<QCTestRecordDDO>();

            // Create location filter
            IFilterMgr filterManager = new FilterMgr();
            QCRecordFilterConfigDO ldDO = filterManager.LoadFilterConfig<QCRecordFilterConfigDO>(userId,
                FilterMgr.FilterFunctonType.QC_Control_Data.ToString(), false);

            QCRecordFilterDef filterDef = new QCRecordFilterDef();
            FilterDO fltr = filterDef.LocationPKID;
            fltr.ItemValues = location;
            req.FilterList.Add(new List<BaseDO>() { fltr });

            DateRangeFilterDO df = filterDef.TestDateRange;
            // Only the system-default filter config forces the range to yesterday through today;
            // otherwise the range stays as TestDateRange provides it.
            if (ldDO.IsSystemDefault)
            {
                df.EndDate = DateTime.Today;
                df.StartDate = df.EndDate.AddDays(-1);
            }
            req.FilterList.Add(new List<BaseDO>() { df });

            //Create pagination
            req.RequestedStartRowNum = 0;
            if (currentPage > 0)
            {
                // Pages are 1-based: page 3 with 20 per page starts at row 40, while page 0 or a
                // negative page keeps row 0.
                req.RequestedStartRowNum = (currentPage - 1) * numberPerPage;
            }

            req.PageSize = numberPerPage;

            // Logged in user
            req.LoginName = userId;

            // Execute search
            List<QCTestRecordDDO> dos = acc.Search<QCTestRecordDDO>(req);

            // Convert data objects
            List<QCTestDTO> testDTOs = this._recordConverter.DDOs2QCTestDTOs(dos);
            return testDTOs;
        }
    }
}
