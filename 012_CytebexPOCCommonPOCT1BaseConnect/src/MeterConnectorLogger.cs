/*
 * Writes a timestamped text log for one device session; the file carries an "_INC" suffix while
 * open and Close renames it without the suffix, so unfinished logs stay marked.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    using System;
    using System.IO;

    public class MeterConnectorLogger
    {
        private string _path = string.Empty;
        private StreamWriter _sw;
        private string _tempFileName = string.Empty;
        private DateTime _startDT;
        private DateTime _endDT;
        private const string _INCOMPLETE_TAG = "_INC";

        /// <summary>
        /// Only ensures the directory exists; this constructor opens no file or writer.
        /// </summary>
        public MeterConnectorLogger(string path)
        {
            _path = path;
            if (!Directory.Exists(_path))
            {
                Directory.CreateDirectory(_path);
            }
        }

        public MeterConnectorLogger(string deviceName, string logPathDirectory)
        {
            _path = logPathDirectory;

            if (!Directory.Exists(logPathDirectory))
            {
                Directory.CreateDirectory(logPathDirectory);
            }

            string filePath = string.Empty;
            // Regenerates the name until no file has it; with one-second timestamps, a clash
            // repeats until the clock's second changes.
            do
            {
                _tempFileName = string.Format("SN{0}_{1}{2}.txt", deviceName, GetTimeStampString(), _INCOMPLETE_TAG);
                filePath = Path.Combine(_path, _tempFileName);
            } while (File.Exists(filePath));
          

            _sw = new System.IO.StreamWriter(filePath, true);
            _startDT = System.DateTime.Now;
        }

        public void Write(string text)
        {
            _sw.WriteLine(string.Format("[{0}]: {1}", GetTimeStampString(), text));
        }

        public void Close()
        {
            _endDT = System.DateTime.Now;
            // The elapsed line is written and the writer closed before the rename, so the final
            // name appears only once the file is complete.
            this.Write(string.Format("Time Elapsed: {0} seconds", (_endDT - _startDT).Seconds.ToString()));
            _sw.Close();

            string newFileName = _tempFileName.Replace(_INCOMPLETE_TAG, string.Empty);

            File.Move(Path.Combine(_path, _tempFileName), Path.Combine(_path, newFileName));
        }


        /// <summary>
        /// "_" fills slot 0 so DateTime.Month values 1 to 12 cast straight to names; March renders
        /// as MARCH, the others as three letters.
        /// </summary>
        private enum Months
        {
            _, JAN, FEB, MARCH, APR, MAY, JUN, JUL, AUG, SEP, OCT, NOV, DEC
        }

        private string GetTimeStampString()
        {
            System.DateTime dtNow = System.DateTime.Now;
            // Fields are unpadded: hour 9 and minute 5 appear as "9" and "5", so the widths vary.
            return string.Format("{0}-{1}-{2}-T{3}-{4}-{5}",
                dtNow.Year.ToString(),
                (Months)dtNow.Month,
                dtNow.Day.ToString(),
                dtNow.TimeOfDay.Hours.ToString(), dtNow.TimeOfDay.Minutes.ToString(), dtNow.TimeOfDay.Seconds.ToString());
        }
    }
}
