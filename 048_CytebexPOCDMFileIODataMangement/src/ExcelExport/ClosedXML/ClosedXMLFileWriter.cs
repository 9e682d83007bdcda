using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.FileIODataMangement.ExcelExport.ClosedXML
{
	/// <summary>
	/// Writes Excel template workbooks.
	/// </summary>
	public class ClosedXMLFileWriter
	{
		/// <summary>
		/// Workbook
		/// </summary>
		private XLWorkbook _xlWorkbook;

		/// <summary>
		/// workshet
		/// </summary>
		private IXLWorksheet _xlWorksheet;

		/// <summary>
		/// workshet
		/// </summary>
		private IXLWorksheet _xlLookupWorksheet;

		/// <summary>
		/// Constructor
		/// </summary>
		public ClosedXMLFileWriter()
		{
			// Every writer instance owns one workbook; calling CreateExcelTemplate twice on it
			// writes into the same sheets.
			_xlWorkbook = new XLWorkbook();
			_xlWorksheet = _xlWorkbook.Worksheets.Add("Worksheet");
			// The lookup sheet is hidden so the dropdown source lists stay in the workbook without
			// showing to the user.
			_xlLookupWorksheet = _xlWorkbook.Worksheets.Add("LookupWorksheet").Hide();
		}

		/// <summary>
		/// Creates an Excel template.
		/// </summary>
		/// <param name="columnNames">The column names.</param>
		/// <param name="columnMetadata">The column metadata.</param>
		/// <param name="columnIsRequired">The column required indicator (used for highlighting).</param>
		/// <param name="columnTitles">The column titles.</param>
		/// <param name="columnValidationSource">The column items to produce dropdowns.</param>
		/// <returns>Workbook</returns>
		public XLWorkbook CreateExcelTemplate(List<string> columnNames, List<string> columnMetadata, List<string> columnIsRequired, List<string> columnTitles, IDictionary<int, string[]> columnValidationSource)
		{
            // Titles whose label lookup fails keep their raw text, so this list stays the same
            // length as columnTitles.
            List<string> columnRuntimeTitles = new List<string>();
            foreach(string s in columnTitles)
			{
                try
                {
                    columnRuntimeTitles.Add(LabelMgr.GetRuntimeLabel(s));
                }
                catch(Exception)
				{
					// keep the raw title when the label lookup fails
					columnRuntimeTitles.Add(s);
				}
            }

            // Rows 1 to 3 carry the field names, metadata and required flags as hidden rows; row 4
            // is the visible bold title row, so user data starts at row 5.
            FillRow(columnNames.ToArray(), 1, false, true);
			FillRow(columnMetadata.ToArray(), 2, false, true);
			FillRow(columnIsRequired.ToArray(), 3, false, true);
			FillRow(columnRuntimeTitles.ToArray(), 4, true, false);
			// Validation is applied after the header rows so the dropdown cells begin below the
			// title row.
			FillColumnValidationSource(columnValidationSource);
			_xlWorksheet.Rows().AdjustToContents();
			_xlWorksheet.Columns().AdjustToContents();
			return _xlWorkbook;
		}

		/// <summary>
		/// Fills the row.
		/// </summary>
		/// <param name="rowData">The row data.</param>
		/// <param name="rowNumber">The row number.</param>
		/// <param name="bold">if set to <c>true</c> [bold].</param>
		private void FillRow(object[] rowData, int rowNumber, bool bold, bool hideRow = false)
		{
			for (int i = 0; i < rowData.Length; i++)
			{
				// Array index 0 maps to column A, so i + 1 gives the 1-based column number.
				var cellName = this.GetColumnName(i + 1) + rowNumber.ToString();
				_xlWorksheet.Cell(cellName).Value = rowData[i];
			}

			if (hideRow)
			{
				_xlWorksheet.Row(rowNumber).Hide();
			}

			if (bold)
			{
				_xlWorksheet.Row(rowNumber).Style.Font.Bold = true;
			}
		}

		/// <summary>
		/// Fills the column.
		/// </summary>
		/// <param name="columnData">The column data.</param>
		/// <param name="columnNumber">The column number.</param>
		private void FillLookupColumn(object[] columnData, int columnNumber, bool hideColumn = false)
		{
			for (int i = 0; i < columnData.Length; i++)
			{
				// Values are written downward from row 1, so the range built by the caller is
				// always row 1 through the value count.
				var cellName = GetColumnName(columnNumber) + (i + 1);
				_xlLookupWorksheet.Cell(cellName).Value = columnData[i];
			}

			if (hideColumn)
			{
				_xlLookupWorksheet.Column(columnNumber).Hide();
			}
		}

		/// <summary>
		/// Fills the column validation source data.
		/// </summary>
		/// <param name="columnValidationSource">The column values.</param>
		protected void FillColumnValidationSource(IDictionary<int, string[]> columnValidationSource)
		{
			// Dropdowns are set on rows 5 through 105 inclusive, 101 rows under the title row;
			// rows past 105 get no list.
			int startRow = 5, endRow = startRow + 100;

			foreach (KeyValuePair<int, string[]> kvp in columnValidationSource)
			{
				// The dictionary key is the 1-based column number, used both for the template
				// column and for the same column on the lookup sheet.
				string columnName = GetColumnName(kvp.Key);
				string[] values = kvp.Value;

				// Put validation source values in lookup sheet
				this.FillLookupColumn(values, kvp.Key, true);
				string firstCellName = columnName + "1";
				// An empty value array gives a last cell of row 0, for example "C1:C0".
				string lastCellName = columnName + values.Length.ToString();
				string rangeExpression = string.Format("{0}:{1}", firstCellName, lastCellName);

				for (int i = startRow; i <= endRow; i++)
				{
					string cellName = columnName + i.ToString();
					_xlWorksheet.Cell(cellName).DataValidation
													.List(_xlLookupWorksheet.Range(rangeExpression));
				}
			}
		}

        /// <summary>
        /// Returns the column name from a given index.
        /// </summary>
        /// <param name="colIndex">Column Index</param>
        /// <returns>Column Name</returns>
        private string GetColumnName(int colIndex)
		{
			// Column numbers are 1-based; zero or a negative number throws.
			if (colIndex < 1)
			{
				throw new ArgumentException("Column number must be greater or equal to 1.");
			}

			List<char> parts = new List<char>();
			// This is bijective base 26 with no zero digit. For 28: (28-1)%26=1 gives B, then
			// (28-1)/26=1 gives A, so the result is "AB"; 26 gives "Z" and 27 gives "AA".
			for (; colIndex > 0; colIndex = ((colIndex - 1) / 26))
			{
				char cCurrentChar = (char)('A' + Convert.ToInt32(((colIndex - 1) % 26)));
				parts.Insert(0, cCurrentChar);
			}
			return new string(parts.ToArray());
		}
	}
}
