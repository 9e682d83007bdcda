using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Abnormal flag for patient test results
    /// </summary>
    [DataContract]
    public class AbnormalFlag
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AbnormalFlag" /> class.
        /// </summary>
        public AbnormalFlag()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbnormalFlag" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <param name="type">The type.</param>
        public AbnormalFlag(string name, string value, string type)
        {
            // Values are stored as given, with no checks. Null or empty name, value or type is
            // accepted here, so any check on a flag has to happen wherever it is read.
            Name = name;
            Value = value;
            Type = type;
        }

        /// <summary>
        /// Name of the flag
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// value of the abnormal flag
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// type of the abnormal flag
        /// </summary>
        public string Type { get; set; }
    }
}
