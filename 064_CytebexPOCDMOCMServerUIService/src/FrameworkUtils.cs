using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.Framework.Utils
{
    /// <summary>
    /// Enum helpers.
    /// </summary>
    public static class EnumUtil
    {
        /// <summary>
        /// The members of enum T in declaration (value) order.
        /// </summary>
        public static IEnumerable<T> GetValues<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }
    }

    /// <summary>
    /// Reads flags stored as text.
    /// </summary>
    public static class BooleanConverter
    {
        /// <summary>
        /// True for "1", "true", "y" and "yes" (any case); false for anything else, null included.
        /// </summary>
        public static bool ToBool(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            string v = value.Trim();
            return v == "1"
                || string.Equals(v, "true", StringComparison.OrdinalIgnoreCase)
                || string.Equals(v, "y", StringComparison.OrdinalIgnoreCase)
                || string.Equals(v, "yes", StringComparison.OrdinalIgnoreCase);
        }
    }
}
