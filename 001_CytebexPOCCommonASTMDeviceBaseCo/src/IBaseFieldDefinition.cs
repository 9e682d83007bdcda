using System;
using System.Collections.Generic;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Base FieldDefinition
    /// </summary>
    public interface IBaseFieldDefinition
    {
        /// <summary>
        /// Gets or sets the field value.
        /// </summary>
        /// <value>
        /// The field value.
        /// </value>
        string FieldValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has multiple component.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance has multiple component; otherwise, <c>false</c>.
        /// </value>
        bool HasMultipleComponent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is date time field.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is date time field; otherwise, <c>false</c>.
        /// </value>
        bool IsDateTimeField { get; set; }

        /// <summary>
        /// Gets or sets the field value date time.
        /// </summary>
        /// <value>
        /// The field value date time.
        /// </value>
        DateTime FieldValueDt { get; set; }

        /// <summary>
        /// fields the name of the value with subvalues.
        /// </summary>
        IList<CompoundField> ValueWithSubvalues { get; set; }
    }
}
