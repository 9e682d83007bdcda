/*
 * Writes records to a tab-delimited UTF-8 text file for Excel, with the layout and data supplied
 * by a subclass through six abstract methods. ExcelPopulate calls LoadData once and builds every
 * data row in memory. It then writes four header rows (column headers, metadata, required flags
 * and titles), followed by the data rows. Each cell comes from GetColumnValue, which maps the
 * header to a property name through MapExcelTemplateToDDOColumnName and reads that property by
 * reflection from the record's runtime type.
 */
using Cytebex.POC.DM.Framework;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Cytebex.POC.DM.FileIODataMangement.ExcelExport
{
    public abstract class ExcelUnicodeTabDelimitedPopulater : IDataExporter
    {
        public abstract List<Cytebex.POC.Framework.BaseDO> LoadData(RequestDO request);
        public abstract string MapExcelTemplateToDDOColumnName(string columnName);
        public abstract List<string> GetColumnHeaders();
        public abstract List<string> GetColumnTitles();
        public abstract List<int> GetColumnIsRequired();
        public abstract List<string> GetColumnMetadata();

        /// <summary>
        /// Replaces any existing file at txtFilePath. The file is created before LoadData runs, so
        /// if loading throws, the finally block closes it and an empty file is left behind. With
        /// populateData false, only the four header rows are written, but LoadData is still called
        /// and all rows are still built.
        /// </summary>
        public void ExcelPopulate(RequestDO request, string txtFilePath, bool populateData = true)
        {
            if (File.Exists(txtFilePath))
            {
                File.Delete(txtFilePath);
            }

            // FileMode.Create would truncate an existing file anyway. FileShare.ReadWrite lets
            // other handles open the file while it is being written.
            FileStream fs = File.Open(txtFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);

            // Despite its name, this holds the UTF-8 encoding used for every write. Only GetBytes
            // is called, so no byte-order mark is written.
            Encoding precedingByteCount = Encoding.UTF8;

            try
            {

                List<Cytebex.POC.Framework.BaseDO> lstOfObj = LoadData(request);
                string[] strRow = new string[lstOfObj.Count];
                string strLine = "";
                List<string> columns = GetColumnHeaders();
                for (int i = 0; i < lstOfObj.Count; i++)
                {
                    strLine = "";
                    foreach (string c in columns)
                    {
                        // A '#' in a header becomes '.' before mapping, so the map's keys must use
                        // the '.' form of such headers.
                        string colName = c.Replace('#', '.');

                        string strCode = "\"";
                        // Values are wrapped in double quotes, and any quote inside a value is
                        // doubled so that quotes and tabs stay inside the field.
                        strCode += GetColumnValue(colName, lstOfObj[i]).Replace("\"", "\"\"");
                        // For example, the value He said "hi" becomes the cell "He said ""hi""".
                        strCode += "\"";

                        strLine += strCode;
                        // Every cell, including the last, is followed by a tab, so each row ends
                        // with a trailing tab.
                        strLine += "\t";   //Delimit the data.
                    }
                    strRow[i] = strLine;
                }

                // Header rows are not quoted, unlike data cells, and each one also ends with a
                // tab.
                string header = "";
                foreach (string Hdr in columns)
                {
                    header = header + Hdr + "\t";
                }
                fs.Write(precedingByteCount.GetBytes(header), 0, precedingByteCount.GetByteCount(header));

                // Every row, headers included, ends with CRLF.
                string strNEWLINE = "\r\n";

                fs.Write(precedingByteCount.GetBytes(strNEWLINE), 0, precedingByteCount.GetByteCount(strNEWLINE));


                List<string> columnsMetaData = GetColumnMetadata();
                string headerMetaData = "";
                foreach (string Hdr in columnsMetaData)
                {
                    headerMetaData = headerMetaData + Hdr + "\t";
                }


                fs.Write(precedingByteCount.GetBytes(headerMetaData), 0, precedingByteCount.GetByteCount(headerMetaData));
                fs.Write(precedingByteCount.GetBytes(strNEWLINE), 0, precedingByteCount.GetByteCount(strNEWLINE));


                // Required flags are written as integers; for example, the list 1, 0 becomes
                // "1\t0\t".
                var colIsRequired = GetColumnIsRequired();
                string headerIsReq = "";
                foreach (int Hdr in colIsRequired)
                {
                    headerIsReq = headerIsReq + Hdr.ToString() + "\t";
                }


                fs.Write(precedingByteCount.GetBytes(headerIsReq), 0, precedingByteCount.GetByteCount(headerIsReq));
                fs.Write(precedingByteCount.GetBytes(strNEWLINE), 0, precedingByteCount.GetByteCount(strNEWLINE));

                List<string> columnTitles = GetColumnTitles();
                string headerTitle = "";
                foreach (string Hdr in columnTitles)
                {
                    headerTitle = headerTitle + Hdr + "\t";
                }

                fs.Write(precedingByteCount.GetBytes(headerTitle), 0, precedingByteCount.GetByteCount(headerTitle));
                fs.Write(precedingByteCount.GetBytes(strNEWLINE), 0, precedingByteCount.GetByteCount(strNEWLINE));

                // Data rows follow the four header rows, in the order LoadData returned the
                // records.
                if (populateData)
                    foreach (string record in strRow)
                    {
                        //Index through the records and write them to file
                        fs.Write(precedingByteCount.GetBytes(record), 0, precedingByteCount.GetByteCount(record));
                        fs.Write(precedingByteCount.GetBytes(strNEWLINE), 0, precedingByteCount.GetByteCount(strNEWLINE));
                    }

            }
            finally
            {
                // Close runs even when an exception escapes, releasing the file handle, and the
                // exception still propagates.
                fs.Close();
            }
        }

        /// <summary>
        /// Returns an empty string when the property is not found, when its value is null, or when
        /// mapping or lookup throws. Such exceptions are printed to the console instead of
        /// propagating. Values come from ToString, so numbers and dates follow the current culture.
        /// </summary>
        protected virtual string GetColumnValue(string columnName, Object objTest)
        {
            Type thatType = objTest.GetType();
            PropertyInfo pi = null;
            try
            {
                columnName = MapExcelTemplateToDDOColumnName(columnName);
                // GetProperty matches public properties by exact, case-sensitive name. It throws
                // AmbiguousMatchException if more than one property matches, which the catch turns
                // into an empty cell.
                pi = thatType.GetProperty(columnName);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception : " + ex.ToString());
            }
            string colValue = "";
            if (pi != null)
            {
                object value = pi.GetValue(objTest, null);
                if (value != null)
                {
                    colValue = value.ToString();
                }
            }

            return colValue;
        }
    }
}
