/*
 * Turns a list of change details into one delimited string: each entry becomes its property name
 * followed by "&O=" and the old value and "&N=" and the new value, and entries are joined by '~'.
 * A separate check reports whether any old or new value already contains '&' or '~', since such a
 * value would blur the boundaries of the built string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.AudiTrailMgmt
{
    /// <summary>
    /// checks for special characters
    /// and constructs string with all the information in the detail class
    /// </summary>
    internal class AudittrailUtil
    {
        #region Internal Methods
        internal static bool CheckForSpecialCharacters(List<DetailInfoDTO> detail)
        {
            char[] specialCharacters = new char[] { '&', '~' };
            bool result = false;
            for (int i = 0; i < detail.Count(); i++)
            {
                // A null old or new value counts as no match (-1), so only non-null text can set
                // the result.
                int ixOL = detail[i].OldValue == null ? -1 : detail[i].OldValue.IndexOfAny(specialCharacters);
                int ixNL = detail[i].NewValue == null ? -1 : detail[i].NewValue.IndexOfAny(specialCharacters); 
                if (ixOL > -1 || ixNL > -1)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        internal static string ConstructDetailString(List<DetailInfoDTO> detail)
        {
            string k = "";
            for (int i = 0; i < detail.Count(); i++)
            {
                // A null value concatenates as empty, so {Name,"a","b"} and {Age,null,"5"} give
                // "Name&O=a&N=b~Age&O=&N=5".
                k = k + detail[i].PropertyName + "&O=" + detail[i].OldValue + "&N=" + detail[i].NewValue;
                // The '~' goes only between entries, never after the last; an empty list returns
                // "".
                if (i != detail.Count() - 1)
                {
                    k = k + "~";
                }
            }
            return k;
        }


        #endregion Internal Methods
    }
}
