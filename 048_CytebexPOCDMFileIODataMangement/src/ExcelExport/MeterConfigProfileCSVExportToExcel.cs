/*
 * Builds a spreadsheet export of meter configuration, with one row per parameter and one column
 * per selected configuration profile. CreateExcelTemplate must run before LoadRows. It filters
 * profiles using the request's device model, profile and custom category parameters, then stores
 * them in _ProfileList and as a '~'-joined ID string. It then adds one header per profile after
 * four fixed headers. LoadRows searches category values for those IDs, sorts and groups them by
 * parameter name, and turns each group into a row whose cells follow _ProfileList order. Cell text
 * comes from _GetDisplayValue, which turns checkbox codes into Yes/No and select codes into option
 * labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.FileIODataMangement.ExcelExport;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.FileIODataMangement.ExcelExport
{
    public class MeterConfigProfileCSVExportToExcel : ExcelCSVPopulater
    {
        #region Data
        private List<string> columnHeaders = new List<string>();
        private List<string> columnTitles = new List<string>();
        private List<int> columnIsRequired = new List<int>();
        private List<string> columnMetadata = new List<string>();
        
        private Dictionary<string, string> ExcelTitletoDDOColMap = new Dictionary<string, string>();

        /// <summary>
        /// Starts at 5, but CreateExcelTemplate replaces it with the header count, and
        /// _ConvertDDOtoRow uses it as the row width.
        /// </summary>
        private int _ColumnCount = 5;

        /// <summary>
        /// Stays empty unless _LoadProfilesPerUserInput gets a non-zero device model; while
        /// _ProfileIDString is empty, LoadRows returns no rows.
        /// </summary>
        private ConfigProfileDO[] _ProfileList = new ConfigProfileDO[0];
        private string _ProfileIDString = String.Empty;
        #endregion

        #region Public Method
        public override List<string> GetColumnHeaders()
        {
            return this.columnHeaders;
        }

        public override List<string> GetColumnTitles()
        {
            return this.columnTitles;
        }        

        public override List<int> GetColumnIsRequired()
        {
            return this.columnIsRequired;
        }        

        public override List<string> GetColumnMetadata()
        {
            return this.columnMetadata;
        }

        /// <summary>
        /// Returns an empty list because this export builds its rows in LoadRows instead.
        /// </summary>
        public override List<BaseDO> LoadData(RequestDO request)
        {
            return new List<BaseDO>();
        }
        /// <summary>
        /// Profiles are loaded first because the per-profile headers and _ColumnCount are built
        /// from _ProfileList. The method returns true on every path that completes.
        /// </summary>
        public bool CreateExcelTemplate(Framework.RequestDO request)
        {
            //load profiles first
            this._LoadProfilesPerUserInput(request);
            

            this.columnHeaders.Add(FileIOLabelConstants.MeterConfig_DeviceModel);
            this.columnHeaders.Add(FileIOLabelConstants.MeterConfig_CategoryType);
            this.columnHeaders.Add(FileIOLabelConstants.MeterConfig_ParameterGroup);
            this.columnHeaders.Add(FileIOLabelConstants.MeterConfig_Parameters);
            var profile = request.Parameters.Where(c => c.Name == "Profile").FirstOrDefault();            

            foreach (var p in this._ProfileList)
            {
                // The header is the runtime label when localize is set, otherwise the raw name,
                // followed by the version; for example, name "Base" with version 3 gives "Base
                // v3".
                this.columnHeaders.Add((p.localize ? LabelMgr.GetRuntimeLabel(p.Name): p.Name) + " v" + p.Version.ToString());
            }
            
            // This is four fixed columns plus one per profile, so two profiles give 6.
            this._ColumnCount = this.columnHeaders.Count();

            this.columnMetadata.Add("MeterConfigurationProfileReport");

            return true;
        }

        public override List<string[]> LoadRows(RequestDO request)
        {
            List<string[]> rows = new List<string[]>();

            // When no profile matched, the list comes back empty and the database is not queried.
            if (!String.IsNullOrWhiteSpace(this._ProfileIDString))
            {
                string loginName = string.Empty;
                var loginNameParam = request.Parameters.Where(c => c.Name == "userID").FirstOrDefault();
                if (loginNameParam != null)
                {
                    loginName = loginNameParam.Value;
                }

                
                DataAccessor da = new DataAccessor();
                DataRequest<ProfileConfigCategoryValueDDO> dr = new DataRequest<ProfileConfigCategoryValueDDO>();
                MeterConfigProfileFilterDef d = new MeterConfigProfileFilterDef();
                var filter = d.ProfilePKID;
                // The filter value is the '~'-joined profile ID list built by
                // _LoadProfilesPerUserInput.
                filter.ItemValues = this._ProfileIDString;
                dr.FilterList.Add(new List<BaseDO>() { filter });
                dr.LoginName = request.LoginName;

                

                // Values are sorted by localized category label, then group order, then item
                // order, before grouping, so rows come out in that order because GroupBy keeps the
                // order in which each key first appears.
                var result = da.Search<ProfileConfigCategoryValueDDO>(dr).OrderBy(c => LabelMgr.GetRuntimeLabel(c.CategoryTypeDescription)).ThenBy(c => c.GroupDisplayOrder).ThenBy(c => c.ItemDisplayOrder).ToList();                

                // Each group holds one parameter's values across all the selected profiles.
                foreach (var g in result.GroupBy(c => c.ParameterName))
                {
                    rows.Add(this._ConvertDDOtoRow(g, da));
                }

                // The accessor is disposed only after the loop because _ConvertDDOtoRow passes it
                // on for select-option lookups.
                da.Dispose();

                
            }
            

            return rows;
        }

        public override string MapExcelTemplateToDDOColumnName(string columnName)
        {
            // The dictionary indexer throws KeyNotFoundException when the title is not a key.
            string columName1 = this.ExcelTitletoDDOColMap[columnName];
            return columName1;
        }
        #endregion

        #region Private Method
        private void _LoadProfilesPerUserInput(RequestDO request)
        {
            DataAccessor da = new DataAccessor();

            var deviceModel = request.Parameters.Where(c => c.Name == "DeviceModelPKID").FirstOrDefault();
            if (deviceModel != null && !String.IsNullOrWhiteSpace(deviceModel.Value))
            {
                // long.Parse throws FormatException for non-numeric text; a value of 0 leaves the
                // profile list empty.
                var modelid = long.Parse(deviceModel.Value);
                if (modelid != 0)
                {
                    this._ProfileList = da.LoadQuery<ConfigProfileDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModel.ID == modelid).ToArray();

                    //filter by profile name                    
                    var profileParam = request.Parameters.Where(c => c.Name == "Profile").FirstOrDefault();

                    if (profileParam != null && !String.IsNullOrWhiteSpace(profileParam.Value))
                    {
                        // The Profile parameter holds '~'-separated IDs compared with
                        // ID.ToString(); for example, "12~15" keeps profiles 12 and 15.
                        var profilevalues = profileParam.Value.Split(new char[] { '~' });

                        this._ProfileList = this._ProfileList.Where(c=> profilevalues.Contains(c.ID.ToString())).ToArray();
                    }

                    //filter by custom category name
                    

                    var customCatNameParam = request.Parameters.Where(c => c.Name == "CustomCategoryName").FirstOrDefault();
                    if (customCatNameParam != null && !String.IsNullOrWhiteSpace(customCatNameParam.Value))
                    {
                        // A profile is kept when at least one of its category headers contains the
                        // text; string.Contains is case-sensitive.
                        this._ProfileList = this._ProfileList.Where(c => c.ConfigProfileCategories.Where(m => m.ConfigCategoryHeader.Name.Contains(customCatNameParam.Value)).Count() > 0).ToArray();
                    }
                    

                    // Profile IDs 12 and 15 give "12~15", which LoadRows uses as its search
                    // filter.
                    this._ProfileIDString = String.Join("~", this._ProfileList.Select(c => c.ID).ToArray());
                }
            }

            da.Dispose();
        }

        private string[] _ConvertDDOtoRow(IGrouping<String, ProfileConfigCategoryValueDDO> ddos, DataAccessor da)
        {
            // The four descriptive cells come from the first value in the group, and a group from
            // GroupBy always has at least one element.
            var firstDDO = ddos.FirstOrDefault();

            string[] row = new string[this._ColumnCount];
            row[0] = firstDDO.DeviceModelDescription;
            row[1] = LabelMgr.GetRuntimeLabel(firstDDO.CategoryTypeDescription);
            row[2] = LabelMgr.GetRuntimeLabel(firstDDO.GroupDescription);
            row[3] = LabelMgr.GetRuntimeLabel(firstDDO.ParameterDescription);

            // Cell i+4 belongs to _ProfileList[i], which depends on _ColumnCount being 4 plus the
            // profile count, as CreateExcelTemplate sets it.
            for (int i = 0; i < (this._ColumnCount - 4); i++)
            {
                var pID = this._ProfileList[i].ID;
                // A profile with no value for this parameter gets an empty cell.
                var ddo = ddos.Where(c=> c.ProfilePKID == pID).FirstOrDefault();
                if (ddo != null)
                {
                    row[i + 4] = this._GetDisplayValue(ddo, da);
                }
                else
                {
                    row[i + 4] = String.Empty;
                }
            }
            return row;
        }

        private string _GetDisplayValue(ProfileConfigCategoryValueDDO ddo, DataAccessor da)
        {
            // The raw InstCode is the default, so text, display and unrecognised UI types show it
            // unchanged.
            string display = ddo.InstCode;
            //if selectlist need actual value
            switch (ddo.UIType)
            {
                case "Check":
                case "DisplayCheck":
                    // Only the code "1" maps to Yes; any other code, including null, maps to No.
                    display = ddo.InstCode == "1" ? CommonLabelConstants.Yes : CommonLabelConstants.No;
                    break;
                case "Select":
                    // Each select cell runs its own query for the option matching the item and
                    // code; with no match or a blank display name, the raw code is kept.
                    var selectOption = da.LoadQuery<ConfigItemOptionDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c=> c.DeviceTypeConfigItem.ID == ddo.DeviceTypeConfigItemPKID && c.InstCode == ddo.InstCode).FirstOrDefault();

                    if (selectOption != null && !String.IsNullOrWhiteSpace(selectOption.DisplayName))
                    {
                        display = LabelMgr.GetRuntimeLabel(selectOption.DisplayName);
                    }

                    break;
                case "Text":
                case "TextDoubleLength":
                case "Display":
                default:
                    //no changes
                    break;

            }

            return display;
        }
        #endregion
    }

}
