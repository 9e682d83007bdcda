/*
 * Routes report-screen commands from a client request to one handler per command, and implements
 * several of those handlers. ReportsCmdHandler fills a static map from ReportCommand names to
 * handler instances the first time it is called, then forwards each RequestDO by its Command
 * string. Each handler copies RequestType, RequestGuid and Command into a new ResponseDO and runs
 * its work inside DMExceptionMgr.Process with an ExceptionStatusDO. On failure, the handler
 * replaces Data with a localized error label that carries status.Message. Saving a report stores a
 * "SavedView" row, exports a PDF under the application's BatchReports folder and stores an
 * "AdhocView" row naming that file; the view-list and open-PDF handlers read those rows back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.ReportPlugInMgr;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.DM.ReportsServerUIService
{
    /// <summary>
    /// Members are used as dispatch keys through ToString(), so renaming a member changes the
    /// command string that clients must send.
    /// </summary>
    public enum ReportCommand
    {
        Load = 0,
        SaveReport,
        DeleteReportView,
        LoadReportsViewData,
        OpenPDFFile,
        CalculateDuration,
        AssignSchedule,
        LinearityReport
    }

    public class ReportsCmdHandler : IClientCmdHandler
    {

        /// <summary>
        /// Set only after every handler has been added, so a later call skips the Add calls that
        /// would otherwise throw on duplicate keys.
        /// </summary>
        private static bool _INIT = false;
        /// <summary>
        /// Shared by all ReportsCmdHandler instances; each handler object in it is reused by every
        /// request with that command.
        /// </summary>
        private static Dictionary<string, IClientCmdHandler> _HandlerMap = new Dictionary<string, IClientCmdHandler>();

        public ResponseDO Process(RequestDO request)
        {
            // The lock lets only one thread run Init at a time, so two first callers cannot both
            // see _INIT false and add the same key twice. The lookup below runs outside the lock
            // because the map is not written to after Init completes.
            lock (_HandlerMap) Init();
            // An unknown command makes the indexer throw KeyNotFoundException; no ResponseDO is
            // built for it.
            IClientCmdHandler handler = _HandlerMap[request.Command];
            return handler.Process(request);
        }

        private static void Init()
        {
            if (_INIT)
            {
                return;
            }
            _HandlerMap.Add(ReportCommand.Load.ToString(), new ReportLoadHandler());
            _HandlerMap.Add(ReportCommand.SaveReport.ToString(), new SaveReportHandler());
            _HandlerMap.Add(ReportCommand.DeleteReportView.ToString(), new DeleteReportViewHandler());
            _HandlerMap.Add(ReportCommand.LoadReportsViewData.ToString(), new LoadReportsViewDataHandler());
            _HandlerMap.Add(ReportCommand.OpenPDFFile.ToString(), new OpenPDFFileHandler());
            _HandlerMap.Add(ReportCommand.CalculateDuration.ToString(), new CalculateDurationHandler());
            _HandlerMap.Add(ReportCommand.AssignSchedule.ToString(), new AssignScheduleHandler());
            _HandlerMap.Add(ReportCommand.LinearityReport.ToString(), new LinearityReportHandler());

            _INIT = true;
        }
    }

    /// <summary>
    /// Builds the grid of stored batch and ad hoc report views, filtered by function, user and view
    /// name, with each row's display fields and combo filters.
    /// </summary>
    public class LoadReportsViewDataHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            ReportViewContentData dto = new ReportViewContentData();
            FilterMgr mgr = new FilterMgr();

            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // The parameters are positional; for each of them, an empty string or "all" in any
                // letter case means that field is not filtered.
                string Function = request.Parameters[0].Value;
                string User = request.Parameters[1].Value;
                string ViewName = request.Parameters[2].Value;

                ReportViewFilterDef filterDef = new ReportViewFilterDef();
                // Gives the client the default combo filter list, filled with its outbound option
                // data, next to the grid.
                dto.ComboFilters = filterDef.ComboFilters.ToList();
                mgr.LoadFilterOutboundData(dto.ComboFilters);

                DataAccessor da = DataAccessor.GetInstance();
                // Only "BatchableView" and "AdhocView" rows are listed, so the "SavedView" rows
                // written by SaveReportHandler do not appear. OverwriteChanges refreshes cached
                // entities with database values.
                List<ReportViewDO> viewlist = da.LoadQuery<ReportViewDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ViewType=="BatchableView" || c.ViewType=="AdhocView").ToList();
                
                if (viewlist != null && viewlist.Count>0)
                {
                    //if equals "ALL", just get all list
                    if (Function != "" && Function.ToUpper() != "all".ToUpper())
                    {
                        // The function match is case-sensitive, while the user match below ignores
                        // case and the view name must match exactly.
                        viewlist = viewlist.Where(c => c.FunctionType == Function).ToList();
                    }
                    if (User != "" && User.ToUpper() != "all".ToUpper())
                    {
                        viewlist = viewlist.Where(c => c.UserID.ToLower() == User.ToLower()).ToList();
                    }
                    if (ViewName!="" && ViewName.ToUpper()!="all".ToUpper())
                    {
                        viewlist = viewlist.Where(c => c.Name == ViewName).ToList();
                    }

                    // gridData is assigned only when at least one view was loaded before
                    // filtering.
                    dto.gridData = new List<ReportViewDTO>();
                    foreach (ReportViewDO row in viewlist)
                    {
                        ReportViewDTO rowDto = new ReportViewDTO();
                        rowDto.ID = row.ID;
                        // The counter is appended to the name, e.g. Name "Weekly" with Counter 1
                        // is shown as "Weekly_1".
                        rowDto.Name = row.Name + "_" + row.Counter;
                        rowDto.CreateTime = DateUtilities.ConvertToDateTimeString(row.CreateTime);
                        rowDto.CreateMethod = LabelMgr.GetRuntimeLabel(row.ViewType);
                        if (row.UseWholePeriod)
                        {
                            rowDto.PeriodType = ReportConstants.WholePeriod;
                        }
                        else
                        {
                            // For views without the whole-period flag, the label comes from the
                            // cached system-config option whose value is the stored
                            // PeriodDurationName.
                            rowDto.PeriodType = LabelMgr.GetRuntimeLabel(AppCacheMgr.GetInstance().GetSysConfigValOptItemDescByValue(row.PeriodDurationName).ToString());
                        }

                        rowDto.ReportComboFilters = new List<FilterDO>();
                        // Filter values are parsed from the serialized FilterData string that was
                        // stored with the view.
                        List<FilterDO> filters = FilterMgr.BuildFiltersList(row.FilterData);
                        CommonFilterDef filterDef1 = FunctionTypeDef.LookupFilterDefByFunction(row.FunctionType);

                        foreach (FilterDO filter in filters)
                        {
                            // Location, start date and end date become dedicated grid columns.
                            // Other filters are kept only if the function's filter definition
                            // declares a filter with the same name.
                            if (filter.Name == "LocationID")
                            {
                                long LocationID = Convert.ToInt64(filter.ItemValues);
                                LocationDO LocationObj = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(c => c.ID == LocationID);

                                rowDto.Location = CommonLabelConstants.OutputLocationDisplay(LocationObj.Name);
                            }
                            else if (filter.Name == "StartDate")
                            {
                                // The stored value is month/day/year text; an empty value stays
                                // empty, and anything else is re-rendered by the helper below.
                                rowDto.StartDate = filter.ItemValues == "" ? "" : _ConvertUSDateString2Datetime(filter.ItemValues);
                            }
                            else if (filter.Name == "EndDate")
                            {
                                rowDto.EndDate = filter.ItemValues == "" ? "" : _ConvertUSDateString2Datetime(filter.ItemValues);
                            }
                            else if (filterDef1 != null)
                            {
                                // The stored value is copied onto the definition's filter object,
                                // and the first filter with a matching name is added to the row.
                                // Filters that the definition does not name are dropped.
                                foreach (FilterDO saveFilter in filterDef1.ReportComboFilters)
                                {
                                    if (filter.Name == saveFilter.Name)
                                    {
                                        saveFilter.ItemValues = filter.ItemValues;
                                        rowDto.ReportComboFilters.Add(saveFilter);
                                        break;
                                    }
                                }
                            }
                            }

                        // Fills the row's combo filters with their option data so the client can
                        // render them.
                        mgr.LoadFilterOutboundData(rowDto.ReportComboFilters);

                        dto.gridData.Add(rowDto);
                    }

                }

            }, status, null);
            // On failure the partly built dto is discarded and Data holds only the error label.
            if (status.Success)
                response.Data = dto;
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }


            return response;
        }

        /// <summary>
        /// Splits on '/' and reads the parts as month, day and year; any parts after the third are
        /// ignored. If any of the three is not an integer (e.g. "3/15/abc"), the result is "".
        /// Numbers out of range, such as month 13, make the DateTime constructor throw. Fewer than
        /// three parts makes the index access throw.
        /// </summary>
        private string _ConvertUSDateString2Datetime(string dttStringUS)
        {
            DateTime? dttValue = null;
            string dttString = "";
            char[] delimiter = new char[] { '/' };
            string[] splits = dttStringUS.Split(delimiter);
            int iMonth = 0;
            int iDay = 0;
            int iYear = 0;
            bool okMonth = int.TryParse(splits[0], out iMonth);
            bool okDay = int.TryParse(splits[1], out iDay);
            bool okYear = int.TryParse(splits[2], out iYear);
            if (okMonth)
            {
                if (okDay)
                {
                    if (okYear)
                    {
                        dttValue = new DateTime(iYear, iMonth, iDay);
                    }
                }
            }
            if (dttValue.HasValue)
            {
                dttString = dttValue.ConvertToDateString();
            }
            return dttString;
        }
    }

    /// <summary>
    /// Returns the stored PDF file name for a report view ID; the name is relative to the
    /// BatchReports folder used by SaveAdhocView.
    /// </summary>
    public class OpenPDFFileHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            var status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // A non-numeric ID makes Convert.ToInt64 throw, and the exception wrapper turns
                // that into an error response.
                long ReportViewPKID = Convert.ToInt64(request.Parameters[0].Value);
                DataAccessor da = DataAccessor.GetInstance();
                ReportViewDO pdfData = da.LoadQuery<ReportViewDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(c => c.ID == ReportViewPKID);

                // When no view has the ID, Data stays null and Error is not set.
                if (pdfData != null)
                {
                    response.Data = pdfData.PhysicalName;
                }


            }, status, null);
            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }


            return response;
        }
    }

    /// <summary>
    /// Loads the report parameter data for a function and user, optionally narrowed to one report.
    /// </summary>
    public class ReportLoadHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            var status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                string Function = request.Parameters[0].Value;
                string User = request.Parameters[1].Value;
                string reportID = null;
                // reportID is an optional, named parameter; when it is absent, null is passed to
                // LoadReportParameters.
                CommandParameterDO parameterDO = request.Parameters.Where(c => c.Name == "reportID").FirstOrDefault();
                if (parameterDO != null)
                {
                    reportID = parameterDO.Value;
                }
                response.Data = ReportDS.LoadReportParameters(Function, User, reportID);
            }, status, null);
            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }


            return response;
        }
    }

    public class SaveReportHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;
            // Declared outside the lambda so that the audit step after DMExceptionMgr.Process can
            // read the name and whether a duplicate was found.
            string ReportName = string.Empty;
            bool duplicateFound = false;

            var status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // Seven positional parameters are required. Parameter 5 must parse as
                // "True"/"False" for Convert.ToBoolean, or the save fails with an error response.
                ReportName = request.Parameters[0].Value;
                string FunciontType = request.Parameters[1].Value;
                string ReportID = request.Parameters[2].Value;
                string userID = request.Parameters[3].Value;
                string filters = request.Parameters[4].Value;
                bool isUseWholePeriod = Convert.ToBoolean(request.Parameters[5].Value);
                string durationID = request.Parameters[6].Value;

                string fullpath = string.Empty;
                string basefolder = string.Empty;

                basefolder = AppDomain.CurrentDomain.BaseDirectory;
                // PDFs go into a BatchReports folder under the application base directory.
                fullpath = basefolder + "BatchReports";



                DataAccessor da = DataAccessor.GetInstance();
                ReportViewDO ReportObj = null;

                // Name uniqueness is checked against views of every type. Because each save also
                // writes an AdhocView row with the same name, later saves with that name are
                // always rejected.
                ReportObj = da.LoadQuery<ReportViewDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(c => c.Name == ReportName);
                if (ReportObj != null)
                {
                    response.Error = true;
                    response.Data = FilterLabelConstant.SameViewNameExists_Label;
                    duplicateFound = true;
                    // This returns only from the lambda. status stays successful, so the duplicate
                    // message set here is kept, and duplicateFound suppresses the audit entry.
                    return;
                }
                ReportObj = new ReportViewDO();
                ReportObj.Name = ReportName;
                ReportObj.ViewType = "SavedView";
                ReportObj.FilterData = filters;
                ReportObj.FunctionType = FunciontType;
                ReportObj.ReportTemplate = ReportID;
                ReportObj.UserID = userID;
                ReportObj.UseWholePeriod = isUseWholePeriod;
                // A whole-period view stores no duration name.
                ReportObj.PeriodDurationName = ReportObj.UseWholePeriod ? "" : durationID;                
                ReportObj.CreateTime = DateTime.Now;
                ReportObj.SequenceNum = Guid.NewGuid();
                ReportObj.SetState(DOState.Creation, true);
                // The SavedView row is committed before the PDF is exported. If the export fails,
                // this row remains while the response reports an error.
                da.SaveChanges(ReportObj);

                SaveAdhocView(ReportID, ReportName, FunciontType, userID, isUseWholePeriod, durationID, filters,fullpath);

                // Replies with parameter data reloaded for "all" and "batch", so the client can
                // refresh its list with the new report.
                response.Data = ReportDS.LoadReportParameters("all", 
                    "batch", ReportID);

            }, status, null);
            if (status.Success)
            {
                if (!duplicateFound)
                {
                    // The audit entry is written only after a successful, non-duplicate save.
                    IAuditTrailMgr mgr = new AuditTrailMgr();
                    string msg = LabelMgr.GetParameterizedLabel("Msg_NewReportAdded_1", new string[] { ReportName });
                    mgr.SaveAuditTrail(AuditTrailFunctionType.UserManagement, AuditTrailEventName.NewReportAdded, false, UserRoleMgr.GetCurrentLoginUserID(), ""
                       , "", msg, null);
                }
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }


            return response;
        }

        /// <summary>
        /// Renders the chosen report template to PDF with data selected by the saved filters, then
        /// stores an AdhocView row that points at the file.
        /// </summary>
        private void SaveAdhocView(string reportID, string ReportName, string FuncType, string userID, bool UseWholePeriod, string Duration, string filters, string FullPath)
        {

            object _RPRObj = null;
            DevExpress.XtraReports.UI.XtraReport _XReport = null;
            List<FilterDO> filterSettings;
            string DocumentName = string.Empty;
            filterSettings = FilterMgr.BuildFiltersList(filters);
            DataAccessor da = DataAccessor.GetInstance();
            ReportPlugInMgr.ReportPlugInMgr _RPRMgr = ReportPlugInMgr.ReportPlugInMgr.GetInstance();

            _RPRObj = _RPRMgr.GetReportViewByID(reportID);
            _XReport = (DevExpress.XtraReports.UI.XtraReport)_RPRObj;
            // The report's data source is built by the plug-in manager from the template ID and
            // the parsed filters.
            _XReport.DataSource = _RPRMgr.GetDSObjectByID(reportID, filterSettings);
            // The timestamp uses a 12-hour clock plus the AM/PM designator, e.g.
            // "Weekly_<yyyyMMddhhmmss>PM.pdf".
            DocumentName = ReportName + "_"+ DateTime.Now.ToString("yyyyMMddhhmmsstt") + ".pdf";
            // The name is checked before anything is written, so a report name that resolves
            // outside the folder throws and no file or AdhocView row is created.
            EnsureInsideFolder(FullPath, DocumentName);
            _XReport.ExportToPdf( FullPath +"\\\\" + DocumentName);

            ReportViewDO reportView = new ReportViewDO();
            reportView.Name = ReportName;
            reportView.ViewType = "AdhocView";
            reportView.FunctionType = FuncType;
            reportView.ReportTemplate = reportID;
            reportView.UserID = userID;
            reportView.CreateTime = DateTime.Now;
            reportView.SequenceNum = Guid.NewGuid();
            reportView.UseWholePeriod = UseWholePeriod;
            // A duration of "0" is stored as empty. The whole-period flag is still stored
            // separately, unlike the SavedView row, which clears the duration from that flag.
            reportView.PeriodDurationName = Duration == "0" ? "" : Duration;
            // Only the file name is stored; OpenPDFFileHandler returns it as-is.
            reportView.PhysicalName = DocumentName;
            // With a counter of 1, the view list shows this view as "<name>_1".
            reportView.Counter = 1;
            // Filters are re-serialized from the parsed list, so the stored text is in FilterMgr's
            // format and not necessarily the client's original string.
            reportView.FilterData = FilterMgr.FiltersList2String(filterSettings);

            reportView.SetState(DOState.Creation, true);
            da.SaveChanges(reportView);
            
        }

        /// <summary>
        /// Normalizes the folder to a full path with exactly one trailing separator, then resolves
        /// the combined path and requires it to start with that prefix, ignoring case. A name such
        /// as "..\x.pdf" resolves to the parent folder and fails. The trailing separator keeps a
        /// sibling such as "BatchReportsOld" from matching. A rooted file name replaces the folder
        /// in Path.Combine and also fails.
        /// </summary>
        private static void EnsureInsideFolder(string folder, string fileName)
        {
            string baseDir = System.IO.Path.GetFullPath(folder).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            string target = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseDir, fileName));
            if (!target.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid report name.", "fileName");
            }
        }
    }

    /// <summary>
    /// Passes the whole request to LinearityDS and returns its plot data, or the standard error
    /// label on failure.
    /// </summary>
    public class LinearityReportHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            var status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                LinearityDS linearity = new LinearityDS();
                response.Data = linearity.getLinearityPlot(request);

            }, status, null);
            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }


            return response;
        }

    }
}
