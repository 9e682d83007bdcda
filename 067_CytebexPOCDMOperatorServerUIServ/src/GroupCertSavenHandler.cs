/*
 * Certifies a group of operators against a set of device models in one call. Process runs _Persist
 * inside DMExceptionMgr.Process. _Persist reads the start date, expiry date, comment and operator
 * ids from named parameters and the device-model selection from request.Data, and builds a
 * TreeTable from that selection. It expands the table into one CertificateDTO per operator and
 * node, then hands the list to OperatorMgr.CertifyByGroup with the current user id. On failure the
 * raw status message is returned, not a formatted label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.AudiTrailMgmt;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class GroupCertSavenHandler: BaseHandler
    {
        static string PARAMNAME_STARTDATE = "groupCertStartDate";
        static string PARAMNAME_ENDDATE = "groupCertExpDate";
        static string PARAMNAME_COMMENT = "groupCertComment";
        static string PARAMNAME_OPEATORIDS = "operatorIDs";

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = this.CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _Persist(request, response);
            }, status);
            if (status.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = status.Message;
            }
            return response;
        }
        
        public void _Persist(RequestDO request, ResponseDO response)
        {
            List<CommandParameterDO> _params = request.Parameters;
            string devicemodekData = request.Data;
            
            TreeTable deviceModelData = CreateTreeTableByUIDeviceModelData(devicemodekData);
            // Single throws unless exactly one parameter has each name, so all four must be sent
            // exactly once.
            string startDateString = _params.Single(c => c.Name == PARAMNAME_STARTDATE)?.Value;
            string endDateString = _params.Single(c => c.Name == PARAMNAME_ENDDATE)?.Value;
            string comment = _params.Single(c => c.Name == PARAMNAME_COMMENT)?.Value;
            string operatorIDs = _params.Single(c => c.Name == PARAMNAME_OPEATORIDS)?.Value;
            IOperatorMgr operatorMgr = new OperatorManagement.OperatorMgr();
            operatorMgr.CertifyByGroup(CreateCertificates(operatorIDs, deviceModelData, startDateString, endDateString), comment, UserRoleMgr.GetCurrentLoginUserID() );
        }

        private List<CertificateDTO> CreateCertificates(string operatorIDs,  TreeTable deviceModelData, string startDateString, string endDateString)
        {
            DataAccessor da = new DataAccessor();
            List<CertificateDTO> ret = new List<CertificateDTO>();
            // Operator ids are tilde-separated; for example ids "5~9" and three entries in
            // deviceModelData.nodes give six certificates, each carrying both date strings.
            string[] oprIds = operatorIDs.Split('~');
            foreach (string oprID in oprIds)
            {
                foreach (TreeNode variation in deviceModelData.nodes)
                {
                    CertificateDTO dto = new CertificateDTO();
                    dto.OperatorPKID = oprID;
                    dto.DeviceModelPKID = variation.id;
                    
                    // Dates are stored as the strings the client sent, without parsing or
                    // validation.
                    dto.StartDate = startDateString ;
                    dto.ExpiredDate = endDateString ;
                    ret.Add(dto);
                }
            }
            return ret;
        }

        /// <summary>
        /// Parses a caret-separated list where each item is either an id or parent~child. Items
        /// without a tilde become roots in nodeList. An item with a tilde is attached under every
        /// root whose id equals its parent, so a parent must come before its children. For example
        /// A^A~B^C gives roots A and C, with B under A.
        /// </summary>
        public TreeTable  CreateTreeTableByUIDeviceModelData (string inputData){
            TreeTable table = new TreeTable();
            string[] params1 = inputData.Split('^');
            foreach (string param in params1)
            {
                TreeNode node = new TreeNode();
                // Only the first two tilde parts are used; anything after a second tilde is
                // ignored.
                if (param.IndexOf("~") != -1)
                {
                    string[] parentChild = param.Split('~');
                    node.ParentID = parentChild[0];
                    node.id = parentChild[1];
                }
                else
                {
                    node.id = param;
                }
                if (node.ParentID == null)
                {
                    table.nodeList.Add(node);
                }
                else
                {
                    foreach (TreeNode r in table.nodeList)
                    {
                        if (r.id.Equals(node.ParentID))
                        {
                            r.addChild(node);
                        }
                    }
                }
            }
            return table;
        }
        
        private DateTime ParseDateInputString(string dateString)
        {
            if (String.IsNullOrEmpty(dateString))
            {
                return DateTime.Now;
            }
            string[] dates = dateString.Split('/');
            return new DateTime(Int32.Parse(dates[2]), Int32.Parse(dates[0]), Int32.Parse(dates[1]));
        }
    }
}
