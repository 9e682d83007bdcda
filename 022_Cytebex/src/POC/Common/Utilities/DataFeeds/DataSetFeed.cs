/*
 * Saves DataSets as numbered XML files under the process working directory, using static state
 * shared by every caller in the process. The target folder is cleaned at most once per process,
 * even if later calls ask for it again. A counter that runs across calls names each file.
 */
using Cytebex.POC.Common.Utilities.OS;
using System;
using System.Data;
using System.IO;

namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    public static class DataSetFeed
    {
        public static string DataStorePath
        {
            get { return _dataStorePath; }
        }

        public static bool WriteDataSetToXMLFile(
            string subFolder, string fileNamePrefix, DataSet ds, bool cleanFolder, out string logString)
        {
            subFolder = "DE_DataFeeds";
            fileNamePrefix = "DEDataFeed";
            String outMessage = String.Empty;
            // With the working directory C:\run, the files go into C:\run\DE_DataFeeds.
            String filePath = String.IsNullOrEmpty(subFolder) ? _dataStorePath : _dataStorePath + (@"\") + subFolder;
            if ((cleanFolder) && (!_folderWasCleaned))
            {
                DirectoryService.DeleteAllFilesFromFolder(filePath, out outMessage);
                _folderWasCleaned = true;
            }
            DirectoryService.CreateFolderIfNeccessary(filePath, out outMessage);

            // The name is built before the counter advances, so the first written file gets 0 and
            // the next 1, as in DEDataFeed0.XML and DEDataFeed1.XML.
            String fileNameCount = _fileCount.ToString() + ".XML";
            String fileName = fileNamePrefix + fileNameCount;
            String pathFileName = filePath + (@"\") + fileName;
            // An empty or null DataSet writes nothing and leaves the counter unchanged.
            if ((ds != null) && (ds.Tables.Count > 0))
            {
                try
                {
                    _fileCount++;
                    ds.WriteXml(pathFileName);
                }
                catch (Exception ex)
                {
                    outMessage = "ERROR writing DE data to file: " + pathFileName + " Message: " + ex.Message;
                }
            }

            logString = outMessage;
            // Returns true only when the last message set, whether from the folder calls or a
            // write error, is empty.
            return (logString == String.Empty);
        }

        public static void CombineExistingFiles(string filePathFolder, string fileNamePrefix)
        {
            _CombineExistingFiles(filePathFolder, fileNamePrefix);
        }

        /// <summary>
        /// Probes files named prefix plus a count plus .XML, starting from 0, until one does not
        /// exist.
        /// </summary>
        private static void _CombineExistingFiles(string filePathFolder, string fileNamePrefix)
        {
            int i = 0;
            String fileNameCount = (i).ToString() + ".XML";
            String fileName = fileNamePrefix + fileNameCount;
            String pathFileName = filePathFolder + (@"\") + fileName;
            bool fileExists = File.Exists(pathFileName);
            while (fileExists)
            {
                fileNameCount = (i).ToString() + ".XML";
                fileName = fileNamePrefix + fileNameCount;
                pathFileName = filePathFolder + (@"\") + fileName;
                fileExists = File.Exists(pathFileName);

                i++;
            }
        }

        private static string _dataStorePath = Directory.GetCurrentDirectory();
        private static bool _folderWasCleaned = false;
        private static int _fileCount = 0;
    }
}
