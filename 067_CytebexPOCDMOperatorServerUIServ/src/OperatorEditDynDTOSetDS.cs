/*
 * Supplies data for adding or editing an operator. loadDynDTOSet builds three ID/label lists:
 * roles, operator home locations and operators flagged as managers. GetOperatorInformation turns
 * submitted JSON into one OperatorInformationDTO. That JSON is an array of DataItem entries keyed
 * by control name. The two methods share no state and can be called in either order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using System.Data.Objects;
using System.Web.Script.Serialization;


namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorEditDynDTOSetDS
    {
        public OperatorEditDynDataDTO loadDynDTOSet()
        {
            IOperatorMgr OM = new OperatorMgr();
            DataAccessor da = new DataAccessor();

            OperatorEditDynDataDTO dto = new OperatorEditDynDataDTO();

            // Roles come from DataAccessor and home locations from OperatorMgr. Manager candidates
            // are the operators whose IsManager flag is true.
            List<RoleDO> doRoles = da.Load(new RoleDO());
            List<LocationDO> doLocations = OM.LoadAllOperatorHomeLocations();
            List<OperatorDO> doOperators = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.IsManager == true).ToList();

            List<BaseDTO> dtoRoles = new List<BaseDTO>();
            foreach (RoleDO dao in doRoles)
            {
                // Role labels are resolved from the description through LabelMgr. This list keeps
                // load order, while the location and manager lists are sorted by label.
                dtoRoles.Add(new BaseDTO()
                {
                    ID = (int)dao.ID,
                    Label = LabelMgr.GetRuntimeLabel(dao.Description)
                });
            }

            dto.roles = dtoRoles;

            List<BaseDTO> dtoLocations = new List<BaseDTO>();
            foreach (LocationDO dao in doLocations)
            {
                dtoLocations.Add(new BaseDTO()
                {
                    ID = (int)dao.ID,
                    Label = CommonLabelConstants.OutputLocationDisplay(dao.Name)
                });
            }

            dto.locations = dtoLocations.OrderBy(c => c.Label).ToList();

            List<BaseDTO> dtoOperators = new List<BaseDTO>();
            foreach (OperatorDO dao in doOperators)
            {
                dtoOperators.Add(new BaseDTO()
                {
                    ID = (int)dao.ID,
                    Label = dao.FirstName + " " + dao.LastName
                });
            }

            dto.operatorMgrs = dtoOperators.OrderBy(c => c.Label).ToList();

            return dto;
        }


        /// <summary>
        /// Get Operator Information which is passed from JS via Request Parameter;
        /// </summary>
        /// <param name="request"></param>
        /// <param name="IsAddOperator">true: For Add Operator Operation; False: For Edit Operation; And I need to process "Id" field</param>
        /// <returns></returns>

        public OperatorInformationDTO GetOperatorInformation(RequestDO request,bool IsAddOperator)
        {
            // Only the first parameter is read. Its value must deserialize with
            // JavaScriptSerializer into DataItem objects, each naming its source control in
            // controlName.
            string sValue = request.Parameters.First().Value;
            JavaScriptSerializer ser = new JavaScriptSerializer();
            DataItem[] items = ser.Deserialize<DataItem[]>(sValue);
            OperatorInformationDTO operatorInformation = new OperatorInformationDTO();

            // Single throws unless exactly one item has the given control name. So each of these
            // fields, like HomeLocation and WorkLocation below, must appear exactly once, and its
            // text is taken from name.
            operatorInformation.FirstName = items.Single(c => c.controlName.Equals(OperatorField.FirstName.ToString())).name;
            operatorInformation.MiddleName = items.Single(c => c.controlName.Equals(OperatorField.MiddleName.ToString())).name;
            operatorInformation.LastName = items.Single(c => c.controlName.Equals(OperatorField.LastName.ToString())).name;
            operatorInformation.HomePhone = items.Single(c => c.controlName.Equals(OperatorField.HomePhone.ToString())).name;
            operatorInformation.CellPhone = items.Single(c => c.controlName.Equals(OperatorField.CellPhone.ToString())).name;
            operatorInformation.WorkPhone = items.Single(c => c.controlName.Equals(OperatorField.WorkPhone.ToString())).name;
            operatorInformation.Email = items.Single(c => c.controlName.Equals(OperatorField.Email.ToString())).name;
            operatorInformation.OperatorID = items.Single(c => c.controlName.Equals(OperatorField.NewOperatorID.ToString())).name;
            operatorInformation.Password = items.Single(c => c.controlName.Equals(OperatorField.Password.ToString())).name;
            operatorInformation.InterfaceID = items.Single(c => c.controlName.Equals(OperatorField.InterfaceID.ToString())).name;
            // The IsManager item must be present. Only the exact text False gives false, so any
            // other value, including lowercase false or an empty string, gives true.
            operatorInformation.IsManager = items.Where(c => c.controlName.Equals(OperatorField.IsManager.ToString())).FirstOrDefault().name == "False" ? false : true;

            // ObjectID is optional. When it is missing or its name is empty, id becomes "0"
            // whatever IsAddOperator is.
            DataItem itemtest = items.Where(c => c.controlName.Equals(OperatorField.ObjectID.ToString())).FirstOrDefault();
            string sID = string.Empty;
            if (itemtest != null)
            {
                sID = itemtest.name;
            }
            operatorInformation.id = string.IsNullOrEmpty(sID) ? "0" : sID;

            // Home location, manager and role read the id field, not name, through
            // Convert.ToInt32, which throws on non-numeric text.
            operatorInformation.HomeLocationID = Convert.ToInt32(items.Single(c => c.controlName.Equals(OperatorField.HomeLocation.ToString())).id);
            operatorInformation.OperatorManagerID = Convert.ToInt32(items.Where(c => c.controlName.Equals(OperatorField.OperatorManager.ToString())).FirstOrDefault().id);
            operatorInformation.RoleID = Convert.ToInt32(items.Where(c => c.controlName.Equals(OperatorField.Role.ToString())).FirstOrDefault().id);

            operatorInformation.WorkLocationIDs = new List<string>();
            string sLocation = items.Single(c => c.controlName.Equals(OperatorField.WorkLocation.ToString())).name;

            if (!string.IsNullOrEmpty(sLocation))
            {
                // Work locations arrive as one comma-separated string, so "3,7,12" becomes "3",
                // "7" and "12". Entries are not trimmed, and an empty or null string leaves the
                // list empty.
                string[] items1 = sLocation.Split(',');
                foreach (string a in items1)
                {
                    operatorInformation.WorkLocationIDs.Add(a);
                }
            }

            // Only an add request reads CertificateInfo, and then exactly one such item is
            // required. An edit leaves CertificateInfo unset.
            if (IsAddOperator)
            {
                operatorInformation.CertificateInfo = items.Single(c => c.controlName.Equals(OperatorField.CertificateInfo.ToString())).collection;
            }

            return operatorInformation;
        }
    }
}
