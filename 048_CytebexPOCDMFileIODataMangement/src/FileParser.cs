/*
 * Reads a text file into an array of its lines, leaving out lines made only of the token
 * delimiter. Both ExcelParse overloads return null here. Parse is virtual, so CSVFileParser can
 * replace the line handling.
 */
namespace Cytebex.POC.DM.FileIODataMangement
{
    using System.Collections.Generic;
    using System.IO;

    public class FileParser : IDataParser
    {
        public List<List<string>> ExcelParse(string connectionString, string filePath) 
        {
            return null;
        }

        public List<List<string>> ExcelParse(string filePath)
        {
            return null;
        }

        public virtual string[] Parse(string filePath)
        {
            List<string> retVal = new List<string>();
            using (StreamReader reader = File.OpenText(filePath))
            {
                string oneLine = "";
                while ((oneLine = reader.ReadLine()) != null)
                {
                    if (!this._IsBlankLine(oneLine))
                    {
                        retVal.Add(oneLine);
                    }
                }
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// Returns true for an empty line or for one in which every character is FileEntity's line
        /// token delimiter; the first other character makes it return false.
        /// </summary>
        private bool _IsBlankLine(string line)
        {
            bool retValue = true;
            foreach (char c in line)
            {
                if (c != FileEntity.GetLineTokenDelim())
                {
                    return false;
                }
            }

            return retValue;
        }
    }
}
