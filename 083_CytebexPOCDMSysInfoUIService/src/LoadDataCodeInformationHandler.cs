/*
 * Returns analyte code information. It reads the CodeType and DataType parameters, and only when
 * DataType is "1" does it call DataCodeDS.LoadAnalyteCode with the code type and optional analyte,
 * specimen and LOINC values, storing the result in response.Data. Any other DataType yields null
 * data. The work runs inside DMExceptionMgr.Process, whose ExceptionStatusDO decides between a
 * success response and a parameterized failure message.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Linq;

namespace Cytebex.POC.DM.SysInfoUIService
{
    public class LoadDataCodeInformationHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = base.CreateResponseDO(request);
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _LoadDataCodeInformation(request, response);
                return;
            }, exceptionStatus);
            if (exceptionStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatus.Message });
            }
            return response;
        }
        private void _LoadDataCodeInformation(RequestDO request, ResponseDO response)
        {
            // A missing CodeType parameter makes FirstOrDefault return null, so reading Value
            // throws; the same holds for DataType below.
            String codeType = request.Parameters.Where(c => c.Name == _CodeType).FirstOrDefault().Value;
            DataCodeDS ds = new DataCodeDS();

            // Only DataType "1" loads codes. For example, DataType "2" gives Data null with Error
            // still false.
            if (request.Parameters.Where(c => c.Name == _DataType).FirstOrDefault().Value != "1")
            {
                response.Data = null;
                return;
            }

            CommandParameterDO analyteidParam = request.Parameters.Where(c => c.Name == _AnalyteID).FirstOrDefault();
            CommandParameterDO specimenidParam = request.Parameters.Where(c => c.Name == _SpecimenID).FirstOrDefault();
            CommandParameterDO LOINCCodeParam = request.Parameters.Where(c => c.Name == _LOINCCode).FirstOrDefault();


            // Absent optional parameters become String.Empty rather than null before they are
            // passed to LoadAnalyteCode.
            String analyteID = analyteidParam != null ? analyteidParam.Value : String.Empty;
            String specimenID = specimenidParam != null ? specimenidParam.Value : String.Empty;
            String LOINCCode = LOINCCodeParam != null ? LOINCCodeParam.Value : String.Empty;
            response.Data = ds.LoadAnalyteCode(
                codeType,
                analyteID,
                specimenID,
                LOINCCode
                );

        }
        /// <summary>
        /// These parameter names are matched exactly and are case-sensitive, so "DataType" and
        /// "analyteID" must be sent in exactly this casing.
        /// </summary>
        private String _DataType = "DataType";
        private String _CodeType = "CodeType";
        private String _AnalyteID = "analyteID";
        private String _SpecimenID = "specimenID";
        private String _LOINCCode = "LOINCCode";
    }
}
