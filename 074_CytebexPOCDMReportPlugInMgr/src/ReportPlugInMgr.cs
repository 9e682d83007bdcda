/*
 * Reads report template definitions from an XML file under the configuration path into a
 * dictionary keyed by report ID, then loads one assembly and creates view and data-source objects
 * from it by class name. A single shared instance does this loading once, in its private
 * constructor. BuildReportTemplatesDTO copies the stored templates into the public list with
 * localized descriptions, narrows that list by type and view mode, and attaches filter objects
 * matched by name. The lookup methods index the dictionary by report ID and create instances from
 * the loaded assembly.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Cytebex.POC.DM.ReportPlugInMgr
{
  public class ReportPlugInMgr
  {
    private Assembly _Assembly;
    /// <summary>
    /// Rebuilt on each BuildReportTemplatesDTO call, so its contents reflect the last type and
    /// reportID passed.
    /// </summary>
    public List<ReportTemplateDTO> listReportTemplateDTO;

    #region 

    /// <summary>
    /// Created lazily on the first GetInstance call; the private constructor means every caller
    /// reaches the manager through that method.
    /// </summary>
    private static ReportPlugInMgr _mgr = null;
    /// <summary>
    /// Default assembly name, replaced in _Init by the first template's reportAssembly when that
    /// value is non-empty.
    /// </summary>
    private static string _AssemblyName = "Cytebex.POC.DM.WebReports";

    /// <summary>
    /// Keyed by reportID; Add throws on a duplicate ID in the XML, and indexing with an unknown ID
    /// throws KeyNotFoundException.
    /// </summary>
    private Dictionary<string, ReportTemplateDTO> _reportTemplates = new Dictionary<string, ReportTemplateDTO>();
    #endregion

    private XElement _root;
    private bool _Inited = false;

    public static ReportPlugInMgr GetInstance()
    {
      if (_mgr == null)
      {
        _mgr = new ReportPlugInMgr();    
      }

      return _mgr;
    }

    private ReportPlugInMgr()
    {
      _Init();
    }

    /// <summary>
    /// Templates must be loaded before GetDLLName runs, since the assembly name is taken from a
    /// loaded template. Assembly.Load throws if the named assembly cannot be found.
    /// </summary>
    private void _Init()
    {
      if (!_Inited)
      {
        _LoadReportTemplates();

        string dllName = GetDLLName();
        if (dllName != null && dllName != "")
          _AssemblyName = dllName.Trim();

        _Assembly = Assembly.Load(_AssemblyName);
        _Inited = true;
      }
    }

    private void _LoadReportTemplates()
    {
      string xmlPath = ConfigurationPath.Path + @"\ReportTemplate.xml";

      XDocument configXDoc = XDocument.Load(xmlPath);
      _root = configXDoc.Root;

      BuildReportTemplates();
    }

    private void BuildReportTemplates()
    {
      // Each child of the root is one template; every element read below is required, since
      // Element(...) returns null for a missing one and reading Value then throws.
      List<XElement> reportTemplates = _root.Elements().ToList<XElement>();

      foreach (var reportTemplate in reportTemplates)
      {
        // Templates with these three IDs are skipped and never reach the dictionary, so later
        // lookups by them throw.
        if (reportTemplate.Element("reportID").Value != "666"
          && reportTemplate.Element("reportID").Value != "1112"
          && reportTemplate.Element("reportID").Value != "1111")
        {
          ReportTemplateDTO reportTemplateDTO = new ReportTemplateDTO();
          reportTemplateDTO.reportID = reportTemplate.Element("reportID").Value;
          reportTemplateDTO.Name = reportTemplate.Element("name").Value;
          reportTemplateDTO.Description = reportTemplate.Element("description").Value;
          reportTemplateDTO.viewMode = reportTemplate.Element("viewMode").Value;
          reportTemplateDTO.Type = reportTemplate.Element("type").Value;
          reportTemplateDTO.CountLimit = reportTemplate.Element("CountLimit").Value;
          reportTemplateDTO.URL = reportTemplate.Element("url").Value;
          reportTemplateDTO.reportAssembly = reportTemplate.Element("reportAssembly").Value;
          reportTemplateDTO.reportViewClass = reportTemplate.Element("reportViewClass").Value;
          reportTemplateDTO.reportDSClass = reportTemplate.Element("reportDSClass").Value;

          XElement reportFilters = reportTemplate.Element("filters");
          List<XElement> listFilters = reportFilters.Elements().ToList<XElement>();
          reportTemplateDTO.XMLFilters = new List<string>();
          foreach (var reportFilter in listFilters)
          {   
            reportTemplateDTO.XMLFilters.Add(reportFilter.Value);                
          }

          _reportTemplates.Add(reportTemplateDTO.reportID, reportTemplateDTO);
        }
      }
    }

    /// <summary>
    /// With type "all", the list keeps every template and only one gets filters: the first when
    /// reportID is null, otherwise those whose reportID matches. Any other type, including null,
    /// keeps only templates of that exact Type whose viewMode is one of the four listed values, and
    /// builds filters for each. For example, type "X" keeps a template with Type "X" and viewMode
    /// "inline" but drops one with Type "X" and viewMode "none".
    /// </summary>
    public void BuildReportTemplatesDTO(string type = null, string reportID = null)
    {
      listReportTemplateDTO = new List<ReportTemplateDTO>();

      foreach (ReportTemplateDTO reportTemplateDTO in _reportTemplates.Values)
      {
        var tmp = new ReportTemplateDTO();
        tmp.reportID = reportTemplateDTO.reportID;
        tmp.Name = reportTemplateDTO.Name;
        tmp.Description = LabelMgr.GetRuntimeLabel(reportTemplateDTO.Description);
        tmp.viewMode = reportTemplateDTO.viewMode;
        tmp.Type = reportTemplateDTO.Type;
        tmp.CountLimit = reportTemplateDTO.CountLimit;
        tmp.URL = reportTemplateDTO.URL;
        tmp.reportAssembly = reportTemplateDTO.reportAssembly;
        tmp.reportViewClass = reportTemplateDTO.reportViewClass;
        tmp.reportDSClass = reportTemplateDTO.reportDSClass;
        // The filter name list is shared by reference with the stored template, not copied.
        tmp.XMLFilters = reportTemplateDTO.XMLFilters;

        listReportTemplateDTO.Add(tmp);
      }

      if (type == "all")
      {
        if (reportID == null)
        {
          // With an empty template list this index throws ArgumentOutOfRangeException.
          BuildFilters(listReportTemplateDTO[0]);
        }
        else
        {
          foreach (var reportTemplateDTO in listReportTemplateDTO)
          {
            if (reportTemplateDTO.reportID == reportID)
            {
              BuildFilters(reportTemplateDTO);
            }    
          }
        }
      }
      else
      {// by default
        listReportTemplateDTO = listReportTemplateDTO.Where(c => c.Type == type
                                    && (c.viewMode == "inline" || 
                                        c.viewMode == "all" || 
                                        c.viewMode == "excel_template" ||
                                        c.viewMode == "CDS_template")).ToList();

        foreach (var reportTemplateDTO in listReportTemplateDTO)
        {
          BuildFilters(reportTemplateDTO);   
        }
      }        
    }

    /// <summary>
    /// The filter definition is looked up from the template's Type. XML filter names are kept in
    /// XML order, each matched to the first combo filter of that name, and names with no match are
    /// dropped. Outbound data is loaded only when a definition exists; otherwise Filters stays an
    /// empty list.
    /// </summary>
    private void BuildFilters(ReportTemplateDTO reportTemplate)
    {
      reportTemplate.Filters = new List<FilterDO>();
      CommonFilterDef filterDef = FunctionTypeDef.LookupFilterDefByFunction(reportTemplate.Type);

      IFilterMgr filterMgr = new FilterMgr();
      if (filterDef != null)
      {
        foreach (string reportFilter in reportTemplate.XMLFilters)
        {
          foreach (var filter in filterDef.ReportComboFilters)
          {
            if (reportFilter == filter.Name)
            {
              reportTemplate.Filters.Add(filter);
              break; 
            }
          }
        }
        filterMgr.LoadFilterOutboundData(reportTemplate.Filters);
      }      
    }

    private string GetDLLName()
    {
      string dllName = string.Empty;

      // hack to get 1st reportAssembly from reporttemplates
      if (_reportTemplates.Count() > 0)
        dllName = _reportTemplates.ElementAt(0).Value.reportAssembly;

      return dllName;
    }

    private string GetreportClassName(string reportID)
    {
      string reportClassName = string.Empty;

      reportClassName = _reportTemplates[reportID].reportViewClass;

      return reportClassName;
    }

    private string GetdsClassName(string reportID)
    {
      string dsClassName = string.Empty;

      dsClassName = _reportTemplates[reportID].reportDSClass;

      return dsClassName;
    }

    /// <summary>
    /// Returns null when no assembly is loaded or CreateInstance finds no class of that name; an
    /// instance that does not implement IReportDSHandler throws InvalidCastException at the cast.
    /// </summary>
    public object GetDSObjectByID(string reportID, List<FilterDO> filters)
    {
      if (_Assembly == null)
      {
        return null;
      }
      string cName = GetdsClassName(reportID);
      IReportDSHandler dsHandler = (IReportDSHandler)_Assembly.CreateInstance(cName);

      if (dsHandler != null)
      {
        return dsHandler.GetDataSource(filters);
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Same lookup as GetDSObjectByID, but returns the created view object uncast and calls nothing
    /// on it.
    /// </summary>
    public object GetReportViewByID(string reportID)
    {
      if (_Assembly == null)
        return null;
      string cName = GetreportClassName(reportID);
      object reportView = _Assembly.CreateInstance(cName);

      if (reportView != null)
      {
        return reportView;
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Returns the template's url element; an unknown reportID throws KeyNotFoundException.
    /// </summary>
    public string GetExcelTemplateName(string reportID)
    {
      string reportUrl = string.Empty;

      reportUrl = _reportTemplates[reportID].URL;

      return reportUrl;
    }
  }

  /// <summary>
  /// Holds one template's configuration strings as read from XML; Filters is filled only by
  /// BuildFilters, and ReportPlugInMgr never assigns SavedViews.
  /// </summary>
  public class ReportTemplateDTO
  {
    public string reportID { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string viewMode { get; set; }
    public string CountLimit { get; set; }
    public string URL { get; set; }
    public string Type { get; set; }

    public List<string> XMLFilters { get; set; }
    public List<FilterDO> Filters { get; set; }
    public string reportAssembly { get; set; }
    public string reportViewClass { get; set; }
    public string reportDSClass { get; set; }

    public List<TemplateSavedViewsDTO> SavedViews { get; set; }
  }

  public class TemplateSavedViewsDTO
  {
    public long ID { set; get; }
    public string ReportName { set; get; }
    public string LastRunTime { set; get; }
    public string CreatedBy { set; get; }
    public int? ScheduleID { set; get; }
    public List<ScheduleDTO> Schedules { set; get; }
    public String Duration { get; set; }
    public string Location { set; get; }
    public string StartDate { set; get; }
    public string EndDate { set; get; }
    public List<FilterDO> Filters { set; get; }
  }
}
