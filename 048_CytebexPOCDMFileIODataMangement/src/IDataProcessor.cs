/*
 * Contract for turning parser output into a FileEntity: Process takes plain lines with a file
 * description, and ExcelProcess takes rows of cells with the file path.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.FileIODataMangement
{
    /// <summary>
    /// This is a contract defination.  Each data processor will need to
    /// implement it to convert the file of one specific format into the 
    /// FileEntity
    /// </summary>
    public interface IDataProcessor
    {
        FileEntity Process(string[] data, string fileInfo);
        FileEntity ExcelProcess(List<List<string>> data, string filePath);
    }
}
