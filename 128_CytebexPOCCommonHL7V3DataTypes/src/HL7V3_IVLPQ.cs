namespace Cytebex.POC.Common.HL7V3DataTypes
{
    using System;
    using System.Globalization;
    using System.Xml.Serialization;
    using Cytebex.POC.DM.Utilities;

    /// <summary>
    /// Concrete interval datatype with PQ base. It has a sense of order so it is either guaranteed to have a lower 
    /// bound or guaranteed to have an upper bound so that intervals can be compared. 
    /// </summary>
    [Serializable]
    public class HL7V3_IVLPQ : BaseHL7DataType
    {
        /// <summary>
        /// string representation of a value
        /// </summary>
        private String valueString;

        /// <summary>
        /// Initializes a new instance of the HL7V3_IVLPQ class.
        /// </summary>
        public HL7V3_IVLPQ()
        {
            // Both limits start unset. The getter writes a missing limit as its infinity when the
            // other one has a value.
            LowerLimit = null;
            UpperLimit = null;
        }

        /// <summary>
        /// Gets or sets the V attribute tag specifying the value of the interval     
        /// </summary>
        [XmlAttribute]
        public string V
        {
            get
            {
                // A lower limit at float.MinValue is written as the open bound "]-inf;". Any other
                // value is written with "[", or with "]" when LowerLimitIndicator is ">".
                if (LowerLimit != null)
                {
                    if (LowerLimit > float.MinValue && LowerLimit != null)
                    {
                        valueString = (LowerLimitIndicator == ">" ? "]" : "[") + LowerLimit.Value.ToString(CultureInfo.InvariantCulture) + ";";
                    }
                    else
                    {
                        valueString = "]-inf;";
                    }
                }
                else if (UpperLimit != null)
                {
                    valueString = "]-inf;";
                }

                // A limit at float.MaxValue is written as "+inf[". For example, LowerLimit 5 and
                // UpperLimit 10 give "[5;10]".
                if (UpperLimit != null)
                {
                    if (UpperLimit < float.MaxValue && UpperLimit != null)
                    {
                        valueString += UpperLimit.Value.ToString(CultureInfo.InvariantCulture) + (UpperLimitIndicator == "<" ? "[" : "]");
                    }
                    else
                    {
                        valueString += "+inf[";
                    }
                }
                else if (LowerLimit != null)
                {
                    valueString += "+inf[";
                }

                return valueString;
            }

            set
            {
                // The raw text is kept first, so the getter returns it when neither limit is
                // set.
                valueString = value;

                if (!string.IsNullOrEmpty(value))
                {
                    // Expects "low;high". A value without ';' has no second part, and indexing it
                    // throws.
                    string[] splitValueString = valueString.Split(';');
                    // Indicators are read before brackets are stripped below, because stripping
                    // removes the only sign of an open bound. For example, "]5;10[" sets ">" and
                    // "<".
                    if (splitValueString[0].Contains("]"))
                    {
                        LowerLimitIndicator = ">";
                    }

                    if (splitValueString[1].Contains("["))
                    {
                        UpperLimitIndicator = "<";
                    }

                    // Brackets are removed from both ends, so "[5" and "5]" both parse as 5.
                    splitValueString[0] = splitValueString[0].Replace("[", string.Empty).Replace("]", string.Empty);
                    splitValueString[1] = splitValueString[1].Replace("[", string.Empty).Replace("]", string.Empty);

                    // check for an unbounded lower limit (-inf)
                    if (splitValueString[0] == "-inf")
                    {
                        LowerLimit = float.MinValue;
                        // "]-inf" also contains "]", so the ">" set above is cleared here; an
                        // infinite bound carries no indicator.
                        LowerLimitIndicator = null;
                    }
                    else
                    {
                        // The parsed number is narrowed to float, so values with more precision
                        // than float are rounded.
                        LowerLimit = (float)NumberUtil.ConvertNumberStringToNumber(splitValueString[0]);
                    }

                    if (splitValueString[1] == "+inf")
                    {
                        // float.MaxValue stands for +inf, matching the getter, which writes it
                        // back as "+inf[".
                        UpperLimit = float.MaxValue;
                        UpperLimitIndicator = null;
                    }
                    else
                    {
                        UpperLimit = (float)NumberUtil.ConvertNumberStringToNumber(splitValueString[1]);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the U attribute specifying the unit of measurement
        /// </summary>
        [XmlAttribute]
        public string U { get; set; }

        /// <summary>
        /// Gets or sets the NULL attribute.
        /// </summary>        
        [XmlAttribute]
        public string NULL { get; set; }

        /// <summary>
        /// Gets or sets the lower limit for the range 
        /// </summary>
        [XmlIgnore]
        public float? LowerLimit { get; set; }

        /// <summary>
        /// Gets or sets the lower limit indicator for the range 
        /// </summary>
        [XmlIgnore]
        public string LowerLimitIndicator { get; set; }

        /// <summary>
        /// Gets or sets the upper limit for the range 
        /// </summary>
        [XmlIgnore]
        public float? UpperLimit { get; set; }

        /// <summary>
        /// Gets or sets the upper limit indicator for the range 
        /// </summary>
        [XmlIgnore]
        public string UpperLimitIndicator { get; set; }
    }
}
