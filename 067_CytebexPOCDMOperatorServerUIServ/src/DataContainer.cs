/*
 * Carries the four dropdown lists for the operator creation screen as one data contract. The
 * constructor copies the item lists into arrays but keeps the device model list by reference.
 * Read-only lower-case properties expose the lists to the client. The two static helpers create
 * placeholder items with id 0 that start selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    /// <summary>
    /// if there is no select option in zero we can not use Combo.ItemSource = data.roles; there is no "select",
    ///  with "select" we can not use Combo.SelectedValue = xxx, change combobox width is allowed
    /// </summary>
    [DataContract]
    public class DataContainer
    {
        private DataItem[] _Roles;
        private DataItem[] _Locations;
        private DataItem[] _Managers;
        private List<DropdownInformationDTO> _DeviceModels;

        public DataContainer(List<DataItem> roles, List<DataItem> locs, List<DataItem> mgrs, List<DropdownInformationDTO> models)
        {
            // ToArray takes a snapshot, so later changes to the caller's role, location or manager
            // lists are not seen here. models, however, shares the caller's list.
            this._Roles = roles.ToArray();
            this._Locations = locs.ToArray();
            this._Managers = mgrs.ToArray();
            this._DeviceModels = models;
        }

        public DataItem[] roles { get { return this._Roles; } }
        public DataItem[] locations { get { return this._Locations; } }
        public DataItem[] managers { get { return this._Managers; } }
        public List<DropdownInformationDTO> models { get { return this._DeviceModels; } }

        public static DataItem GetSelectAllAsDefaultItem()
        {
            return new DataItem() { id = 0, name = OperatorLabelConst.All, selected = true };
        }

        public static DataItem GetSelectOneAsDefaultItem()
        {
            return new DataItem() { id = 0, name = OperatorLabelConst.Select, selected = true };
        }
    }
}
