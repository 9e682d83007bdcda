/*
 * Appends each incoming request, serialized to one text line, to a per-type file under a folder
 * named after the creation time of the "WebUIRecord" system config entry. Nothing is recorded
 * while that entry is absent. A static counter shared by all instances numbers the requests in the
 * current folder and stamps each one's Key before serialization.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System;
using System.IO;
using System.Linq;

namespace Cytebex.POC.DM.InputRecorder
{
    public class WebUIRecorder : IWebUIRecorder
    {
        #region member
        /// <summary>
        /// Shared across instances; restarts at zero whenever this process creates a new record
        /// folder.
        /// </summary>
        private static int _count;
        private string _KeyPreFixString = "RequestKey_";
        #endregion

        #region Constructor
        static WebUIRecorder()
        {

        }
        #endregion


        #region method
        public void Record(RequestDO request)
        {
            var accessor = new DataAccessor();
            var sysVersion = accessor
                .LoadQuery<SysConfigValueDO>()
                .Where(c => c.Name == "WebUIRecord")
                .FirstOrDefault();

            string fileName = "";
            if (sysVersion == null)
            {
                accessor.Dispose();
                return;
            }
            var date = sysVersion.CreateTime.Value;
            accessor.Dispose();
            // Parts are not zero-padded, so different times can run together into the same name.
            fileName = string.Format("{0}{1}{2}-{3}{4}", date.Year, date.Month, date.Day, date.Hour, date.Minute);

            string exePath = Environment.GetEnvironmentVariable("executable_path", EnvironmentVariableTarget.User);
            // Goes two directory levels above the path held in the user environment variable.
            string dirPath = Directory.GetParent(Directory.GetParent(exePath).ToString()).ToString();

            string recordPath = dirPath + @"\AutoTest\WebUIRecorder\" + fileName; ;
            if (!Directory.Exists(recordPath))
            {
                Directory.CreateDirectory(recordPath);
                _count = 0;
            }
            // The counter is bumped before the SystemConfig check, so a skipped request still uses
            // up a key number.
            _count++;
            string fileType = request.RequestType;

            if (fileType == "SystemConfig")
            {
                return;
            }
            request.Key = _KeyPreFixString + _count.ToString();
            string filePath = recordPath + @"\" + fileType + ".txt";
            string fullRecordPath = Path.GetFullPath(recordPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullFileDir = Path.GetDirectoryName(Path.GetFullPath(filePath));
            // If RequestType contains separators or relative segments that would place the file
            // outside recordPath, nothing is written.
            if (!string.Equals(fullFileDir, fullRecordPath, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            string requestString = Serializer.SerializeToString(request);
            FileInfo info = new FileInfo(filePath);
            StreamWriter writer = null;
            if (!File.Exists(filePath))
            {
                writer = info.CreateText();
            }
            else
            {
                writer = info.AppendText();
            }
            // Each request becomes one tab-prefixed line, appended after earlier ones of the same
            // type.
            writer.WriteLine("\t" + requestString);
            writer.Close();
        }
        #endregion
    }
}
