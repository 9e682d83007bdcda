/*
 * Prepares an export-template load. When a local file name with an .xls or .xlsx extension is
 * present, it reads the rows with ExcelParser's OLE DB overload and passes them to
 * ExcelDataProcessor. Otherwise it records an Excel-format or empty-template error label in a list
 * local to the method.
 */
using System;
using System.Collections.Generic;

using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class ExportMgr
    {
        public void LoadTemplateMetaData(string reportID)
        {
            string dsn = "";
            string _targetpath = "";
            string _localfile = "";
            List<String> errors = new List<String>();
            if (!string.IsNullOrEmpty(_localfile))
            {
                string _extension = System.IO.Path.GetExtension(_localfile);
                // The extension comparison is case-sensitive, so ".XLSX" goes to the format-error
                // branch.
                if (_extension == ".xls" || _extension == ".xlsx")
                {
                    IDataParser _parser = new ExcelParser();
                    List<List<string>> listA = _parser.ExcelParse(dsn, _targetpath);
                    string validate = string.Empty;
                    if (string.IsNullOrEmpty(validate))
                    {
                        IDataProcessor _processor = new ExcelDataProcessor();
                        _processor.ExcelProcess(listA, _targetpath);
                    }
                    else
                    {
                        errors.Add(validate);
                    }
                }
                else
                {
                    errors.Add(FileIOLabelConstants.ExcelFormatError);
                }
            }
            else
            {
                errors.Add(FileIOLabelConstants.TemplateEmpty);
            }
        }
    }
}
