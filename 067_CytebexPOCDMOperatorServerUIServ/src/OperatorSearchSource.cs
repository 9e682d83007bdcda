/*
 * Serves operator searches by first, middle and last name. GetData wraps the result list in a
 * response that echoes the request's type, guid and command. The search maps each matching
 * OperatorDO to a search DTO with a composed full name and the home location's name.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Linq.Expressions;
using System;
using system = System;
namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorSearchSource :IOperatorDataSource
    {
        public ResponseDO GetData(RequestDO request)
        {
            return new ResponseDO
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command,
                Data = GetOperatorSearchSource(request),
            };
        }

        /// <summary>
        /// Writing is not handled by this source; callers receive null instead of a response.
        /// </summary>
        public ResponseDO SetData(RequestDO request)
        {
            return null;
        }

        public List<OperatorSearchDTO> GetOperatorSearchSource(RequestDO request)
        {
            IOperatorMgr mgr = new OperatorMgr();
            List<CommandParameterDO> p = request.Parameters;
            Dictionary<String, String> conditionFields = new Dictionary<string, string>();
            // Parameters are read by position: 0 is the first name, 1 the middle and 2 the last.
            // The request needs at least three, and the values go to the manager unchanged.
            conditionFields.Add(OperatorConstant.OPERATOR_FNAME, p[0].Value);
            conditionFields.Add(OperatorConstant.OPERATOR_MNAME, p[1].Value);
            conditionFields.Add(OperatorConstant.OPERATOR_LNAME, p[2].Value);
            List<OperatorDO> operators = mgr.OperatorSearch(conditionFields);

            List<OperatorSearchDTO> srcOperators = new List<OperatorSearchDTO>();
              OperatorSearchDTO srcOper;
            foreach (OperatorDO Op in operators)
            {
                srcOper = new OperatorSearchDTO();
                srcOper.OperatorID = Op.Code;
                srcOper.FirstName = Op.FirstName;
                srcOper.MiddleName = Op.MiddleName;
                srcOper.LastName = Op.LastName;
                // Parts are joined with single spaces even when one is null or empty, so "Ann",
                // null, "Lee" gives "Ann  Lee" with two spaces.
                srcOper.FullName = srcOper.FirstName + " " + srcOper.MiddleName + " " + srcOper.LastName;
                // A missing home location becomes an empty string instead of null.
                srcOper.HomeLocation = Op.HomeLocation == null ? string.Empty : Op.HomeLocation.Name;   
                srcOperators.Add(srcOper);
            }
            return srcOperators;
        }
    }
}
