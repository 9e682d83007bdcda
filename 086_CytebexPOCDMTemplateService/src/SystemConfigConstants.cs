/*
 * Shared string values for system configuration handling: textual booleans, data-type and UI-type
 * names, label styling, a label function type and request parameter names. All members are const.
 */
namespace Cytebex.POC.DM.TemplateService
{
    // Constants of System Configuration

    public class SystemConfigConstants
    {
        public const string Value_true = "true";
        public const string Value_false = "false";
        public const string Value_1 = "1";
        public const string Value_0 = "0";
        /// <summary>
        /// Value_F holds N, so it matches neither Value_false nor Value_0.
        /// </summary>
        public const string Value_F = "N";

        public const string DataType_bool = "bool";
        public const string DataType_boolean = "boolean";

        public const string UIType_Select = "Select";

        public const string LabelStyle_Color = "Color";
        /// <summary>
        /// The value carries its own double quotes, escaped in the literal.
        /// </summary>
        public const string LabelStyleShapeValue = "\"m2.5,14.1l13.7,-11.1l109.5,0l0,23.3l-109.6,0l-13.6,-12.2z\"";
        public const string LabelStyleColorValue = "AD1400";

        public const string LabelFuncType_PATIENT = "PATIENT";

        public const string ParamName_MeterCOMServerPKID = "MeterCOMServerPKID";
        public const string ParamName_MeterCOMName = "MeterCOMName";
        public const string ParamName_locs = "locs";
        public const string ParamName_moduleName = "moduleName";
        public const string ParamName_userID = "userID";
        public const string ParamName_MeterCOMID = "MeterCOMID";
        public const string ParamName_SequenceNum = "SequenceNum";
        public const string ParamName_key = "key";
        public const string ParamName_value = "value";

    }
}
