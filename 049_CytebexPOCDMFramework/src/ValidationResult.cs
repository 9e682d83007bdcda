/*
 * Holds the outcome of a validation and converts stored validator rules into JSON transfer
 * objects. A new ValidationResult starts valid, with an empty message list that callers fill with
 * reason and resolution pairs. ValidationResultType gives the short code strings used for
 * ResultType. ValidationConverter copies a rule's fields into a ValidationJSONDTO and turns the
 * bounds and length into text.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class ValidationResult
    {
        public ValidationResult()
        {
            ValidationMessages = new List<ValidationMessage>();
            Invalid = false;
            // set default valid result to Info
            ResultType = ValidationResultType.Info;
        }

        /// <summary>
        /// Invalid and ResultType are set separately, and nothing here ties one to the other.
        /// </summary>
        public bool Invalid { get; set; }

        public IList<ValidationMessage> ValidationMessages { get; set; }

        public string ResultType { get; set; }
    }

    public class ValidationMessage
    {
        public string Reason { get; set; }

        public string Resolution { get; set; }
    }

    public static class ValidationResultType
    {
        /// <summary>
        /// These are static fields rather than const, so ResultType stores whatever a field holds
        /// at the moment it is assigned.
        /// </summary>
        public static string Error = "ERR";

        public static string Confirm = "CFM";

        public static string Info = "INF";

        public static string NoAction = "NA";
    }

    public class ValidationConverter
    {
        /// <summary>
        /// Returns null for a null map; a map whose ValidatorRule is null throws
        /// NullReferenceException at the first read. Every field is copied from map.ValidatorRule
        /// and matches the overload below field for field, so a new rule field must be added to
        /// both.
        /// </summary>
        public static ValidationJSONDTO ValidationDOtoDTO( ValidatorRuleMapDO map )
        {
            if ( map == null )
                return null;
            var result = new ValidationJSONDTO();
            result.Name = map.ValidatorRule.Name;
            result.Description = map.ValidatorRule.Description;
            result.CorrectionMgs = map.ValidatorRule.CorrectionMgs;
            result.DataType = map.ValidatorRule.DataType;
            result.DisplayedFormatHint = map.ValidatorRule.DisplayedFormatHint;
            result.IsFixed = map.ValidatorRule.IsFixed;
            // The bounds and StringLength go through ToString(), so the DTO carries their text
            // form rather than the values themselves.
            result.MaxDateTime = map.ValidatorRule.MaxDateTime.ToString();
            result.MaxInteger = map.ValidatorRule.MaxInteger.ToString();
            result.MinDateTime = map.ValidatorRule.MinDateTime.ToString();
            result.MinInteger = map.ValidatorRule.MinInteger.ToString();
            result.Required = map.ValidatorRule.Required;
            result.StringFormat = map.ValidatorRule.StringFormat;
            result.StringLength = map.ValidatorRule.StringLength.ToString();

            return result;
        }

        /// <summary>
        /// Applies the same mapping to a bare rule; a null rule yields null.
        /// </summary>
        public static ValidationJSONDTO ValidationDOtoDTO( ValidatorRuleDO rule )
        {
            if ( rule == null )
                return null;
            var result = new ValidationJSONDTO();
            result.Name = rule.Name;
            result.Description = rule.Description;
            result.CorrectionMgs = rule.CorrectionMgs;
            result.DataType = rule.DataType;
            result.DisplayedFormatHint = rule.DisplayedFormatHint;
            result.IsFixed = rule.IsFixed;
            result.MaxDateTime = rule.MaxDateTime.ToString();
            result.MaxInteger = rule.MaxInteger.ToString();
            result.MinDateTime = rule.MinDateTime.ToString();
            result.MinInteger = rule.MinInteger.ToString();
            result.Required = rule.Required;
            result.StringFormat = rule.StringFormat;
            result.StringLength = rule.StringLength.ToString();

            return result;
        }
    }
}
