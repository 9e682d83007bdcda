/*
 * Reads a tab-delimited text file into rows of string fields after checking the encoding reported
 * by a StreamReader on the same file. The one-argument ExcelParse passes null as the name used in
 * the error message, and Parse returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class UnicodeTabDelimitedParser : IDataParser
    {
        public string[] Parse(string filePath)
        {
            return null;
        }

        public List<List<string>> ExcelParse(string originalFilePath, string filepath)
        {
            // The second argument lets the reader pick its encoding from a byte order mark; the
            // file is opened only for this check and closed before the lines are read.
            using (StreamReader sr = new StreamReader(filepath, true))
            {
                var enc = sr.CurrentEncoding;
                if (enc != Encoding.UTF8)
                {
                    // With the one-argument overload originalFilePath is null, so the message
                    // starts at " does not have".
                    throw new Exception(originalFilePath + " does not have utf8 encoding.  To import this data you must save the original data from Excel using File -> Save As -> Save as type: utf8 Text (*.txt).");
                }
            }

            List<List<string>> lstStringRowData = new List<List<string>>();
            {
                string[] lines = File.ReadAllLines(filepath, System.Text.Encoding.UTF8);
                for (int i = 0; i < lines.Length; i++)
                {
                    List<string> fieldsParsedPerLine = new List<string>();
                    var line = lines[i];
                    // Every line becomes a row, blank ones included, and fields keep their quotes
                    // and spaces; "a\t\tb" gives a, "" and b.
                    string[] fields = line.Split('\t');
                    foreach (var field in fields)
                    {
                        fieldsParsedPerLine.Add(field);
                    }
                    lstStringRowData.Add(fieldsParsedPerLine);
                }
                
                return lstStringRowData;
            }
        }

        public List<List<string>> ExcelParse(string filepath)
        {
            return ExcelParse(null, filepath);
        }
    }
}
