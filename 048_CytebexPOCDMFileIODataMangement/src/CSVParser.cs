/*
 * Reads a comma-separated text file into a list of rows, each a list of field strings. ExcelParse
 * reads every line as UTF-8, splits it with _SplitLine, drops rows whose fields are all blank via
 * _IsEmpty, and strips surrounding double quotes from each kept field. The one-argument overload
 * forwards with null as the first argument.
 */
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TestResultsManagement;
using System.Collections.Generic;
using System.IO;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class CSVParser : IDataParser
    {
        public string[] Parse(string filePath)
        {
            return null;
        }

        public List<List<string>> ExcelParse(string connectionString, string filepath)
        {
            var data = new List<List<string>>();
            {
                string[] lines = File.ReadAllLines(filepath, System.Text.Encoding.UTF8);
                for (int i = 0; i < lines.Length; i++)
                {
                    List<string> fieldsParsedPerLine = new List<string>();
                    var line = lines[i];
                    // Commas inside quoted fields do not split, so "a,b" stays one field.
                    string[] fields = _SplitLine(line);
                    // A line such as " , ," splits into three blank fields and is skipped, so the
                    // result has no row for it.
                    if (!_IsEmpty(fields))
                    {
                        foreach (var field in fields)
                        {
                            // Trim removes quotes only at the ends, so "\"a,b\"" becomes a,b,
                            // while a doubled quote inside, as in "\"x\"\"y\"", stays as x""y.
                            fieldsParsedPerLine.Add(field.Trim('\"'));
                        }
                        data.Add(fieldsParsedPerLine);
                    }
                }
            }

            return data;
        }

        public List<List<string>> ExcelParse(string filepath)
        {
            return this.ExcelParse(null, filepath);
        }

        private bool _IsEmpty(string[] fields)
        {
            // Starts true so an array holding only null or whitespace entries counts as empty;
            // _SplitLine always returns at least one element.
            bool isEmpty = true;
            foreach (var field in fields)
            {
                if (!string.IsNullOrWhiteSpace(field))
                {
                    isEmpty = false;
                    break;
                }
            }
            return isEmpty;
        }

        /// <summary>
        /// Splits a line on commas that are outside double quotes; quotes are kept.
        /// </summary>
        private string[] _SplitLine(string line)
        {
            var fields = new List<string>();
            var current = new System.Text.StringBuilder();
            bool inQuotes = false;
            foreach (char c in line)
            {
                if (c == '\"')
                {
                    // Each quote flips the state, so a doubled quote inside a quoted field flips
                    // twice and leaves the field still quoted.
                    inQuotes = !inQuotes;
                    current.Append(c);
                }
                else if (c == ',' && !inQuotes)
                {
                    fields.Add(current.ToString());
                    current.Clear();
                }
                else
                {
                    current.Append(c);
                }
            }
            // The last field is added after the loop, so a trailing comma yields a final empty
            // field and an empty line yields one empty field; a,"b,c", gives a, "b,c" and "".
            fields.Add(current.ToString());
            return fields.ToArray();
        }
    }
}
