/*
 * Saves a group recertification. The start date, expiration date, comment and selected-ID
 * parameters are read by name. The ID string is parsed into one certificate entry per selection,
 * and the list is handed to the operator manager together with the current login user. Process
 * runs this work through DMExceptionMgr and turns the recorded ExceptionStatusDO into the
 * response's Error flag, putting the failure message in Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class GroupRecertSaveHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO() { };
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                this._PersistRecertified(request, response);
            }, esDO);

            if (esDO.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = esDO.Message;
            }
            return response;
        }

        private void _PersistRecertified(RequestDO request, ResponseDO response)
        {
            CommandParameterDO commandParam_Startdate = request.Parameters
                  .Where(c => c.Name == OperatorConstant.Param_StartDate).FirstOrDefault();
            // Each of these parameters is optional and falls back to an empty string, so a request
            // without dates still reaches the manager with blank StartDate and ExpiredDate.
            var start = commandParam_Startdate == null ? string.Empty : commandParam_Startdate.Value;

            CommandParameterDO commandParam_ExpDate = request.Parameters
                  .Where(c => c.Name == OperatorConstant.Param_ExpirationDate).FirstOrDefault();
            var exp = commandParam_ExpDate == null ? string.Empty : commandParam_ExpDate.Value;

            CommandParameterDO commandParam_Comment = request.Parameters
                  .Where(c => c.Name == OperatorConstant.Param_Comment).FirstOrDefault();
            var comment = commandParam_Comment == null ? string.Empty : commandParam_Comment.Value;

            CommandParameterDO commandParam_IDs = request.Parameters
                  .Where(c => c.Name == OperatorConstant.Param_SelectedIDs).FirstOrDefault();
            var ids = commandParam_IDs == null ? string.Empty : commandParam_IDs.Value;


            // With no selections the method stops before any save and only sets Data to the
            // no-sufficient-certificate message; Error is still decided by Process from the
            // exception status.
            if (string.IsNullOrEmpty(ids))
            {
                response.Data = OperatorLabelConst.Msg_NoSufficientCertificateToRecertify;
                return;
            }
            char spliter1='^';
            char spliter2='~';
            List<CertificateDTO> tmpIDs = new List<CertificateDTO>();
            
            // The ID string is a '^'-separated list whose entries hold '~'-separated fields, and
            // the second field is the certificate ID. For example, "x~101^y~102" yields IDs 101
            // and 102, and entries without '~' are skipped. Every entry gets the same start and
            // expiration date.
            string[] tmpIDsSpliter = ids.Split(spliter1);
            foreach (string t in tmpIDsSpliter)
            {
                if (t.Contains("~"))
                {
                    string[] tmp= t.Split(spliter2);
                    CertificateDTO dto = new CertificateDTO();
                    dto.ID = tmp[1];
                    dto.StartDate = start;
                    dto.ExpiredDate = exp;
                    tmpIDs.Add(dto);
                }
            }

            // The whole list is recertified in one manager call, attributed to the current login
            // user, with the single comment shared by all entries.
            IOperatorMgr mgr = new OperatorMgr();

            mgr.RecertifyByGroup(tmpIDs, comment, UserRoleMgr.GetCurrentLoginUserID());
            
        }
    }
}
