/*
 * Contract for loaders that store a parsed FileEntity: Load returns a count of stored entities,
 * and ExcelLoad returns a list of strings.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.FileIODataMangement
{
    /// <summary>
    /// Any data loads into our system will need to implement this class.
    /// </summary>
    public interface IDataLoader
    {
        int Load(FileEntity entity);
        List<string> ExcelLoad(FileEntity entity);
    }
}
