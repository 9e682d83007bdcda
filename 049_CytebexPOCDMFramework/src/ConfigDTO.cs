/*
 * Holds one configuration entry as strings: identifiers, value, UI and data type, unit, module,
 * and an optional list of allowed values.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public class ConfigDTO
    {
        public string ID { get; set; }

        public string Parameter { get; set; }

        public string Key { get; set; }
        public string Value { get; set; }
        public string UIType { get; set; }
        public string DataType { get; set; }
        public string Unit { get; set; }
        public string Module { get; set; }
        /// <summary>
        /// Updatable is a string, not a bool. ValueList stays null until assigned, since there is
        /// no constructor.
        /// </summary>
        public string Updatable { get; set; }
        
        public List<DropdownInformationDTO> ValueList { get; set; }

        public string Tooltip { get; set; }
        public string SysConfigName { get; set; }
        public string ObjectName { get; set; }
        public string ColName { get; set; }
        public string RowID { get; set; }

    }
}
