/*
 * Doubles every single quote in a filter's value so that it can sit inside a SQL string literal;
 * the filter is changed in place and also returned.
 */
using System;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.SQLDataAcess{
    /// <summary>
    ///  helper class for SQL parser.
    /// </summary>
	public class FilterUntil
	{
        //replace single quote with another one to make it sql valid
        public static FilterDO ReplaceSingleQuote(FilterDO filter)
        {
            // A null or empty value is left as it is.
            if (!string.IsNullOrEmpty(filter.ItemValues))
            {
                string val = filter.ItemValues.Replace("'", "''");
                filter.ItemValues = val;
            }
            return filter;
        }
	}
}
