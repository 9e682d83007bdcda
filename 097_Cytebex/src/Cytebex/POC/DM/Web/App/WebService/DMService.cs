/*
 * Serves POST operations under the DataManager service contract and returns the results as
 * streams. GetRequestData first restores the request's HttpContext through
 * _TakeRequestHttpContext. It sends "UserCtrl" requests to GetControlHtml, which renders a user
 * control from ~/UserControls/ to HTML, and sends all others to GetJSONData. GetJSONData has
 * ClientCommandDispatcher build a handler named from RequestType plus "CmdHandler", record the
 * request and process it, then serializes the ResponseDO as JSON. GetJSONData and GetRequestData
 * catch exceptions and return a ResponseDO with Error set to true and the message as Data, so the
 * client receives JSON instead of a service fault. GetData returns the text of a stored file from
 * WebService/RetrieveResponse.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System;
using System.IO;

using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Linq;


namespace Cytebex.POC.DM.Web.App.WebService
{
    /// <summary>
    /// <para>Use command handler to process client request
    /// Input parameter: DMRequest
    /// Output parameter: DMResponse
    /// </para>
    /// </summary>
    public class ClientCommandDispatcher
    {
        /// <summary>
        /// Precondition: request is not empty
        /// Postcondition: none
        /// </summary>
        public ResponseDO Dispatch(RequestDO request)
        {
            // For RequestType "Save", the name passed to the factory is "SaveCmdHandler".
            const string SUFFIX = "CmdHandler"; //suffix which is used to create command handler type
            string cmdFullName = request.RequestType + SUFFIX;
            // The cast throws if the created object does not implement IClientCmdHandler.
            IClientCmdHandler instance = (IClientCmdHandler)Cytebex.POC.Framework.CommonObjectFactory.CreateObject(cmdFullName);
            // Recording comes after handler creation, so a request whose handler cannot be created
            // is never recorded.
            Cytebex.POC.DM.CommonLogicMgmt.UIRequestRecorder.Record(request);
            return instance.Process(request);
        }
    }

    /// <summary>
    /// Allowed lets the service run with or without ASP.NET compatibility mode turned on.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceContract(Namespace = "DataManager")]
    // 注意: 如果更改此处的类名“DMService”，也须更新 Web.config 中对“DMService”的引用。
    public class DMService
    {

        [OperationContract()]
        [WebInvoke(Method = "POST",
          BodyStyle = WebMessageBodyStyle.WrappedRequest,
          ResponseFormat = WebMessageFormat.Json)]
        public Stream GetData(string target)
        {
            MemoryStream memStream;


            try
            {
                String dName = AppDomain.CurrentDomain.BaseDirectory.ToString();
                // Backslashes become forward slashes, so a base of "app\" yields
                // "app/WebService/RetrieveResponse/" followed by target.
                dName = System.Text.RegularExpressions.Regex.Replace(dName, @"\\", "/");
                String source = dName + "WebService/RetrieveResponse/" + target;

                string fileContent = string.Empty;

                // When the file is missing or the path contains "..", the reply is the text
                // "Filename not valid" rather than an error.
                if (File.Exists(source) && !source.Contains(".."))
                    fileContent = File.ReadAllText(source);
                else
                    fileContent = "Filename not valid";

                // Headers are set only on the success path; an exception returns an empty stream
                // without them.
                WebOperationContext.Current.OutgoingResponse.ContentType = "application/json";
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Content-Disposition", "attachment; filename=File.json");

                memStream = new MemoryStream(Encoding.UTF8.GetBytes(fileContent));
            }
            catch (Exception ex)
            {
                memStream = new MemoryStream();
                Console.WriteLine(ex.Message);
            }
            return memStream;
        }

        [WebInvoke(Method = "POST",
                BodyStyle = WebMessageBodyStyle.WrappedRequest,
                ResponseFormat = WebMessageFormat.Json)]
        [OperationContract()]
        public Stream GetRequestData(RequestDO request)
        {
            // Must run first, because control loading and command handlers read
            // HttpContext.Current.
            _TakeRequestHttpContext();
            // Case-sensitive match; for user controls, Command holds the control path and query
            // string.
            if (request.ServiceType == "UserCtrl")
            {
                MemoryStream memStreamOuter;
                try
                {
                    String jsonResultOuter;
                    // The rendered HTML is sent as is, and unlike GetJSONData no content headers
                    // are set here.
                    jsonResultOuter = GetControlHtml(request.Command);

                    memStreamOuter = new MemoryStream(Encoding.UTF8.GetBytes(jsonResultOuter));
                }
                catch (Exception ex)
                {
                    // Builds the same error shape that GetJSONData uses, echoing the request's
                    // Guid, type and command.
                    ResponseDO responseII = new ResponseDO();
                    responseII.RequestGuid = request.RequestGuid;
                    responseII.RequestType = request.RequestType;
                    responseII.Command = request.Command;
                    responseII.Error = true;
                    responseII.Data = ex.Message;

                    JavaScriptSerializer serializerII = new JavaScriptSerializer();
                    // Raised to Int32.MaxValue so that large responses are not rejected by the
                    // serializer's default length limit.
                    serializerII.MaxJsonLength = Int32.MaxValue;
                    string jsonResultII = serializerII.Serialize(responseII);
                    memStreamOuter = new MemoryStream(Encoding.UTF8.GetBytes(jsonResultII));
                    Console.WriteLine(ex.Message);
                }

                return memStreamOuter;
            }

            return GetJSONData(request);

        }

        public Stream GetJSONData(RequestDO request)
        {
            // Set before dispatch, so the JSON headers also apply to the error response built in
            // the catch block.
            WebOperationContext.Current.OutgoingResponse.ContentType = "application/json";
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Content-Disposition", "attachment; filename=File.json");


            MemoryStream memStream;
            try
            {
                ClientCommandDispatcher dispatcher = new ClientCommandDispatcher();

                ResponseDO response = dispatcher.Dispatch(request);

                JavaScriptSerializer serializer = new JavaScriptSerializer();
                serializer.MaxJsonLength = Int32.MaxValue;
                String jsonResult = serializer.Serialize(response);
                memStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonResult));
            }
            catch (Exception ex)
            {
                ResponseDO responseII = new ResponseDO();
                responseII.RequestGuid = request.RequestGuid;
                responseII.RequestType = request.RequestType;
                responseII.Command = request.Command;
                responseII.Error = true;
                responseII.Data = ex.Message;

                JavaScriptSerializer serializerII = new JavaScriptSerializer();
                serializerII.MaxJsonLength = Int32.MaxValue;
                string jsonResultII = serializerII.Serialize(responseII);
                memStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonResultII));

                Console.WriteLine(ex.Message);
            }

            return memStream;
        }

        /// <summary>
        /// Mono's WCF runs an operation on a thread of its own, not on the ASP.NET request's as ASP.NET
        /// compatibility mode does; the request's HttpContext (its signed-in user, the page that loads the
        /// user controls) is taken from the request context Mono hands the operation, which holds it as Context.Source.
        /// </summary>
        private static void _TakeRequestHttpContext()
        {
            RequestContext requestContext = OperationContext.Current.RequestContext;
            System.Reflection.PropertyInfo contextInfo = requestContext.GetType().GetProperty("Context");
            if (contextInfo != null)
            {
                object info = contextInfo.GetValue(requestContext, null);
                HttpContext.Current = (HttpContext)info.GetType().GetProperty("Source").GetValue(info, null);
            }
        }

        [OperationContract()]
        [WebInvoke(Method = "POST",
           BodyStyle = WebMessageBodyStyle.WrappedRequest,
           ResponseFormat = WebMessageFormat.Json)]
        public string GetControlHtml(string controlLocation)
        {
            // GetControlHtml is also an operation of its own, so it restores the context itself
            // when called directly.
            _TakeRequestHttpContext();

            // Setup the ASP.NET control building environment
            System.Web.UI.Page objPageHolder = new System.Web.UI.Page();

            // Load the UserControl named before the query string
            
            char[] delims = new[] { '?' };
            // "~/UserControls/List.ascx?mode=edit&id=7" splits into the control path and
            // "mode=edit&id=7".
            string[] splitcontrolLocation = controlLocation.Split(delims);

            // only the site's user controls, those in its UserControls folder, are loaded
            string userControlSourcePath = VirtualPathUtility.ToAppRelative(splitcontrolLocation[0]);
            // ToAppRelative turns an app-absolute path into "~/..." form before the
            // case-insensitive prefix check, so paths written either way are judged alike.
            if (!userControlSourcePath.StartsWith("~/UserControls/", StringComparison.OrdinalIgnoreCase))
                throw new HttpException(403, "Only the user controls in ~/UserControls/ are rendered");
            UserControl ctrl = (UserControl)objPageHolder.LoadControl(userControlSourcePath);


            if (splitcontrolLocation.Length > 1)
            {
                delims = new[] { '&' };
                string[] userControlSourceParams = splitcontrolLocation[1].Split(delims);

                foreach (string userControlSourceParam in userControlSourceParams)
                {
                    delims = new[] { '=' };
                    string[] splitUSP = userControlSourceParam.Split(delims);
                    // Each pair goes into Session before rendering, so "mode=edit&id=7" sets
                    // Session["mode"] to "edit" and Session["id"] to "7"; a repeated key keeps the
                    // last value, and the values stay in the session after the call.
                    ctrl.Session[splitUSP[0]] = splitUSP[1];
                }

            }

            // Turned off for the fragment, though CleanHtml still strips any __VIEWSTATE input the
            // page emits.
            ctrl.EnableViewState = false;

            // Add a form to hold the control
            HtmlForm form = new HtmlForm();
            // Server controls that must sit inside a server-side form render only when the control
            // is wrapped in this HtmlForm.
            form.Controls.Add(ctrl);
            objPageHolder.Controls.Add(form);

            // Render the control to an HTML string
            StringWriter sb = new StringWriter();
            // Runs the holder page as a handler and writes its output into sb; false means the
            // current Form and QueryString collections are not kept for it.
            System.Web.HttpContext.Current.Server.Execute(objPageHolder, sb, false);

            string html = CleanHtml(sb.ToString());

            return html;
        }

        private string CleanHtml(string html)
        {
            // Remove any form tags
            string noFormTags = System.Text.RegularExpressions.Regex.Replace(html, @"<[/]?(form)[^>]*?>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // Also remove the ViewState, we don't need it
            return System.Text.RegularExpressions.Regex.Replace(noFormTags, @"<input[^>]*id=""__VIEWSTATE""[^>]*>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }

    
}
