/*
 * Builds the dropdown data for creating an operator: roles, home locations, manager operators and
 * device models. Process runs the loader through DMExceptionMgr.Process and turns a failure into
 * an error response with a localized message. The loader reads entities through OperatorMgr and
 * one DataAccessor and maps each to a DataItem or a DropdownInformationDTO. It then packs the four
 * lists into a DataContainer as response.Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class CreateOperatorInitHandlercs : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            Cytebex.POC.Framework.ExceptionStatusDO status = new Cytebex.POC.Framework.ExceptionStatusDO();
            DMExceptionMgr.Process(delegate()
            {
                _LoadData(request, response);
            }, status);
            if (status.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }
            return response;
        }

        private void _LoadData(RequestDO request, ResponseDO response)
        {
            OperatorMgr opMgr = new OperatorMgr();
            DataAccessor accesor=new DataAccessor();
            List<Cytebex.POC.Framework.LocationDO> allLocations=opMgr.LoadAllOperatorHomeLocations();
            // OverwriteChanges makes the query replace any cached entity values with the values
            // currently stored, so the lists reflect the latest data.
            List<Cytebex.POC.Framework.RoleDO> all_roles = accesor.LoadQuery<Cytebex.POC.Framework.RoleDO>(System.Data.Objects.MergeOption.OverwriteChanges).ToList();
            // Only operators whose IsManager is true are offered in the manager list.
            List<Cytebex.POC.Framework.OperatorDO> all_isManger_operators = accesor.LoadQuery<Cytebex.POC.Framework.OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.IsManager == true).ToList();
            //for client
            // role list with default role
            List<DataItem> roles = new List<DataItem>();
            //location list
            List<DataItem> locations = new List<DataItem>();
            // Locations and managers begin with a Select placeholder that has id 0 and starts
            // selected. Roles get no placeholder, because one real role is preselected below
            // instead.
            locations.Add(DataContainer.GetSelectOneAsDefaultItem());
            //operator manager list with "Select"
            List<DataItem> operators = new List<DataItem>();
            operators.Add(DataContainer.GetSelectOneAsDefaultItem());
            //device model list
            List<DropdownInformationDTO> deviceModels = new List<DropdownInformationDTO>();
            deviceModels.Add(new DropdownInformationDTO() { Name = string.Empty, Label = OperatorLabelConst.Select });
            //prepare for client
            foreach (Cytebex.POC.Framework.LocationDO location in allLocations)
            {
                // The location ID is narrowed to int for the client item, and the name passes
                // through OutputLocationDisplay before it is shown.
                locations.Add(new DataItem() { id = (int)location.ID, name = CommonLabelConstants.OutputLocationDisplay(location.Name) });
            }
            foreach (Cytebex.POC.Framework.OperatorDO op in all_isManger_operators)
            {
                // The display name joins first, middle and last names with single spaces, so an
                // empty or null middle name leaves two spaces, e.g. "Ann  Lee".
                operators.Add(new DataItem()
                {
                    id = (int)op.ID,
                    name = op.FirstName + " " + op.MiddleName + " " + op.LastName
                });
            }
            foreach (Cytebex.POC.Framework.RoleDO role in all_roles)
            {
                // The role named OperatorConstant.Role_USER becomes the default selection; every
                // role's text comes from LabelMgr.GetRuntimeLabel applied to its description.
                if (role.Name.Equals(OperatorConstant.Role_USER))
                {
                    roles.Add(new DataItem() { id = (int)role.ID, name = LabelMgr.GetRuntimeLabel(role.Description), selected = true });
                }
                else
                {
                    roles.Add(new DataItem() { id = (int)role.ID, name = LabelMgr.GetRuntimeLabel(role.Description) });
                }
            }

            // Models named i-STATDL are left out. Each remaining model's ID, as text, becomes the
            // option value, and its description becomes the label.
            foreach (var deviceModel in opMgr.LoadAllDeviceModel(accesor).Where(c => c.Name != "i-STATDL"))
            {
                deviceModels.Add(new DropdownInformationDTO() { Name = deviceModel.ID.ToString(), Label = deviceModel.Description });
            }


            // Locations and managers are sorted by name, with the Select placeholder sorted among
            // them by its label text. Roles and device models keep their load order.
            response.Data = new DataContainer(roles, locations.OrderBy(c => c.name).ToList(), operators.OrderBy(c => c.name).ToList(), deviceModels);
        }
    }
}
