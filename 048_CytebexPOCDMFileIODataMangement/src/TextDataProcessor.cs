/*
 * Builds a FileEntity from the lines of a text file: the first line becomes the meta information,
 * the second line the header, and every later line a data line.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.FileIODataMangement
{
	/// <summary>
	/// Read input text configuration file and build the data entity.
	/// </summary>
	public class TextDataProcessor : IDataProcessor
	{

		public FileEntity ExcelProcess(List<List<string>> data, string filePath)
		{
			return null;
		}

		public FileEntity Process(string[] content, string filePath)
		{
			//This for text/tab delimited
			FileEntity ret = new FileEntity(filePath);
			MetaInfo metaInfo = null;
			int lineCounter = 0;
			foreach (var eachLine in content)
			{
				lineCounter++;
				switch (lineCounter)
				{
					case 1:
						metaInfo = new MetaInfo(filePath, eachLine);
						break;
					case 2:
						ret.AddHeader(eachLine, filePath);
						break;
					default:
						ret.AddLine(eachLine);
						break;
				}
				// Set on every pass so a one-line file still carries its meta information; for
				// empty content the loop never runs and this is never set.
				ret.MetaInfoData = metaInfo;
			}
			return ret;
		}
	}
}
