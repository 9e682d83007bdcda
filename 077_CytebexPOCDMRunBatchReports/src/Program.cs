/*
 * Produces a PDF for one stored report view and records the run. Main takes a report view ID and
 * an output folder from its arguments and loads that view. It rebuilds the view's filters, asks
 * the report plug-in manager for the report object and its data source, and exports the report to
 * a timestamped PDF. It then saves a new report view row describing the output file. All of this
 * runs inside DMExceptionMgr.Process, and the audit entry after it is written only when
 * exceptionResult reports success.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.DM.ReportPlugInMgr;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.RunBatchReports
{

    class Program
    {
        /// <summary>
        /// Static fields hold values set inside the Process lambda.
        /// </summary>
        private static long reportViewPKID;
        private static string reportID = string.Empty;
        private static string Path = string.Empty;
        private static string ReportPhysicalName = string.Empty;
        private static List<FilterDO> filterslist;
        private static string filters = string.Empty;
        private static object reportInstance = null;
        private static XtraReport report = null;
     
        static void Main(string[] args)
        {
            ReportViewDO reportView = new ReportViewDO();
            int Counter = 0;
            var exceptionResult = new ExceptionStatusDO();
            DMExceptionMgr.Process(
                () =>
                {

                    // The first argument is the report view ID and the second is the output
                    // folder; with no arguments the ID keeps its default of 0 and Path stays
                    // empty.
                    if (args != null && args.Length > 0)
                    {
                        reportViewPKID = Convert.ToInt64(args[0]);
                        Path = args[1];
                    }
                    DataAccessor _dataAccessor = DataAccessor.GetInstance();
                    // OverwriteChanges makes the loaded entities take the current database values
                    // over any values already cached in the context.
                    IQueryable<ReportViewDO> result1 = _dataAccessor.LoadQuery<ReportViewDO>(MergeOption.OverwriteChanges);
                    reportView = result1.Where(c => c.ID == reportViewPKID).FirstOrDefault();
                    reportID = reportView.ReportTemplate;
                    filters = reportView.FilterData;
                    filterslist = FilterMgr.BuildFiltersList(filters);
                    // When the whole period is not used, only the StartDate and EndDate filters
                    // are replaced with the computed duration; all other filters keep their stored
                    // values.
                    if (!reportView.UseWholePeriod)
                    {
                        DurationDTO wholeperioddto = ReportPeriodTypeMgr.CalculateDuration(reportView.PeriodDurationName);
                        foreach (FilterDO filter in filterslist)
                        {
                            if (filter.Name == "StartDate")
                            {
                                filter.ItemValues = wholeperioddto.StartDate.ToString();
                            }
                            else if (filter.Name == "EndDate")
                            {
                                filter.ItemValues = wholeperioddto.EndDate.ToString();
                            }
                        }
                    }
                    LogMgr.Instance.LogInfo("Attempting to generate report in PDF format");
                    ReportPlugInMgr.ReportPlugInMgr reportPlugInMgr = ReportPlugInMgr.ReportPlugInMgr.GetInstance();
                    // The object returned for the template must be an XtraReport, or the cast on
                    // the next line throws.
                    reportInstance=   reportPlugInMgr.GetReportViewByID(reportID);
                    report = (XtraReport)reportInstance;
              
                    report.DataSource = reportPlugInMgr.GetDSObjectByID(reportID, filterslist);
                    // The format uses 12-hour "hh" plus the AM/PM designator "tt", so 3:05:09 PM
                    // becomes "030509PM" in the file name.
                    ReportPhysicalName = reportView.Name + "_" + DateTime.Now.ToString("yyyyMMddhhmmsstt") + ".pdf";
                    // The verbatim string @"\\" is two backslash characters, so the folder and
                    // file name are joined by a double separator.
                    report.ExportToPdf(Path + @"\\" + ReportPhysicalName);
                    LogMgr.Instance.LogInfo(ReportPhysicalName + " is generated successfully at path " + Path);
                    LogMgr.Instance.LogInfo("Attempting to save newly generated report info in table APOCDMReportView");
                    var newReportView = new ReportViewDO();
                    IQueryable<ReportViewDO> result2 = _dataAccessor.LoadQuery<ReportViewDO>(MergeOption.OverwriteChanges);
                    // Existing rows with the same name are counted before the new row is saved, so
                    // if the source view is the only row with that name, Counter is 1.
                    Counter = result2.Where(c => c.Name == reportView.Name).Count();
                    newReportView.JobTaskID = reportView.JobTaskID;
                    newReportView.Name = reportView.Name;
                    newReportView.ViewType = "BatchableView";
                    newReportView.FunctionType = reportView.FunctionType;
                    newReportView.ReportTemplate = reportView.ReportTemplate;
                    newReportView.UserID = reportView.UserID;
                    newReportView.CreateTime = DateTime.Now;
                    newReportView.SequenceNum = Guid.NewGuid();
                    newReportView.UseWholePeriod = reportView.UseWholePeriod;
                    newReportView.PeriodDurationName = reportView.PeriodDurationName;
                    newReportView.PhysicalName = ReportPhysicalName;
                    newReportView.Counter = Counter;
                    // The filters are serialized after any date substitution, so the saved row
                    // holds the period that was actually used.
                    newReportView.FilterData = FilterMgr.FiltersList2String(filterslist);
                    newReportView.SetState(DOState.Created, true);
                    _dataAccessor.SaveChanges(newReportView);
                    LogMgr.Instance.LogInfo("Newly generated report info saved successfully in table APOCDMReportView");
                }, "ErrFailedExecution", exceptionResult, null);
             
            // The audit message joins the view name and Counter, for example "Sales_2", only after
            // a successful run.
            if (exceptionResult.Success)
            {
                IAuditTrailMgr _auditTrailMgr = new AuditTrailMgr();
                _auditTrailMgr.SaveAuditTrail(
             AuditTrailFunctionType.DesignModel, AuditTrailEventName.SaveDMReportTemplate, false, ReportLabelConstants.Scheduling, "", "", ReportLabelConstants.NewBatchReport + " " + reportView.Name + "_" + Counter + " " + ReportLabelConstants.runbyscheduling, null);
            }
        }
    }
}
