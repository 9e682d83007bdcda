/*
 * Contract for turning a file into raw data, either as plain lines or as rows of cells.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.FileIODataMangement
{
	public interface IDataParser
	{
		string[] Parse(string filePath);
		List<List<string>> ExcelParse(string connectionString, string filePath);
		List<List<string>> ExcelParse(string filePath);
	}
}
