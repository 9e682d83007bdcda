/*
 * Renders a printable chart report page on its first request. It stores the user, the role and the
 * cached configuration JSON in the session, and looks up the chart type and title for the
 * requested reportID in ReportTemplate.xml. It then parses the filters query value and copies the
 * filter values into hidden fields and labels. Next it loads the chart content control from the
 * Web.Controls assembly into the update panel and fills the report header and footer labels.
 * Before any of this, OnInit registers every embedded resource of that assembly as a script
 * include.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Security;
using System.Xml.Linq;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.WebReports;
using Cytebex.POC.DM.Web.Controls;
using Cytebex.POC.Framework;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;
using System.Collections.Generic;
using CommonLogicMgr = Cytebex.POC.DM.WebReports.CommonLogicMgr;

namespace Cytebex.POC.DM.Web.App
{
    /// <summary>
    /// ASPX code behind for the ChartViewer.aspx page
    /// </summary>
    public partial class ChartViewer : System.Web.UI.Page
    {
        private string reportID = string.Empty;
        private string filters = string.Empty;
        /// <summary>
        /// The assembly name also serves as the namespace prefix: _LoadContentControl prepends it
        /// to the control class name, and OnInit loads it to enumerate its resources.
        /// </summary>
        private static string _webControlsDLLName = "Cytebex.POC.DM.Web.Controls";
        /// <summary>
        /// Set by SetChartDetails from the description element of the matching template entry; it
        /// stays empty when no entry matches.
        /// </summary>
        private string ChartTitle = "";
        /// <summary>
        /// Set from the name element of the template entry. The value "LeveyJennings" selects the
        /// Levey-Jennings filter config, and any other value, including empty, selects the
        /// linearity one. It is also passed to the chart control as ChartName.
        /// </summary>
        private string ChartType = "";
        private static string _SessionUserName = "";
        /// <summary>
        /// Holds the parsed filters query value. Page_Load builds it and SetReportInformation reads
        /// it again, so it is null until Page_Load has set it.
        /// </summary>
        List<FilterDO> filterslist;
 
        #region Page Events

        /// <summary>
        /// Page.Init Event handler. Registers required JavaScript file(s).
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Asking for a postback reference makes the page emit its __doPostBack client script.
            string ScriptReference = base.ClientScript.GetPostBackEventReference(this, "arg");

            // Register all .js files from Web.Controls assembly.
            Assembly asm = Assembly.Load(_webControlsDLLName);
            string msg;
            if (asm == null)
            {
                msg = string.Format("Failed to load assembly {0}", _webControlsDLLName);
                throw new Exception(msg);
            }

            // Use any class type from Cytebex.POC.DM.Web.Controls.
            Cytebex.POC.DM.Web.Controls.BaseContentControl ctrlType = new Cytebex.POC.DM.Web.Controls.BaseContentControl();

            // This will include all .js resources from the specified assembly.
            string[] resources  = asm .GetManifestResourceNames();
            int count = 0;
            // Every manifest resource is registered, whatever its extension. The resource name is
            // the include key, so a key that is already registered is not added twice.
            foreach (string resource in resources)
            {
                count++;
                var resourceUrl = base.ClientScript.GetWebResourceUrl(ctrlType.GetType(), resource);
                base.ClientScript.RegisterClientScriptInclude(resource, resourceUrl);
            }
        }

        /// <summary>
        /// Page.Load Event handler.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Do not override <input> element properties by the form element during a postback.
            if (this.Page.IsPostBack)
            {
                // On a postback everything below is skipped, and the hidden fields and labels keep
                // their first-request values through view state.
                return;
            }

            // Save the logged-in user name in the session object
            Session["CurrentUser"] = User.Identity.Name;

            // Only the first role returned is kept; a user with no roles gets an empty string.
            string userRole = string.Empty;
            if (Roles.GetRolesForUser().Length > 0)
            {
                userRole = Roles.GetRolesForUser()[0];
            }
            // Save the Current User Role in Session Variable 
            Session["CurrentUserRole"] = userRole;

            // Save the Infrastructure and UI configuration contents in the Session object.
            JavaScriptSerializer lJSONSerializer = new JavaScriptSerializer();
            // The global resources and the cached maps are stored in the session as JSON strings
            // rather than as objects.
            Session["GlobalResourceJS"] = lJSONSerializer.Serialize(Session["GlobalResource"]);

            AppCacheMgr cacheManager = AppCacheMgr.GetInstance();
            Session["ValidationJSON"] = lJSONSerializer.Serialize(cacheManager.GetCachedValidationItemMap());
            Session["SystemConfigurationJSON"] = lJSONSerializer.Serialize(cacheManager.GetCachedConfigItemMap());

            // Add additional informarion to the Session object any time information needed by all content controls.
            Session["CurrentPanelName"] = "Dashboard";
            Session["VersionFeatureJSON"] = lJSONSerializer.Serialize(cacheManager.GetCachedVersionItemMap());
            Session["LastPartitionEndTime"] = cacheManager.GetLastPartitionEndTime().ToString();            
            _SessionUserName = User.Identity.Name;


            // ChartParameters stays null when the request has no filters value, and it is passed
            // to BuildFiltersList as it is.
            string ChartParameters = null;
            if (Request["filters"] != null)
            {
                ChartParameters = Request["filters"];
            }
           // This call must come first because it sets ChartType and ChartTitle. The filter config
           // choice, the content control and the title label all depend on those values.
           SetChartDetails();
           filterslist = FilterMgr.BuildFiltersList(ChartParameters);
           // First throws when the list has no EndDate or StartDate entry, so the filters value
           // must always carry both.
           hdEndDate.Value = filterslist.Where(x => x.Name == "EndDate").First().ItemValues;
           hdStartDate.Value = filterslist.Where(x => x.Name == "StartDate").First().ItemValues;
           // The date labels are HTML-encoded because their values come straight from the request.
           lblDateFrom.Text = HttpUtility.HtmlEncode(hdStartDate.Value);
           lblDateTo.Text = HttpUtility.HtmlEncode(hdEndDate.Value);

           IFilterMgr lFilterMgr = new FilterMgr();
           ComboFilterConfigDO filterConfig = null;
            if (ChartType == "LeveyJennings")
            {
                filterConfig = lFilterMgr.LoadFilterConfig<LeveyJenningsFilterConfigDO>(User.Identity.Name, FilterMgr.FilterFunctonType.LeveyJennings.ToString(), false);
            }
            else
            {
                filterConfig = lFilterMgr.LoadFilterConfig<LinearityFilterConfigDO>(User.Identity.Name, FilterMgr.FilterFunctonType.Linearity.ToString(), false);
            }
            string lblComboFilterLegend = ""; ;
            // Merges the request values into the saved combo filter config. Each configured filter
            // whose name matches a parsed filter takes that filter's value and adds its legend
            // text. For example, if the config holds QCLevel and LotNum but the request has only
            // QCLevel, the result is one legend entry.
            foreach (FilterDO filter in filterConfig.CombFilters)
            {
                foreach (FilterDO filterquerystring in filterslist)
                {
                    if (filter.Name == filterquerystring.Name)
                    {
                        filter.ItemValues = filterquerystring.ItemValues;
                        lblComboFilterLegend += FilterMgr.BuildFilterLegend(filter);
                    }
                }
            }
            // The legend label is set only when at least one filter matched; with no match it
            // keeps its markup text.
            if (lblComboFilterLegend != "")
            {
                this.lblComboFilterLegend.Text = FilterLabelConstant.FilterApplied_Label + " " + lblComboFilterLegend;
            }

            // Each optional filter is looked up by name. FirstOrDefault returns null when the name
            // is absent, and the matching hidden field is then left unset.
            FilterDO deviceModelPKID = filterslist.Where(x => x.Name == "DeviceModelPKID").FirstOrDefault();
            FilterDO devicePKID      = filterslist.Where(x => x.Name == "DevicePKID").FirstOrDefault();
            FilterDO level           = filterslist.Where(x => x.Name == "QCLevel").FirstOrDefault(); ;
            FilterDO lotNum          = filterslist.Where(x => x.Name == "LotNum").FirstOrDefault();
            FilterDO cartridgeLotPKID = filterslist.Where(x => x.Name == "CartridgeLotPKID").FirstOrDefault();
            FilterDO analytePKID      = filterslist.Where(x => x.Name == "AnalytePKID").FirstOrDefault();
            FilterDO locationID       = filterslist.Where(x => x.Name == "LocationID").FirstOrDefault();
            FilterDO selectionMode    = filterslist.Where(x => x.Name == "Mode").FirstOrDefault();

            if (selectionMode != null)
            {
                this.hdMode.Value = selectionMode.ItemValues;
            }

            if (deviceModelPKID != null)
            {
                this.hdDeviceModel.Value = deviceModelPKID.ItemValues;
            }
            if (devicePKID != null)
            {
                this.hdDevicePkid.Value = devicePKID.ItemValues;
            }
            if (level != null)
            {
                this.hdControlLevel.Value = level.ItemValues;
            }
            if (lotNum != null)
            {
                this.hdControlLot.Value = lotNum.ItemValues;
            }
            if (cartridgeLotPKID != null)
            {
                this.hdCartridgeLot.Value = cartridgeLotPKID.ItemValues;
            }
            if (analytePKID != null)
            {
                this.hdAnalytePKID.Value = analytePKID.ItemValues;
            }
            if (locationID != null)
            {
                this.hdLocationID.Value = locationID.ItemValues;
            }
            if(lblComboFilterLegend != "")
            {
               this.lblComboFilterLegend.Text = FilterLabelConstant.FilterApplied_Label  + " "+ lblComboFilterLegend;
            }
            // Loads ChartsContentControl into the update panel. SetReportInformation runs last
            // because it reads filterslist and ChartTitle, which were set above.
            _loadContentControl("Charts");
            SetReportInformation();            
        }

        private void SetReportInformation()
        {
            // Fills the header and footer labels from runtime labels, report constants, the
            // organization contact info and the location filter.
            lblSignature.Text = LabelMgr.GetRuntimeLabel("Signature") + " :";
            lblReportCreatedBy.Text = LabelMgr.GetRuntimeLabel("ReportCreatedBy") + " :";
           lblPage.Text = LabelMgr.GetRuntimeLabel("Page");
            // ChartTitle is used as a label key, so the title shown is the runtime label stored
            // under the template description.
            lblGraphTitle.Text = LabelMgr.GetRuntimeLabel(ChartTitle);
            lblCreated.Text = ReportLabelConstants.Created + DateUtilities.ConvertToDateTimeString(DateTime.Now);
            lblDateRange.Text = ReportLabelConstants.DateRange;
            lblTo.Text = ReportLabelConstants.To;
            lblLocation.Text = ReportLabelConstants.Location + " :";
            lblInfoHq.Text = "Info HQ";

            List<string> contactInfo = CommonLogicMgr.GetOrganizationContactInfoList();

            // Entries are read by position: company name, address, phone, fax and web address,
            // with FormatEmptyStringWithDash applied to each.
            if (contactInfo != null && contactInfo.Count > 0)
            {
                lblCompanyName.Text = StringUtilities.FormatEmptyStringWithDash(contactInfo[0]);
                lblAddress.Text     = StringUtilities.FormatEmptyStringWithDash(contactInfo[1]);
                lblPhoneValue.Text  = StringUtilities.FormatEmptyStringWithDash(contactInfo[2]);
                lblFaxValue.Text    = StringUtilities.FormatEmptyStringWithDash(contactInfo[3]);
                lblWebAddress.Text  = StringUtilities.FormatEmptyStringWithDash(contactInfo[4]);
            }

            lblPhone.Text = ReportLabelConstants.Ph + " :";
            lblFax.Text = ReportLabelConstants.Fax + " :";
            lblUserName.Text = User.Identity.Name;
            FilterDO locationID = filterslist.Where(x => x.Name == "LocationID").FirstOrDefault();
            if (locationID != null)
            {
                // The location value must be integer text, because Convert.ToInt32 throws
                // FormatException on anything else.
                lblLocationValue.Text = CommonLogicMgr.BuildLocationHierarchy(Convert.ToInt32(locationID.ItemValues));
            }
        }

   
        #endregion Page Events

        #region Private Method(s)

        /// <summary>
        /// Creates and loads the controls
        /// </summary>
        private void _loadContentControl(string content)
        {
            // Remove existing controls.
            ContentPanel.ContentTemplateContainer.Controls.Clear();

            // With content "Charts" this gives "ChartsContentControl", which is resolved below as
            // Cytebex.POC.DM.Web.Controls.ChartsContentControl.
            string controlName = content + "ContentControl";

            ChartsContentControl contentControl = _LoadContentControl(controlName);

            // Clearing the panel first leaves a single control in it, and every instance created
            // by _LoadContentControl gets the same ID.
            ContentPanel.ContentTemplateContainer.Controls.Add(contentControl);
            // Insert the startup script for the control being added in the UpdatePanel.
            contentControl.ChartName = ChartType;
            // The key "InitializeContentControl", combined with the control type, allows only one
            // such script per request, and true wraps the script in script tags.
            ScriptManager.RegisterStartupScript(
                this, contentControl.GetType(), "InitializeContentControl", contentControl.StartupScript, true);
        }

        /// <summary>
        /// Creates and returns the instance of a control.
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private static ChartsContentControl _LoadContentControl(string content)
        {
            // Builds the full type name, resolves it, and creates the control through its
            // parameterless constructor; a null name is rejected before any lookup.
            if (content == null)
            {
                throw new Exception("Invalid parameters in CreateInstance().");
            }

            // Check the assembly name because all content controls reside in the Web.Controls DLL.
            string typeName = string.Format("{0}.{1}", _webControlsDLLName, content);

            // Type.GetType with a name that has no assembly qualifier searches only the calling
            // assembly and mscorlib. The Web.Controls type is therefore normally found by the
            // explicit assembly lookup below.
            Type thisType = Type.GetType(typeName);
            Assembly asm;
            string msg;
            if (thisType == null)
            {
                asm = Assembly.Load(_webControlsDLLName);
                if (asm == null)
                {
                    msg = string.Format("Failed to load assembly {0}.", _webControlsDLLName);
                    throw new Exception(msg);
                }

                // After loading the assembly.
                Type[] types = asm.GetTypes();
                thisType= asm.GetType(typeName);
                if (thisType == null)
                {
                    msg = string.Format("Failed to load type {0} from assembly {1}.", typeName, _webControlsDLLName);
                    throw new Exception(msg);
                }

            }

            // The cast throws InvalidCastException if the resolved type does not derive from
            // ChartsContentControl.
            ChartsContentControl ctrl = (ChartsContentControl)Activator.CreateInstance(thisType);
            ctrl.ID = "ContentControl";
            return ctrl;
        }

        private void SetChartDetails()
        {
          
            // Entries are matched on reportID text. Without a reportID in the request the empty
            // string is compared, and when nothing matches, ChartType and ChartTitle stay empty.
            string reportID = "";
            if (Request["reportID"] != null)
            {
                reportID = Request["reportID"];
            }

          // XDocument.Load throws if the file is missing. Each child of the root must have
          // reportID, name and description elements, or reading Value throws
          // NullReferenceException.
          string path = Cytebex.POC.Framework.ConfigurationPath.Path + "\\" + "ReportTemplate.xml";
          XDocument doc = XDocument.Load(path);
          XElement outerNode = doc.Root;
          List<XElement> itemsList = outerNode.Elements().ToList();
          foreach (XElement item in itemsList)
          {
              if (item.Element("reportID").Value == reportID)
              {
                  ChartType = item.Element("name").Value.Trim();
                  ChartTitle = item.Element("description").Value.Trim();
                  // The first matching entry wins, and later entries with the same reportID are
                  // ignored.
                  break;
              }
          }       

        }  
        #endregion Private Method(s)       

    }
}
