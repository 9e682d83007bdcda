using System;
using System.Collections.Generic;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Describes one field of a record: its position, its raw value, its flags and any repeat and
    /// component parts.
    /// </summary>
    public class ASTMFieldDefinition : IBaseFieldDefinition
    {
        /// <summary>
        /// Gets or sets the ASTM Field Index
        /// </summary>
        public int FieldIndex { get; set; }

        /// <summary>
        /// Gets or sets the ASTM Field value
        /// </summary>
        public string FieldValue { get; set; }

        /// <summary>
        /// Gets or sets the Item's Required Property
        /// </summary>
        public bool IsRequired { get; set; }

        /// <summary>
        /// Gets or sets the Has repeat value property
        /// </summary>
        public bool HasRepeatValue { get; set; }

        /// <summary>
        /// Gets or sets the Has Multiple Component
        /// </summary>
        public bool HasMultipleComponent { get; set; }

        /// <summary>
        /// Gets or sets the Is DateTime Format
        /// </summary>
        public bool IsDateTimeField { get; set; }

        /// <summary>
        /// Gets or sets the sub item
        /// </summary>
        public IList<CompoundField> ValueWithSubvalues { get; set; }

        /// <summary>
        /// Gets or sets the FieldValueDt
        /// </summary>
        public DateTime FieldValueDt { get; set; }

        /// <summary>
        /// All flags start false and the part list starts empty, so only the flags that are set
        /// need assigning.
        /// </summary>
        public ASTMFieldDefinition()
        {
            this.ValueWithSubvalues = new List<CompoundField>();
            this.IsRequired = false;
            this.HasRepeatValue = false;
            this.HasMultipleComponent = false;
            this.IsDateTimeField = false;
        }
    }

    /// <summary>
    /// One repeat value with its component parts.
    /// </summary>
    public class CompoundField
    {
        /// <summary>
        /// Gets or sets the subValue
        /// </summary>
        public string subValue { get; set; }

        /// <summary>
        /// Gets or sets the Components
        /// </summary>
        public IList<string> components { get; set; }
        public CompoundField()
        {
            this.components = new List<string>();
        }
    }
}
