/*
 * Wraps already parsed CDS rows into a FileEntity. ExcelProcess adds every row, the first
 * included, as a data line with no header, and Process always returns null.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class CDSDataProcessor: IDataProcessor
    {
        public FileEntity Process(string[] data, string fileInfo)
        {
            return null; 
        }

        public FileEntity ExcelProcess(List<List<string>> data, string filePath)
        {
            FileEntity file = new FileEntity(filePath);
            int count = 0;

            foreach (var eachline in data)
            {
                count++;
                file.AddLine(eachline);
            }
            return file;
        }
    }
}
