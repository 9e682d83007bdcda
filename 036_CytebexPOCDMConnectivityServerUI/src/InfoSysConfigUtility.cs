/*
 * Conversion helpers for connectivity settings. They turn record lists into DTOs through
 * Converter, parse comma-and-colon text into a case-insensitive key/value map, and build
 * ConnSettingOptionDTO with a localized description and value plus a child flag. The DTO classes
 * carry a navigation cursor and one option's display and validation fields.
 */
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    class InfoSysConfigUtility
    {
        public static List<ConnectivityDTO> ConvertRecsToDTO(List<ConnectivityDO> recs)
        {
            List<ConnectivityDTO> recDTOs = new List<ConnectivityDTO>();
            foreach (ConnectivityDO rec in recs)
            {
                recDTOs.Add(Converter.DOToDTO(rec));
            }

            return recDTOs;
        }
        /// <summary>
        /// Splits on commas into pairs and each pair on colons, keeping only the first two parts.
        /// For example, {"a":"1"} gives a = 1, while a value such as "12:30" keeps only "12". Every
        /// comma-separated piece must contain a colon, since split[1] is read.
        /// </summary>
        public static Dictionary<string, string> JSONObjectParse(String data)
        {
            Dictionary<string, string> result = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            String[] refStr = data.Split(',');
            // Removes every character except word characters, whitespace, '-', ',', ';', '.' and
            // '+', which strips quotes and braces from keys and values.
            var rgx = new System.Text.RegularExpressions.Regex(@"[^\w\s\-\,\;\.+-]+", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            for (int i = 0; i < refStr.Count(); i++)
            {
                var split = refStr[i].Split(':');
                var key = split[0];
                key = rgx.Replace(key, string.Empty).Trim();
                var val = split[1];
                val = rgx.Replace(val, string.Empty).Trim();
                // A repeated key overwrites the earlier value, and keys that differ only in case,
                // such as "A" and "a", count as the same key.
                if (result.ContainsKey(key))
                {
                    result[key] = val;
                }
                else
                {
                    result.Add(key, val);
                }
            }
            return result;
        }

        public static ConnSettingOptionDTO ConvertConnSettingOptionDOtoDTO(ConSettingOptionDO _conSettingOptionDO)
        {
            ConnSettingOptionDTO result = new ConnSettingOptionDTO();
            result.Name = _conSettingOptionDO.Name == null ? string.Empty : _conSettingOptionDO.Name;
            result.Type = _conSettingOptionDO.ConnSettingType == null ? string.Empty : _conSettingOptionDO.ConnSettingType.Name;
            if (!string.IsNullOrEmpty(_conSettingOptionDO.Description))
            {
                // Descriptions listed in ISConnSettingOptionsNotLocalized use their mapped text as
                // stored; all other descriptions go through the runtime label lookup.
                if (ConnectivityContants.ISConnSettingOptionsNotLocalized.ContainsKey(_conSettingOptionDO.Description))
                {
                    result.Description = ConnectivityContants.ISConnSettingOptionsNotLocalized[_conSettingOptionDO.Description];
                }
                else
                {
                    result.Description = LabelMgr.GetRuntimeLabel(_conSettingOptionDO.Description);
                }
            }
            else
            {
                result.Description = string.Empty;
            }
            result.UIType = _conSettingOptionDO.UIType == null ? string.Empty : _conSettingOptionDO.UIType.ToString();
            result.MaxCharLeng4Validation = _conSettingOptionDO.MaxCharLeng4Validation;
            result.MaxValue4Validation = _conSettingOptionDO.MaxValue4Validation;
            result.MinValue4Validation = _conSettingOptionDO.MinValue4Validation;
            result.Value = _conSettingOptionDO.Value == null ? string.Empty : LabelMgr.GetRuntimeLabel(_conSettingOptionDO.Value);
            result.DefaultValue = _conSettingOptionDO.DefaultValue == null ? string.Empty : _conSettingOptionDO.DefaultValue;
            // HasChildren is true when FindAllDependencies returns at least one item, which lets
            // the UI offer navigation into that option.
            result.HasChildren = InfoSysConfigUINavigation.FindAllDependencies(_conSettingOptionDO).Count() > 0 ? true : false;
            return result;
        }
    }

    public class InfoSysConfigUINavCursorDTO
    {
        public string CurrentRoot { get; set; }
        /// <summary>
        /// Option DTOs grouped under a key, to go with the CurrentRoot name.
        /// </summary>
        public Dictionary<string, List<ConnSettingOptionDTO>> Children { get; set; }
    }

    public class ConnSettingOptionDTO
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public string Value { get; set; }
        public string DefaultValue { get; set; }
        public string UIType { get; set; }
        /// <summary>
        /// The validation limits are nullable and are copied unchanged from the option record.
        /// </summary>
        public int? MaxCharLeng4Validation { get; set; }
        public int? MinValue4Validation { get; set; }
        public int? MaxValue4Validation { get; set; }
        public bool HasChildren { get; set; }
    }
}
