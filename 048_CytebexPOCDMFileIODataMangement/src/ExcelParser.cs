/*
 * Reads the first worksheet of a spreadsheet into a list of rows, each a list of cell strings, by
 * one of two routes. One is an OLE DB query against the first table the provider reports; the
 * other is Excel automation through COM interop. Both return every cell as text, with empty cells
 * as empty strings. The interop route also closes Excel and releases its COM objects before
 * returning.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Microsoft.Office.Interop.Excel;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class ExcelParser: IDataParser
    {
        public string[] Parse(string filePath)
        {
            return null;
        }

        public List<List<string>> ExcelParse(string connectionString, string filepath)
        {
            List<List<string>> listA = new List<List<string>>();
            OleDbConnection conn = new OleDbConnection(connectionString);
            conn.Open();
            // Column 2 of the schema table is TABLE_NAME, and only the first table returned is
            // read; if the provider reports no tables, Rows[0] throws.
            DataTable dt = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });
            string table = dt.Rows[0][2].ToString();
            // The adapter opens its own connection from the same connection string.
            OleDbDataAdapter oda = new OleDbDataAdapter("SELECT * FROM [" + table + "]", connectionString);          
            DataSet ds = new DataSet();            
            oda.Fill(ds);
            int totalrow = ds.Tables[0].Rows.Count;
            for (int i = 0; i < totalrow; i++)
            {
                List<string> list1 = new List<string>();
                for (int n = 0; n < ds.Tables[0].Columns.Count; n++)
                {
                    // DBNull cells become empty strings through ToString.
                    list1.Add(ds.Tables[0].Rows[i].ItemArray[n].ToString());                   
                }
                listA.Add(list1); 
            }
            conn.Close();
            return listA;
        }

        public List<List<string>> ExcelParse(string filepath)
        {
            List<List<string>> listA = new List<List<string>>();
            Application _Application = new Application();
            // The third argument opens the workbook read-only.
            Workbook _Workbook = _Application.Workbooks.Open(filepath, 0, true, 5, "", "", true, XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
            _Worksheet _Worksheet = (_Worksheet)_Workbook.Sheets[1];
            // UsedRange may start below or to the right of A1; the Cells indexes below are
            // relative to its top-left cell, not to sheet coordinates.
            Range _Range = _Worksheet.UsedRange;
            int totalrow = _Range.Rows.Count;
            int totalcol = _Range.Columns.Count;

            for (int i = 1; i <= totalrow; i++)
            {
                List<string> list1 = new List<string>();
                for (int n = 1; n <= totalcol; n++)
                {
                    string col = string.Empty;
                    // Concatenating with an empty string turns a null Value2 into "" and numbers
                    // into their default string form; dates arrive from Value2 as serial numbers.
                    col = "" + (_Range.Cells[i, n] as Range).Value2;
                    list1.Add(col);
                }
                listA.Add(list1);                
            }
            _Workbook.Close(false);
            _Application.Quit();
            // Releasing each COM wrapper after Quit lets the Excel process exit.
            foreach (object com in new object[] { _Range, _Worksheet, _Workbook, _Application })
            {
                if (Marshal.IsComObject(com))
                {
                    Marshal.ReleaseComObject(com);
                }
            }
            return listA;
        }
    }
}
