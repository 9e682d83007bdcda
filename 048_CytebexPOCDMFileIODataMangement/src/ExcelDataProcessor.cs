/*
 * Turns rows read from an Excel sheet into a FileEntity, placing each row by its position. The
 * first rows carry the header, the metadata and a dictionary table, and every later row becomes a
 * content line. The string-array Process method always returns null, so Excel input must go
 * through ExcelProcess.
 */
using System.Collections.Generic;


namespace Cytebex.POC.DM.FileIODataMangement
{
    /// <summary>
    /// This processor is used to handle the process of Excel  file entity data
    /// </summary>
    public class ExcelDataProcessor : IDataProcessor
    {
        #region IDataProcessor Members

        public FileEntity Process(string[] data, string fileInfo)
        {
            return null;
        }

        public FileEntity ExcelProcess(List< List<string> > data, string filePath)
        {
            FileEntity fileEntity = new FileEntity(filePath);

            MetaInfo metaInfo = null;
            int i = 0;
            foreach (List<string> line in data)
            {
                // The counter starts at 1: row 1 is the header, row 2 the metadata, row 3 the
                // dictionary table, row 4 is dropped, and rows 5 onward are data. For example, a
                // 6-row sheet yields 2 content lines.
                i++;
                int locat = i;

                switch (locat)
                {
                    case 2:
                        metaInfo = new MetaInfo(filePath, line);
                        fileEntity.MetaInfoData = metaInfo;
                        break;
                    case 3:
                        fileEntity.AddDicTable(line);
                        break;
                    case 1:
                        fileEntity.AddHeader(line);
                        break;
                    case 4:
                        break;
                    default:
                        fileEntity.AddLine(line);
                        break;
                }
            }

            return fileEntity;
        }
        #endregion
    }
}
