/*
 * Copies a directory tree into a target folder, optionally keeping only files whose last write
 * time falls in an inclusive date range. The one shared instance recurses depth first, so each
 * subdirectory is handled before its parent's own files. Every level's path relative to the source
 * root is rebuilt under the target, and missing folders are created. Files are copied with
 * overwrite, so repeated runs replace earlier copies that have the same name.
 */
using System;
using System.Linq;
using System.IO;

namespace Cytebex.POC.Common.Diagnostics
{
    public class LogCopyMgr
    {
        private LogCopyMgr() { }
        /// <summary>
        /// Created eagerly; the private constructor makes Instance the only way to reach it.
        /// </summary>
        private static readonly LogCopyMgr _instance = new LogCopyMgr();

        public static LogCopyMgr Instance
        {
            get { return _instance; }
        }

        public void CopyDirectory(string sourcePath, string targetPath, DateTime? startDT = null, DateTime? endDT = null)
        {
            _CopyDirectory(sourcePath, sourcePath, targetPath, startDT, endDT);
        }

        public void CopyDirectory(string sourcePath, string targetPath)
        {
            _CopyDirectory(sourcePath, sourcePath, targetPath, null, null);
        }

        /// <summary>
        /// rootDirPath stays fixed through the recursion so that each level can work out its path
        /// relative to the original source.
        /// </summary>
        private void _CopyDirectory(string sourcePath, string rootDirPath, string targetPath, DateTime? startDT= null, DateTime? endDT= null)
        {
            string[] subDirectories = Directory.GetDirectories(sourcePath);
            foreach(string subDirectory in subDirectories)
            {
                _CopyDirectory(subDirectory, rootDirPath, targetPath, startDT, endDT);
            }
            // Example: root C:\Logs and source C:\Logs\A\B give A\B once the leading backslash is
            // dropped; the root itself gives an empty string, so its files go to the target
            // followed by a backslash.
            string relativePath = sourcePath.Replace(rootDirPath, "");
            if (relativePath.Length > 0 && relativePath.First() == '\\')
            {
                relativePath = relativePath.Substring(1, relativePath.Length - 1);
            }
            string targetSubPath = string.Format(@"{0}\{1}", targetPath, relativePath);
            if (!Directory.Exists(targetSubPath))
            {
                Directory.CreateDirectory(targetSubPath);
            }
            CopyFiles(sourcePath, targetSubPath, startDT, endDT);
        }

        public void CopyFiles(string sourcePath, string targetPath, DateTime? startDt= null, DateTime? endDT = null)
        {
            // A missing bound widens to the full DateTime range, so a null start or end puts no
            // limit on that side.
            if (startDt == null)
            {
                startDt = DateTime.MinValue;
            }
            if (endDT == null)
            {
                endDT = DateTime.MaxValue;
            }

            //Check if the source directory exists
            if (System.IO.Directory.Exists(sourcePath))
            {
                //Copy the files in range & replace any files with the same name
                foreach (string oldPath in Directory.GetFiles(sourcePath))
                {
                    // Both ends of the range are inclusive and are compared against the file's
                    // local last write time.
                    DateTime fileModifiedDT = File.GetLastWriteTime(oldPath);
                    if (fileModifiedDT >= startDt && fileModifiedDT <= endDT)
                    {
                        string fileName = Path.GetFileName(oldPath);
                        string newPath = Path.Combine(targetPath, fileName);
                        System.IO.File.Copy(oldPath, newPath, true);
                    }
                }
            }
        }
       
    }

}
