/*
 * Holds four command handlers that share one shape. Each creates a response, copies the request's
 * Guid, type and command inside DMExceptionMgr.Process, and computes Data. If the exception status
 * reports failure, it then sets Error and replaces Data. Two handlers check whether an IS type or
 * a connectivity name already exists. One returns system-configured connection defaults, and one
 * summarizes meter communication application statuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABD = Cytebex.POC.DM.Framework;
using ABIS= Cytebex.POC.Common.InformationSysMgr;
using ABA = Cytebex.POC.DM.AppCacheMgmt;
using ABSC = Cytebex.POC.DM.SystemConfigManagement;
using ABT = Cytebex.POC.DM.TemplateService;
using ABDM= Cytebex.POC.DM.DeviceManagement;
using ABN = Cytebex.POC.DM.NotificationMgr;
using ABDE = Cytebex.POC.DM.ExceptionManagement;
using ABDF = Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    /// <summary>
    /// Reports a duplicate IS type as a normal response with Error true and a message, not as an
    /// exception.
    /// </summary>
    public class InfoSysCheckForExistingISTypeHandler : ABD.BaseHandler, IInfoSysCommand
    {
        public string CmdName
        {
            get { return "CheckForExistingISType"; }
        }

        public override ABD.ResponseDO Process(ABD.RequestDO request)
        {
            var message = base.CreateResponseDO(request);

            var exceptionStatus = new ABDF.ExceptionStatusDO();
            exceptionStatus.Success = true;
            ABDE.DMExceptionMgr.Process((() =>
            {
                message.RequestGuid = request.RequestGuid;
                message.RequestType = request.RequestType;
                message.Command = request.Command;

                ABIS.InformationSysMgr isMgr = ABIS.InformationSysMgr.Instance;
                // The ISType parameter is found by name, ignoring case. If it is absent,
                // FirstOrDefault yields null, and reading Value throws inside the wrapped
                // delegate.
                var isType = request.Parameters.Where(c => String.Compare(c.Name, "ISType", true) == 0).FirstOrDefault().Value;
                if (isMgr.HasExistingISType(isType))
                {
                    message.Error = true;
                    // The existing IS type is inserted into the message label so the UI can show
                    // which one is already used.
                    message.Data = ABT.LabelMgr.GetParameterizedLabel("Msg_AlreadyExistingConnection_1", isType);
                }

            }), exceptionStatus);

            if (!exceptionStatus.Success)
            {
                message.Error = true;
                // Unlike the name check below, this passes the raw exception message back without
                // wrapping it in the failure label.
                message.Data = exceptionStatus.Message;
            }
            return message;
        }
    }

    /// <summary>
    /// Flags a connectivity name that is already taken by setting Error and returning a fixed
    /// message, with no name inserted.
    /// </summary>
    public class InfoSysCheckNameHandler : ABD.BaseHandler, IInfoSysCommand
    {
        public string CmdName
        {
            get { return "CheckConnectivityName"; }
        }

        public override ABD.ResponseDO Process(ABD.RequestDO request)
        {
            var message = base.CreateResponseDO(request);

            var exceptionStatus = new ABDF.ExceptionStatusDO();
            exceptionStatus.Success = true;
            ABDE.DMExceptionMgr.Process((() =>
            {
                message.RequestGuid = request.RequestGuid;
                message.RequestType = request.RequestType;
                message.Command = request.Command;

                ABIS.InformationSysMgr isMgr = ABIS.InformationSysMgr.Instance;
                // The name is looked up case-insensitively under "ConnectivityName". A missing
                // parameter throws inside the wrapper, the same as the IS type check.
                var connName = request.Parameters.Where(c => String.Compare(c.Name, "ConnectivityName", true) == 0).FirstOrDefault().Value;
                if (isMgr.HasExistingConnectivityName(connName))
                {
                    message.Error = true;
                    message.Data = ABT.DMSysLabelConstants.Msg_InfoSysAlreadyExistingConnection;
                }

            }), exceptionStatus);

            if (!exceptionStatus.Success)
            {
                message.Error = true;
                message.Data = ABT.LabelMgr.GetParameterizedLabel(ABT.MsgConstants.Msg_FailedException_1, exceptionStatus.Message);
            }
            return message;
        }
    }

    /// <summary>
    /// Returns five connection defaults from the cached system configuration as a string
    /// dictionary. Keys match the configuration item names, and a missing item maps to "".
    /// </summary>
    public class InfoSysGetDefaultValuesHandler : ABD.BaseHandler, IInfoSysCommand
    {
        public string CmdName
        {
            get { return "GetDefaultValues"; }
        }

        public override ABD.ResponseDO Process(ABD.RequestDO request)
        {
            var message = base.CreateResponseDO(request);

            var exceptionStatus = new ABDF.ExceptionStatusDO();
            ABDE.DMExceptionMgr.Process((() =>
            {
                message.RequestGuid = request.RequestGuid;
                message.RequestType = request.RequestType;
                message.Command = request.Command;

                ABIS.InformationSysMgr isMgr = ABIS.InformationSysMgr.Instance;

                ABA.AppCacheMgr cacheMgr = ABA.AppCacheMgr.GetInstance();


                var Result = new Dictionary<string, string>();

                // Each item is read twice: once for the null test and once for the value. A
                // non-null value must actually be a string, or the cast throws
                // InvalidCastException.
                string ConnectRetries = cacheMgr.GetSysConfigItemValue("ConnectRetries") == null ? string.Empty : (string)cacheMgr.GetSysConfigItemValue("ConnectRetries");
                string ConnectTimeout = cacheMgr.GetSysConfigItemValue("ConnectTimeout") == null ? string.Empty : (string)cacheMgr.GetSysConfigItemValue("ConnectTimeout");
                string SendRetries = cacheMgr.GetSysConfigItemValue("SendRetries") == null ? string.Empty : (string)cacheMgr.GetSysConfigItemValue("SendRetries");

                string SendTimeout = cacheMgr.GetSysConfigItemValue("SendTimeout") == null ? string.Empty : (string)cacheMgr.GetSysConfigItemValue("SendTimeout");
                string SendResponseTimeout = cacheMgr.GetSysConfigItemValue("SendResponseTimeout") == null ? string.Empty : (string)cacheMgr.GetSysConfigItemValue("SendResponseTimeout");

                // The five keys are distinct, so none of these Add calls can throw for a duplicate
                // key.
                Result.Add("ConnectRetries", ConnectRetries);
                Result.Add("ConnectTimeout", ConnectTimeout);
                Result.Add("SendTimeout", SendTimeout);
                Result.Add("SendRetries", SendRetries);
                Result.Add("SendResponseTimeout", SendResponseTimeout);
                message.Data = Result;

            }), exceptionStatus);

            if (!exceptionStatus.Success)
            {
                message.Error = true;
                message.Data = exceptionStatus.Message;
            }
            return message;
        }
    }


    /// <summary>
    /// Builds one text block from the meter communication monitor. It adds a label fragment for
    /// every application status of every meter connection, so two connections with three
    /// applications each give six fragments.
    /// </summary>
    public class EVVETIAStatusHandler : ABD.BaseHandler, IInfoSysCommand
    {
        public string CmdName
        {
            get { return "GetEVVETIAStatuses"; }
        }

        public override ABD.ResponseDO Process(ABD.RequestDO request)
        {

            var message = base.CreateResponseDO(request);

            var exceptionStatus = new ABDF.ExceptionStatusDO();
            exceptionStatus.Success = true;
            ABDE.DMExceptionMgr.Process((() =>
            {
                message.RequestGuid = request.RequestGuid;
                message.RequestType = request.RequestType;
                message.Command = request.Command;

                ABN.MeterCommMonitor meterCommMonitor = ABN.MeterCommMonitor.Instance;
                string content = string.Empty;
                
                foreach (KeyValuePair<string, ABN.MeterCommStatusIndicator> kp1 in meterCommMonitor.MeterCommStatuses)
                {
                    foreach (KeyValuePair<string, string> kp2 in kp1.Value.ApplicationStatuses)
                    {
                        // The label takes four values: the connection key, its ID, the application
                        // key and that application's status.
                        content+=ABT.LabelMgr.GetParameterizedLabel("IP_MeterCOMID_App_Status_4", kp1.Key.ToString(), kp1.Value.ID.ToString(), kp2.Key.ToString(), kp2.Value.ToString());
                    }
                }

                // The fallback message applies only when there are no connections at all.
                // Connections that have zero applications still leave content as "".
                if (meterCommMonitor.MeterCommStatuses.Count == 0) content = ABT.DMSysLabelConstants.NoMeterCommsdetected;
                message.Data = content;

            }), exceptionStatus);

            if (!exceptionStatus.Success)
            {
                message.Error = true;
                message.Data = exceptionStatus.Message;
            }
            return message;
        }
    }
}
