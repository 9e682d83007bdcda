/*
 * Base for exporters that write a CSV file. Subclasses supply the column headers, the metadata
 * values and the data. ExcelPopulate replaces any existing file, builds every data line first,
 * then writes the metadata line, the header line and, when populateData is set, the data lines.
 * Each line ends with CRLF and the file is written in UTF-8. Rows come ready-made from LoadRows
 * when the first metadata value is "MeterConfigurationProfileReport"; otherwise they come from
 * LoadData objects, whose properties are read in header order through GetColumnValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.FileIODataMangement.ExcelExport
{
    public abstract class ExcelCSVPopulater : IDataExporter
    {
        public abstract List<BaseDO> LoadData(DM.Framework.RequestDO request);
        /// <summary>
        /// The default returns no rows; only exporters that use the row-array path need to override
        /// it.
        /// </summary>
        public virtual List<string[]> LoadRows(DM.Framework.RequestDO request)
        {
            return new List<string[]>();
        }
        public abstract string MapExcelTemplateToDDOColumnName(string columnName);
        public abstract List<string> GetColumnHeaders();
        public abstract List<string> GetColumnTitles();
        public abstract List<int> GetColumnIsRequired();
        public abstract List<string> GetColumnMetadata();

        /// <summary>
        /// Data is loaded even when populateData is false; in that case the data lines are simply
        /// not written.
        /// </summary>
        public void ExcelPopulate(DM.Framework.RequestDO request, string csvFilePath, bool populateData = true)
        {

            if (File.Exists(csvFilePath))
            {
                File.Delete(csvFilePath);
            }

            // The finally block closes the underlying stream even if building or writing a line
            // throws.
            FileStream file = System.IO.File.Open(csvFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                using (StreamWriter csvFile = new StreamWriter(file, Encoding.UTF8))
                {

                    var fields = GetColumnHeaders();
                    var metaTypeInfo = GetColumnMetadata();
                    string[] capturedLine;


                    if (metaTypeInfo != null && metaTypeInfo.Count() > 0 && metaTypeInfo[0] == "MeterConfigurationProfileReport")
                    {
                        var rows = LoadRows(request);
                        var numberOfeRowsToExtract = rows.Count();
                        capturedLine = new string[numberOfeRowsToExtract];
                        // Each string array becomes one line. For example, cells a, b"c and null
                        // give "a","b""c","" once the trailing comma is trimmed.
                        for (var extractedRowCountIndex = 0; extractedRowCountIndex < rows.Count(); extractedRowCountIndex++)
                        {
                            string csvLine = string.Empty;
                            for (var field = 0; field < rows[extractedRowCountIndex].Length; field++)
                            {
                                // Values in this branch are wrapped in quotes, with any embedded
                                // double quote doubled.
                                csvLine += "\"" + (rows[extractedRowCountIndex][field] ?? string.Empty).Replace("\"", "\"\"") + "\"";
                                csvLine += ",";
                            }
                            // Every quoted cell ends in a quote, so TrimEnd removes only the final
                            // separator comma.
                            char[] trimChars = { ',', ' ' };
                            csvLine = csvLine.TrimEnd(trimChars);
                            capturedLine[extractedRowCountIndex] = csvLine;
                        }
                    }
                    else
                    {
                        var capturedLineString = "";
                        var metric = "";
                        var result = LoadData(request);
                        capturedLine = new string[result.Count];

                        for (var i = 0; i < result.Count; i++)
                        {
                            capturedLineString = "";
                            // Fields are visited in header order, so each line's values match the
                            // header line. A '#' in a header name is replaced by '.' before the
                            // property lookup, while the header line keeps the '#'.
                            foreach (var field in fields)
                            {
                                var fieldNameModified = field.Replace('#', '.');
                                metric = GetColumnValue(fieldNameModified, result[i]);

                                // Embedded quotes are doubled before the value is handed to
                                // StringUtilities.WrappDoubleQuote; a null value is written as
                                // empty text.
                                capturedLineString += StringUtilities.WrappDoubleQuote((metric ?? string.Empty).Replace("\"", "\"\""));
                                capturedLineString += ",";
                            }
                            char[] trimChars = { ',', ' ' };
                            capturedLineString = capturedLineString.TrimEnd(trimChars);
                            capturedLine[i] = capturedLineString;
                        }
                    }
                    string metaTypeCapturedString = "";

                    // The metadata and header lines are not quoted and keep a trailing comma. For
                    // example, metadata "Operator Competency Criteria" is written as "Operator
                    // Competency Criteria,".
                    foreach (var field in metaTypeInfo)
                    {
                        metaTypeCapturedString = metaTypeCapturedString + field + ",";
                    }

                    csvFile.Write(metaTypeCapturedString);
                    csvFile.Write("\r\n");

                    string heddersCapturedString = "";

                    foreach (var field in fields)
                    {

                        heddersCapturedString = heddersCapturedString + field + ",";
                    }

                    csvFile.Write(heddersCapturedString);
                    csvFile.Write("\r\n");

                    if (populateData)
                    {
                        foreach (var singleRow in capturedLine)
                        {

                            csvFile.Write(singleRow);
                            csvFile.Write("\r\n");
                        }
                    }
                }
            }
            finally
            {
                file.Close();
            }

        }

        /// <summary>
        /// Gets the value of the mapped property of an object as a string.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="objTest"></param>
        /// <returns></returns>
        protected virtual string GetColumnValue(string columnName, Object objTest)
        {
            // The column name is mapped first and then looked up as a public property. A lookup
            // exception is printed to the console, and it, a missing property or a null value all
            // give an empty string. Values are rendered with ToString, so numbers and dates follow
            // the current culture.
            Type type = objTest.GetType();
            PropertyInfo prop = null;

            try
            {
                columnName = this.MapExcelTemplateToDDOColumnName(columnName);
                prop = type.GetProperty(columnName);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Exception : " + e.ToString());
            }

            string strRetVal = "";
            if (prop != null)
            {
                Object val = prop.GetValue(objTest, null);
                if (val != null)
                    strRetVal = val.ToString();

            }
            return strRetVal;
        }


    }
}
