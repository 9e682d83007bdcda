/*
 * Builds a FileEntity from parsed CSV rows and returns it. ExcelProcess discards the first row,
 * registers the second as the header, and adds every later row as a data line. Process always
 * returns null.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class CsvFileDataProcessor : IDataProcessor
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
                // With rows A, B, C and D: A is skipped, B becomes the header, and C and D are
                // data lines.
                if (count == 0)
                {
                    // The first line, empty or total count value, simply ignore it
                    count++;
                    continue;
                }
                else if (count == 1)
                {
                    // columns	
                    file.AddHeader(eachline);
                }
                else
                {
                    // Parse data line
                    file.AddLine(eachline);
                }
                // Reached for every row except the first, which increments and continues above.
                count++;
            }

            return file;
        }
    }
}
