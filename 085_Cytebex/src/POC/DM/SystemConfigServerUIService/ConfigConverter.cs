/*
 * Turns system configuration values into DTOs for the configuration UI, and back again. DOtoDTO
 * localizes the description and tooltip, loads the option list for "Select" fields, and fills in
 * the value and unit. DOsToDTOs maps a list and sorts it by the localized key. DTOtoDO rebuilds a
 * value object from a posted DTO and looks up its SysConfig by the DTO's Parameter.
 */
using System;
using System.Data;
using System.Data.Objects;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.SystemConfigManagement;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    /// <summary>
    /// Converts system configuration values to DTOs; select options are returned as name and label pairs.
    /// </summary>
    internal class ConfigConverter
    {
        /// <summary>
        /// Written into every DTO's ObjectName and ColName, so each DTO carries the same object and
        /// column names.
        /// </summary>
        private static string _ObjectName = "SysConfigValueDO";
        private static string _ColName = "Value";

        public static ConfigDTO DOtoDTO(SysConfigValueDO configdo)
        {
            DataAccessor dataAccessor2 = DataAccessor.GetInstance();
            SystemConfigMgr _SystemConfigMgr = new SystemConfigMgr();

            // A null input yields a null DTO rather than an exception.
            if (configdo == null)
            {
                return null;
            }
            ConfigDTO dto = new ConfigDTO();
            dto.ObjectName = _ObjectName;
            dto.ColName = _ColName;

            dto.RowID = configdo.Name;
            dto.ID = configdo.ID.ToString();
            dto.Key = UILocalizationRS.Localize(configdo.Description);
            dto.UIType = configdo.UIType;
            dto.Tooltip = UILocalizationRS.Localize(configdo.Tooltip);
            dto.DataType = configdo.DataType;
            dto.Module = configdo.SysConfig.ModuleName;
            // A value with no Updatable is sent as "0"; the client receives "1" or "0".
            dto.Updatable = (configdo.Updatable == true) ? "1" : "0";

            List<Cytebex.POC.DM.Framework.DropdownInformationDTO> ValueListDTO = new List<Cytebex.POC.DM.Framework.DropdownInformationDTO>();

            if (configdo.UIType == "Select")
            {
                List<SysConfigValueOptionDO> optionlist = _SystemConfigMgr.LoadOptionList(configdo.ID);

                foreach (SysConfigValueOptionDO option in optionlist)
                {
                    DropdownInformationDTO optionDTO = new DropdownInformationDTO();
                    optionDTO.Name = option.Value;
                    // An option without a description shows its raw value as the label; otherwise
                    // the description goes through LabelMgr.GetRuntimeLabel.
                    optionDTO.Label = (option.Description == null) ? option.Value : LabelMgr.GetRuntimeLabel(option.Description);
                    ValueListDTO.Add(optionDTO);
                }
            }
            else
            {
                dto.ValueList = null;
            }

            dto.SysConfigName = configdo.SysConfig.Name;
            // Values of the "FilePath" setting pass through ConvertDouble2SingleBackslash; for any
            // other setting, a null value is sent as an empty string.
            if (configdo.SysConfig.Name == "FilePath")
            {
                dto.Value = FilePathConverter.ConvertDouble2SingleBackslash(configdo.Value);
            }
            else
            {
                dto.Value = configdo.Value == null ? string.Empty : configdo.Value;
            }

            dto.ValueList = ValueListDTO;
            // A missing unit becomes a single space rather than null.
            dto.Unit = (configdo.Unit == null) ? " " : LabelMgr.GetRuntimeLabel(configdo.Unit);


            // A Select field with a blank value defaults to the Name of its first option. For
            // example, options "A" and "B" with value "" give Value "A". With no options, the
            // blank value stays.
            if (configdo.UIType == "Select" && string.IsNullOrWhiteSpace(dto.Value) && ValueListDTO.Count > 0)
            {
                dto.Value = ValueListDTO[0].Name; 
            }
            return dto;
        }

        public static List<ConfigDTO> DOsToDTOs(List<SysConfigValueDO> dolist)
        {
            List<ConfigDTO> dtolist = new List<ConfigDTO>();

            if (dolist != null)
            {
                foreach (SysConfigValueDO configdo in dolist)
                {
                    ConfigDTO dto = DOtoDTO(configdo);
                    dtolist.Add(dto);
                }
            }
            // Sorting uses Key, the localized description, so the order follows the displayed text
            // rather than the stored name.
            return dtolist.OrderBy(c => c.Key).ToList();
        }

        public static SysConfigValueDO DTOtoDO(ConfigDTO dtoitem, DataAccessor da)
        {
            if (dtoitem == null)
            {
                return null;
            }
            SysConfigValueDO configdo = new SysConfigValueDO();

            configdo.Value = dtoitem.Value;
            // Name is taken from the DTO's RowID, which DOtoDTO fills with the config name.
            configdo.Name = dtoitem.RowID;
            configdo.UIType = dtoitem.UIType;

            // First throws when no SysConfigDO has a Type equal to the DTO's Parameter;
            // OverwriteChanges reloads the matching row from the store.
            configdo.SysConfig = da.LoadQuery<SysConfigDO>(MergeOption.OverwriteChanges).Where(c => c.Type == dtoitem.Parameter).First();
            return configdo;
        }
    }
}
