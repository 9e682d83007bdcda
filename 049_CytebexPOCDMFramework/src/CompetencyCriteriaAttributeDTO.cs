/*
 * Describes one criteria option attached to a competency profile for editing. It carries the
 * option's identity and its master attribute, its names, the selection mode, the value in several
 * forms, the choices offered and a client-side validation rule. It only carries data: nothing here
 * checks that Value is among Options or satisfies ValidationRule.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Competency Criteria option that associated to specific profile.
    /// </summary>
    public class CompetencyCriteriaAttributeDTO
    {
        /// <summary>
        /// The criteria option id. If the ID is -1, that is the new option.
        /// </summary>
        public long ID { get; set; }

       /// <summary>
       /// The master option id.
       /// </summary>
        public long AttributeID { get; set; }
        /// <summary>
        /// The name of this option.
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// The display name of this option.
        /// </summary>
        public String DisplayName { get; set; }
        /// <summary>
        /// Indicate if this option is multi-select or single select.
        /// </summary>
        public bool MultiSelect { get; set; }
        /// <summary>
        /// The value of this option.
        /// </summary>
        public String Value { get; set; }
        /// <summary>
        /// Value in text.
        /// </summary>
        public String ValueInternal { get; set; }
        /// <summary>
        /// The value field.
        /// </summary>
        public String ValueField { get; set; }
        /// <summary>
        /// The value type of the criteria option.
        /// 
        /// </summary>
        public String ValueType { get; set; }

        /// <summary>
        /// Selectable choices for this option. No constructor creates the list, so it is null until
        /// assigned and readers should check before iterating.
        /// </summary>
        public IList<ReferenceDataDTO> Options { get; set; }

        ///<summary>
        ///
        /// Validation format with JSON for client side usage while validating.
        ///</summary>
        public ValidationJSONDTO ValidationRule { get; set; }
    }
}
