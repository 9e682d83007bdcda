/*
 * Caches a query over stored BaseDO objects for each header name, fetched through the shared
 * DataAccessor instance. GetIDByName builds the entry the first time a header is looked up.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Reflection;
using System.Linq;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.FileIODataMangement
{
/// <summary>
/// Can be used be loader classes to lookup generic IDs for a particular Reference Look-up table.
/// </summary>
public class ReferencecLookup
{
	/// <summary>
	/// A header shorter than four characters makes Substring throw ArgumentOutOfRangeException.
	/// </summary>
	protected void AddEntry(Assembly assembly, String colName)
	{
		String clsName = "Cytebex.POC.Framework" + colName.Substring(0, colName.Length - 4) + "DO";
		Type t = assembly.GetType(clsName);

		IQueryable<BaseDO> list = DataAccessor.GetInstance().LoadQuery<BaseDO>(MergeOption.OverwriteChanges);
		// Dictionary.Add throws on a duplicate key, so callers check the map first, as GetIDByName
		// does.
		_LookupMap.Add(colName, list);
	}

	/// <summary>
	/// Entries are never removed, so a header keeps the query it got first.
	/// </summary>
	private Dictionary<String, IQueryable> _LookupMap = new Dictionary<String, IQueryable>();

	/// <summary>
	/// Given a name return its ID, look-up will be based on the Code.
	/// </summary>
	public Int64 GetIDByName(String headerName, String nameValue, Assembly assembly)
	{
		Int64 id = 0;
		if (!_LookupMap.Keys.Contains(headerName))
		{
			//Load the list of all list for the matching ID.
			AddEntry(assembly, headerName);
		}
		else
		{
			var col = _LookupMap[headerName];

		}
		return id;
	}

}
}
