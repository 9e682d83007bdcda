/*
 * Builds the list of report templates offered to the UI for a template type and view mode.
 * LoadReportParameters gets the plug-in manager singleton and passes it to
 * GetReportTemplatesByTypeAndViewMode, which has the manager build its template list and then
 * filters it. LoadReportParameters then removes fixed report IDs when system configuration flags
 * are off. For type "all", each kept template also gets its saved views attached through
 * GetTemplateSavedViews. Each saved view carries schedules, a duration label, location, dates and
 * combo filters read from the stored view.
 */
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ReportPlugInMgr;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.ReportsServerUIService
{
    public class ReportDS
    {
        /// <summary>
        /// This method returns the report templates available on the system based on the type
        /// </summary>
        /// <param name="type">Template type - Views, Reports, Excel Templates</param>
        /// <param name="viewMode">Print, View, Renew, Add</param>
        /// <param name="reportID"></param>
        /// <returns>List of Report templates</returns>
        public static List<ReportTemplateDTO> LoadReportParameters(string type, string viewMode, string reportID = null)
        {
            ReportPlugInMgr.ReportPlugInMgr pluginMgr = ReportPlugInMgr.ReportPlugInMgr.GetInstance();
            List<ReportTemplateDTO> templates;

            templates = GetReportTemplatesByTypeAndViewMode(pluginMgr, type, viewMode, reportID);
            //Check for OCM Configuration
            var ocmEnabled = AppCacheMgr.GetInstance().GetSysConfigItemValue("OCMEnabled");
            // Report IDs 307 and 308 stay only when OCMEnabled reads exactly "1"; an empty value
            // or any other value removes them.
            if (string.IsNullOrEmpty(ocmEnabled.ToString()) || ocmEnabled.ToString() != "1")
            {
                templates = templates.Where(c => (c.reportID != "307") && (c.reportID != "308")).ToList();
            }

            var PVDataExtractEnabled = AppCacheMgr.GetInstance().GetSysConfigItemValue("PVDataExtractEnabled");
            // This flag works the other way from OCMEnabled: IDs 106 and 203 are removed only when
            // the value is empty or "0", so any other value, such as "2", keeps them.
            if (string.IsNullOrEmpty(PVDataExtractEnabled.ToString()) || PVDataExtractEnabled.ToString() == "0")
            {
                templates = templates.Where(c => (c.reportID != "106") && (c.reportID != "203")).ToList();
            }

            return templates;
        }

        private static List<ReportTemplateDTO> GetReportTemplatesByTypeAndViewMode(ReportPlugInMgr.ReportPlugInMgr pluginMgr, string type, string viewMode, string reportID)
        {
            // BuildReportTemplatesDTO must run first, because listReportTemplateDTO is read
            // straight afterwards and holds the templates built for this type and report ID.
            pluginMgr.BuildReportTemplatesDTO(type, reportID);
            List<ReportTemplateDTO> retRpts = pluginMgr.listReportTemplateDTO;
            List<ReportTemplateDTO> retList = new List<ReportTemplateDTO>();

            string sqlEdition = AppCacheMgr.GetInstance().GetSysConfigItemValue("SQLEdition").ToString();

            // All type and view mode comparisons use ToUpper on both sides, so "All", "ALL" and
            // "all" behave the same.
            if (type.ToUpper() == "all".ToUpper())
            {
                var periodDurationId = AppCacheMgr.GetInstance().GetSysConfigItemID("PeriodDurationType");
                var PeriodDurationTypes = AppCacheMgr.GetInstance().GetSysConfigValOptItemsBySysConfigID(periodDurationId.ToString());

                List<ScheduleDTO> schedules = new List<ScheduleDTO>();
                // On the Express edition no schedules are loaded, so every saved view gets an
                // empty Schedules list.
                if (sqlEdition != "Express")
                {
                    var scheduleType = DBScheduler.SchedulingTypes["REPORTING"];
                    schedules = DBScheduler.Instance.GetAllSchedules(scheduleType);
                }
                foreach (ReportTemplateDTO template in retRpts)
                {
                    // For "all" the template's Type is not checked, only its view mode, and the
                    // result is not sorted. A template whose viewMode is "all" matches any
                    // requested mode.
                    if ((template.viewMode.ToUpper() == viewMode.ToUpper()) || (template.viewMode.ToUpper() == "all".ToUpper()))
                    {
                        // GetTemplateSavedViews fills SavedViews on the template passed in and
                        // returns that same object.
                        var newTemplate = GetTemplateSavedViews(template, PeriodDurationTypes, schedules);
                        retList.Add(newTemplate);
                    }
                }
            }
            else
            {
                foreach (ReportTemplateDTO template in retRpts)
                {
                    if (template.Type.ToUpper() == type.ToUpper())
                    {
                        // Unlike the "all" branch, templates whose viewMode is excel_template or
                        // CDS_template are kept whatever view mode was asked for.
                        if (template.viewMode.ToUpper() == viewMode.ToUpper() || template.viewMode.ToUpper() == "all".ToUpper()
                            || template.viewMode.ToUpper() == "excel_template".ToUpper() || template.viewMode.ToUpper() == "CDS_template".ToUpper())
                        {
                            retList.Add(template);
                        }
                    }
                }
                retList = retList.OrderBy(c => c.Description).ToList();
            }
            return retList;
        }

        private static ReportTemplateDTO GetTemplateSavedViews(ReportTemplateDTO ReportTemplate, List<DataElement> PeriodDurationTypes, List<ScheduleDTO> Schedules)
        {
            IFilterMgr filterMgr = new FilterMgr();
            // SavedViews is replaced on each call, so views attached by an earlier call are
            // dropped rather than added to.
            ReportTemplate.SavedViews = new List<TemplateSavedViewsDTO>();
            var accessor = DataAccessor.GetInstance();

            // Only rows with ViewType "SavedView" that belong to this template's reportID become
            // saved views.
            var savedMenuViews =
                accessor.LoadQuery<ReportViewDO>()
                    .Where(
                        c => c.ReportTemplate == ReportTemplate.reportID && c.ViewType == "SavedView").
                    ToList();
            if (savedMenuViews != null && savedMenuViews.Count > 0)
            {
                foreach (var reportView in savedMenuViews)
                {
                    var templateviews = UserTranslator.TranslateTemplateSavedViews(reportView);
                    // This second query matches on Name alone, with no ViewType or template
                    // filter, and takes the newest row by CreateTime. Its CreateTime becomes
                    // LastRunTime; when no row matches, LastRunTime keeps whatever the translator
                    // set.
                    var reportView1 =
                        accessor.LoadQuery<ReportViewDO>()
                            .Where(c => c.Name == reportView.Name)
                            .OrderByDescending(c => c.CreateTime).FirstOrDefault();
                    if (reportView1 != null)
                        templateviews.LastRunTime = Utilities.DateUtilities.ConvertToDateTimeString(reportView1.CreateTime);
                    templateviews.CreatedBy = reportView.UserID;
                    templateviews.ScheduleID = reportView.ScheduleID;
                    templateviews.Schedules = new List<ScheduleDTO>();
                    // Each saved view gets its own list, but the list holds every loaded schedule,
                    // not only the one named by ScheduleID.
                    foreach (ScheduleDTO dto in Schedules)
                        templateviews.Schedules.Add(dto);
                    // UseWholePeriod takes priority. Otherwise the first PeriodDurationTypes entry
                    // whose Key equals PeriodDurationName supplies a runtime label, and with no
                    // match Duration is left as translated.
                    if (reportView.UseWholePeriod)
                    {
                        templateviews.Duration = ReportConstants.WholePeriod;
                    }
                    else
                    {
                        foreach (DataElement de in PeriodDurationTypes)
                        {
                            if (de.Key == reportView.PeriodDurationName)
                            {
                                templateviews.Duration = LabelMgr.GetRuntimeLabel(de.Label);
                                break;
                            }
                        }
                    }
                    templateviews.Filters = new List<Framework.FilterDO>();
                    // The stored FilterData is parsed into filters. LocationID, StartDate and
                    // EndDate go into their own fields, and every other name is looked up among
                    // the function type's combo filters.
                    List<FilterDO> wfilters = FilterMgr.BuildFiltersList(reportView.FilterData);
                    foreach (FilterDO fl in wfilters)
                    {
                        if (fl.Name == "LocationID")
                        {
                            // ItemValues must hold one whole number for Convert.ToInt64. The
                            // location found with that ID supplies the name shown.
                            long LocID = Convert.ToInt64(fl.ItemValues);
                            var locAccessor = DataAccessor.GetInstance();
                            LocationDO loc = locAccessor.LoadQuery<LocationDO>().Where(c => c.ID == LocID).FirstOrDefault();
                            templateviews.Location = CommonLabelConstants.OutputLocationDisplay(loc.Name);
                        }
                        else if (fl.Name == "StartDate")
                        {
                            if(fl.ItemValues == "")
                                templateviews.StartDate = "";
                            else
                                templateviews.StartDate = fl.ItemValues;
                        }
                        else if (fl.Name == "EndDate")
                        {
                            if (fl.ItemValues == "")
                                templateviews.EndDate = "";
                            else
                                templateviews.EndDate = fl.ItemValues;
                        }
                        else
                        {
                            var filterDef = FunctionTypeDef.LookupFilterDefByFunction(reportView.FunctionType);
                            if (filterDef != null)
                            {
                                // The first combo filter with the same name gets the saved value
                                // and is added. A name with no match, or a function type with no
                                // filter definition, adds nothing.
                                foreach (FilterDO afilter in filterDef.ReportComboFilters)
                                {
                                    if (fl.Name == afilter.Name)
                                    {
                                        afilter.ItemValues = fl.ItemValues;
                                        templateviews.Filters.Add(afilter);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Outbound data is loaded only after the loop, so it runs once over all combo
                    // filters gathered for this view.
                    filterMgr.LoadFilterOutboundData(templateviews.Filters);
                    ReportTemplate.SavedViews.Add(templateviews);
                }
            }
            // The same instance the caller passed in is returned, now holding its saved views.
            return ReportTemplate;
        }
    }
}
