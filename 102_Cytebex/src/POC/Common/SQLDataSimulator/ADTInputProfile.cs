/*
 * Builds the simulator's folder layout from one root path: the four message-type input folders and
 * the journal path are the root plus a fixed backslash-separated subfolder name, and the pause
 * length comes from configuration.
 */
namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class ADTInputProfile
    {
        private string _RootPath;
        /// <summary>
        /// The field initializer runs before the constructor body, so creating a profile reads the
        /// interval setting and ends the process if that setting is not a number.
        /// </summary>
        private int _Interval = ADTSimConstants.Interval;
        public ADTInputProfile(string rootPath) {
            _RootPath = rootPath;
        }
        public string A01Folder {
            get
            {
                return _RootPath + @"\A01";
            }
        }

        public int IntervalSecond
        {
            get
            {
                return _Interval;
            }
        }

        public string JRNPath {
            get {
                return _RootPath + @"\JRN_Path";
            }
        }

        public string A02Folder
        {
            get 
            {
                return _RootPath + @"\A02";
            }
        }

        public string A03Folder
        {
            get
            {
                return _RootPath + @"\A03";
            }
        }

        public string A08Folder
        {
            get
            {
                return _RootPath + @"\A08";
            }
        }
    }
}
