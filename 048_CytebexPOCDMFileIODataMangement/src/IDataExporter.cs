/*
 * Contract for report classes that fill an Excel export from a request object and a text file
 * path.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.FileIODataMangement
{
    /// <summary>
    /// All the Reports that want to export need to implement it.
    /// </summary>
    public interface IDataExporter
    {
        void ExcelPopulate(RequestDO request, string txtFilePath, bool populateData);
    }
}
