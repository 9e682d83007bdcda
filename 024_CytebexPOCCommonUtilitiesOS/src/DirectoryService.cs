/*
 * File-system helpers that work either in the process's current directory or on a given folder
 * path. They list the files matching a pattern, test whether a file exists, create a folder if it
 * is absent, and delete the files in a folder. The folder methods report their outcome through a
 * bool and an out log string. They catch every exception, so callers learn of a failure from those
 * two values rather than from a throw.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Cytebex.POC.Common.Utilities.OS
{
public static class DirectoryService
    {
    public static List<string> GetAllXFilesInCurrentDirFolder(string extention, out string logString)
        {
        bool debugFlag = false;
        string currentDirStr = Directory.GetCurrentDirectory();
        List<string> csvFileNames = new List<string>();
        string [] pFiles;
        // extention is passed as a search pattern such as "*.csv", not a bare extension. GetFiles
        // returns full paths and searches only the top directory.
        pFiles = Directory.GetFiles(currentDirStr, extention);
        foreach (string filename in pFiles)
            {
            csvFileNames.Add(filename);
            }
        logString = debugFlag ? string.Empty : "No files were found in :" + currentDirStr +extention;
        return csvFileNames;
        }

    public static bool FileExistInCurrentDirFolder(string fileName)
        {
        // Checks for a file under the current directory.
        string pFileStr = Directory.GetCurrentDirectory()+ "\\" + fileName;
        return File.Exists(pFileStr);
        }


    public static bool CreateFolderIfNeccessary(string fullFolderPath, out string logString)
        {
        bool retVal = false;

        logString = string.Empty;
        try
            {
            // An existing folder leaves logString empty, and the method still returns true.
            if (!Directory.Exists(fullFolderPath))
                {
                Directory.CreateDirectory(fullFolderPath);
                logString = string.Format("The directory {0} was created successfully at {1}.", fullFolderPath, Directory.GetCreationTime(fullFolderPath));
                }
            retVal = true;
            }
        catch (Exception e)
            {
            // On failure it returns false, and the log holds the full exception text, stack trace
            // included.
            logString = string.Format("ERROR: The directory {0} creation FAILED: {1}.", fullFolderPath, e.ToString());            
            }
        return retVal;
        }

    public static bool DeleteAllFilesFromFolder(string fullFolderPath, out string logString)
        {
        logString = string.Empty;
        bool retVal = false;
        logString = string.Empty;
        
        int i=0;
        try
            {
            // A missing folder is not treated as an error: the method returns true with an empty
            // log.
            if (Directory.Exists(fullFolderPath))
                {
                DirectoryInfo dir = new DirectoryInfo(fullFolderPath);
                // Only files directly in the folder are deleted; subfolders and their contents are
                // left in place.
                foreach (System.IO.FileInfo fi in dir.GetFiles())
                    {
                    i++;
                    fi.Delete();
                    }
                logString = string.Format("{0} files were deleted from the directory {1}.", i.ToString(), fullFolderPath);
                }
            retVal = true;
            }
        catch (Exception e)
            {
            // If a delete throws partway through, the files already removed stay deleted, and this
            // message replaces the count.
            logString = string.Format("ERROR: Cannot delete files from directory {0}: {1}.", fullFolderPath, e.ToString());            
            }
        return retVal;
        }
    }

}
