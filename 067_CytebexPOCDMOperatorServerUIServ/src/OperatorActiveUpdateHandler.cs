/*
 * Activates or deactivates an operator and records the change. The positional parameters give the
 * operator ID, a "Y" or other flag, and two values passed to AddNote. After the manager updates
 * the operator, an audit trail entry is saved with the operator's full name and an Active detail
 * showing the old and new value. Process wraps this in DMExceptionMgr and puts a parameterized
 * failure label in Data when it fails.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.UserServerUIService;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorActiveUpdateHandler:BaseHandler
    {
        /// <summary>
        /// These fields hold the audit object ID, name and event for the request being processed;
        /// _OperatorActiveUpdate sets them before it saves the audit entry.
        /// </summary>
        string _ObjectID;
        string _ObjectName;
        AuditTrailEventName eventname;

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _OperatorActiveUpdate(request,response);
            },esDO);
            if (esDO.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { esDO.Message });
            }
            return response;
        }

        private void _OperatorActiveUpdate(RequestDO request, ResponseDO response)
        {
            OperatorMgr mgr = new OperatorMgr();
            // Parameter 0 must parse as a 64-bit integer; a non-numeric value throws before the
            // operator is changed.
            Int64 operatorID = Int64.Parse(request.Parameters[0].Value);
            string bln = request.Parameters[1].Value;
            OperatorDO operatorDo=mgr.Deactivate(operatorID,bln);
            mgr.AddNote(operatorID, request.Parameters[2].Value, request.Parameters[3].Value);
            _ObjectID =request.Parameters[0].Value;
            // The name joins first, middle and last name with single spaces, so an empty middle
            // name leaves two spaces between the others.
            _ObjectName = operatorDo.FirstName + " " + operatorDo.MiddleName + " " + operatorDo.LastName;
            eventname = request.Parameters[1].Value== "Y" ? AuditTrailEventName.OPerator_Activated : AuditTrailEventName.Operator_Deactivated;
          

            // The old and new values come from the flag, not from the stored operator: "Y" records
            // No to Yes, and anything else records Yes to No.
            string oldvalue = CommonLabelConstants.Yes;
            string newvalue = CommonLabelConstants.No;
            if(request.Parameters[1].Value == "Y")
            {
                oldvalue = CommonLabelConstants.No;
                newvalue = CommonLabelConstants.Yes;
            }
            AuditTrailMgr manager = new AuditTrailMgr();
            List<DetailInfoDTO> details = new List<DetailInfoDTO>();
            details.Add(manager.ConstructDetailDTO(OperatorLabelConst.Active, oldvalue, newvalue));

            manager.SaveAuditTrail(AuditTrailFunctionType.Operator, eventname, false, UserRoleMgr.GetCurrentLoginUserID(), _ObjectID, _ObjectName, details, null);
           
        }
    }
}
