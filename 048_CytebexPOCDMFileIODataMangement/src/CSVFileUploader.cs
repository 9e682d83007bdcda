/*
 * Picks a file parser, a data processor and a loader for uploaded delimited-text data, and checks
 * rows for blank required cells. Load sends the file to one of four Excel loaders, chosen by an
 * exact match on LoaderID, and GetLoaderId can read that value from the first cell of the parsed
 * data. The two validators walk the same rows-of-cells shape, use a column-index-to-required map,
 * and return localized messages; an empty list means no problems.
 */
using Cytebex.POC.DM.TemplateService;
using System.Collections.Generic;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class CsvFileUploader : UploadMgr
    {
        public override IDataParser GetDataParser()
        {
            return new CSVParser();
        }
        public override IDataProcessor GetDataProcessor()
        {
            return new CsvFileDataProcessor();
        }
        /// <summary>
        /// Must be set before Load is called, usually from the value GetLoaderId returns through
        /// its out parameter.
        /// </summary>
        public string LoaderID { get; set; }
        /// <summary>
        /// The match is exact and case-sensitive, so any other value, including null, skips every
        /// loader and returns an empty error list.
        /// </summary>
        public override List<string> Load(FileEntity entity)
        {
            List<string> lstFileWriteError = new List<string>();
            if (LoaderID == "CertificationDO")
            {
                IDataLoader certLoader = new ExcelCertificationLoader();
                lstFileWriteError = certLoader.ExcelLoad(entity);
            }
            else if (LoaderID == "LocationDO")
            {
                IDataLoader locLoader = new ExcelLocationLoader();
                lstFileWriteError = locLoader.ExcelLoad(entity);
            }
            else if (LoaderID == "DeviceDO")
            {
                IDataLoader devLoader = new ExcelDeviceLoader();
                lstFileWriteError = devLoader.ExcelLoad(entity);
            }
            else if (LoaderID == "Operator Competency Criteria")
            {
                IDataLoader compLoader = new ExcelCompetencyLoader();
                lstFileWriteError = compLoader.ExcelLoad(entity);
            }
            return lstFileWriteError;
        }
        /// <summary>
        /// The return value is always an empty string; the result comes back through loaderID. With
        /// empty data, MoveNext fails and the list enumerator's Current is null, so loaderID stays
        /// empty; a first row with no cells throws on row[0].
        /// </summary>
        public string GetLoaderId(List<List<string>> data, out string loaderID)
        {
            string strLoaderContent = "";
            loaderID = string.Empty;
            var enumLoacderId = data.GetEnumerator();
            enumLoacderId.MoveNext();
            var row = enumLoacderId.Current;
            if (row != null)
            {
                loaderID = row[0];
            }
            return strLoaderContent;
        }
        /// <summary>
        /// Only cells whose index is a key in dicList are checked. A blank required cell 0 adds a
        /// Facility message at once. A blank required cell 1 only arms a flag, and the Department
        /// message is added at the next non-blank mapped cell after index 1. For example, with
        /// rowIndex 2, a blank cell 1 and a filled mapped cell 3 give one Department message for
        /// row 7.
        /// </summary>
        public override List<string> ValidateNullColumns4Location(List<List<string>> rows, IDictionary<int, bool> dicList)
        {
            List<string> errorMessageList = new List<string>();
            int rowIndex = 0;
            foreach (List<string> columns in rows)
            {
                int columnIndex = 0;
                bool needErrorMessage = false;
                foreach (string csvColumn in columns)
                {
                    bool isValidRow;
                    // Data validation
                    if (dicList.TryGetValue(columnIndex, out isValidRow))
                    {
                        if (isValidRow && csvColumn.Trim() == "")
                        {
                            // Blank cell 1 is not reported by itself; it is reported only if a
                            // later mapped cell has data.
                            if (1 == columnIndex)
                            {
                                needErrorMessage = true;
                                ++columnIndex;
                                continue;
                            }
                            // Blank required cells other than 0 and 1 produce no message in this
                            // check.
                            if (0 != columnIndex)
                            {
                                ++columnIndex;
                                continue;
                            }
                            // Reported row numbers are rowIndex plus 5, so the first row in the
                            // list shows as 5.
                            errorMessageList.Add(LabelMgr.GetParameterizedLabel("Msg_NotQualifiedRow_1", (5 + rowIndex).ToString(), FileIOLabelConstants.Facility));
                            ++columnIndex;
                            continue;
                        }
                        // This check also runs for mapped cells whose flag is false, because only
                        // the key lookup above guards it.
                        if (1 < columnIndex && csvColumn.Trim() != "")
                        {
                            if (needErrorMessage)
                            {
                                errorMessageList.Add(LabelMgr.GetParameterizedLabel("Msg_NotQualifiedRow_1", (5 + rowIndex).ToString(), FileIOLabelConstants.Department));
                                needErrorMessage = false;
                            }
                        }
                    }
                    ++columnIndex;
                }
                ++rowIndex;
            }
            return errorMessageList;
        }
        /// <summary>
        /// Builds one message per row that lists every blank required column by header name, joined
        /// with ", ", so two blank required columns in row index 0 give a single message for row 5.
        /// headers must have an entry at each index of a blank required cell; otherwise the lookup
        /// throws.
        /// </summary>
        public override List<string> ValidateNullColumns(List<List<string>> rows, IDictionary<int, bool> dicList,
            Header[] headers)
        {
            List<string> errorMessageList = new List<string>();
            int rowIndex = 0;
            foreach (List<string> columns in rows)
            {
                int columnIndex = 0;
                string columnNames = string.Empty;
                foreach (string csvColumn in columns)
                {
                    bool isValidRow;
                    // Data validation
                    if (dicList.TryGetValue(columnIndex, out isValidRow))
                    {
                        if (isValidRow && csvColumn.Trim() == "")
                        {
                            columnNames = columnNames.Length > 0 ?
                                columnNames + ", " + headers[columnIndex].Name
                                :
                                headers[columnIndex].Name;
                        }
                    }
                    ++columnIndex;
                }
                if (columnNames.Length > 0)
                {
                    errorMessageList.Add(LabelMgr.GetParameterizedLabel("Msg_NotQualifiedRow_1", (5 + rowIndex).ToString(), columnNames));
                }
                ++rowIndex;
            }
            return errorMessageList;
        }
    }
}
