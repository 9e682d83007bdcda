using System.Collections.Generic;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.FileIODataMangement
{
    /// <summary>
    /// Uploader for certification lists: parses CSV, validates column counts and required cells,
    /// then loads through CDSCertificationLoader.
    /// </summary>
    public class CDSUploader: UploadMgr
    {
        public override IDataProcessor GetDataProcessor()
        {
            return new CDSDataProcessor();
        }

        public override IDataParser GetDataParser()
        {
            return new CSVParser();
        }

        public override List<string> Load(FileEntity entity)
        {
            List<string> list = new List<string>();
            IDataLoader loader = new CDSCertificationLoader();
            list = loader.ExcelLoad(entity);
            return list;
        }

        /// <summary>
        /// Column 0 is the facility and column 1 the department; only columns present in dicList
        /// with true are checked.
        /// </summary>
        public override List<string> ValidateNullColumns4Location(List<List<string>> rows, IDictionary<int, bool> dicList)
        {
            List<string> warningMsgs = new List<string>();
            int rowIndex = 0;
            foreach (var fileLine in rows)
            {
                var column = 0;
                bool empDep = false;
                foreach (var value in fileLine)
                {
                    //The value in location column is null
                    bool isNeedProcess;
                    if (dicList.TryGetValue(column, out isNeedProcess))
                    {
                        if (isNeedProcess && value.Trim() == "")
                        {
                            // Marks an empty department; the department warning is only raised
                            // when a later column's value is non-empty in the same row.
                            if (column == 1)
                            {
                                //need to Process the situation where both first and last value is null
                                empDep = true;
                            }
                            else if (column == 0)
                            {
                                // Reported row number is rowIndex + 5, so the first data row
                                // appears as row 5 (e.g. rowIndex 2 gives row 7).
                                warningMsgs.Add(LabelMgr.GetParameterizedLabel(
                                   "Msg_NotQualifiedRow_1", (5 + rowIndex).ToString(), FileIOLabelConstants.Facility));
                            }
                            // Advances the column index for this cell before moving to the next one.
                            column++;
                            continue;
                        }
                        else
                        {
                            //The value is not null in location column, need to deal with the situation where the employee departmant coulmn is null.
                            if (column > 1 && value.Trim() != "")
                            {
                                //need to Process the situation where both first and last value is null
                                if (empDep)
                                {
                                    warningMsgs.Add(LabelMgr.GetParameterizedLabel(
                                     "Msg_NotQualifiedRow_1", (5 + rowIndex).ToString(), FileIOLabelConstants.Department));
                                    empDep = false;
                                }
                            }
                        }
                    }
                    column++;
                }
                rowIndex++;
            }
            return warningMsgs;
        }

        /// <summary>
        /// Builds one warning per row listing every required header whose cell is blank, e.g. "Last
        /// Name, Start Date".
        /// </summary>
        public override List<string> ValidateNullColumns(List<List<string>> rows, IDictionary<int, bool> dicList, Header[] headers)
        {
            List<string> warningMsgs = new List<string>();
            int rowIndex = 0;
            foreach (var fileLine in rows)
            {
                var column = 0;
                string warning = string.Empty;

                foreach (var value in fileLine)
                {
                    // check null column values in qualification file
                    bool isNeedProcess;
                    if (dicList.TryGetValue(column, out isNeedProcess))
                    {
                        if (isNeedProcess && value.Trim() == "")
                        {
                            warning = (warning.Length > 0)
                                    ? warning + ", " + headers[column].Name
                                    : headers[column].Name;
                        }
                    }
                    column++;
                }

                if (warning.Length > 0)
                {
                    // Row numbers are offset by 5, matching ValidateNullColumns4Location.
                    warningMsgs.Add(LabelMgr.GetParameterizedLabel(
                    "Msg_NotQualifiedRow_1", (5 + rowIndex).ToString(), warning));
                }
                rowIndex++;
            }

            return warningMsgs;
        }

        /// <summary>
        /// Returns an empty string when every row has 8 to 10 columns; otherwise the label for the
        /// first offending row only.
        /// </summary>
        public string ValidateCDSFile(List<List<string>> data)
        {
            string validFile = "";
            foreach (var row in data)
            {
                if (row.Count < 8)
                {
                    validFile = FileIOLabelConstants.CDSLessThan8Columns;

                    break;
                }
                else if (row.Count > 10)
                {
                    validFile = FileIOLabelConstants.CDSMoreThan10Columns;

                    break;
                }
            }
            return validFile;
        }
    }
}
