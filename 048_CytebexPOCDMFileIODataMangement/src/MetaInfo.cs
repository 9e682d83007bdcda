/*
 * Holds one line of a load-configuration file. It keeps the data object's base name and the loader
 * class name, and the text-line form also keeps a load order and an incremental flag. Both
 * constructors pass the line to ConfigValidator before reading it. Handler builds a new loader
 * from HandlerName every time it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class MetaInfo
    {
        private string _FileFullName;
        private string _ObjectBaseName;       
        private string _LoadOrder;
        private bool _IncMode;

        public MetaInfo(string fileName, string lineData)
        {
           
            ConfigValidator.ValidateMetaLine(fileName, lineData);
            _FileFullName= fileName;


            // Fields are tab-separated unless the file name contains lower-case csv anywhere,
            // which switches to commas.
            char bySign = '\t';
            if (fileName.Contains("csv"))
            {
                bySign = ',';
            }

            string[] tmpValue = lineData.Split(bySign);

            _ObjectBaseName = tmpValue[0];
           
            _LoadOrder = tmpValue[1];

            // A missing or empty third field falls back to BaseDataLoader.
            if (tmpValue.Length > 2 && !tmpValue[2].Equals(""))
            {
                HandlerName = tmpValue[2];
            }
            else
            {
                HandlerName = "BaseDataLoader";
            }

            if (tmpValue.Length > 3 && !string.IsNullOrEmpty(tmpValue[3]))
            {
                // Incremental mode is on only when the fourth field is exactly 1.
                if (tmpValue[3].Equals("1"))
                {
                    _IncMode = true;
                }
            }


        }

        /// <summary>
        /// List form: field 0 is the base name and field 1 the handler. No load order is set, and
        /// the whole list is kept in OtherData.
        /// </summary>
        public MetaInfo(string fileName, List<string> lineData)
        {
            ConfigValidator.ValidateMetaLine(fileName, lineData);
            _FileFullName = fileName;

            _ObjectBaseName = lineData[0];

            if (lineData.Count > 1 && !lineData[1].Equals(""))
            {
                HandlerName = lineData[1];
            }
            else
            {
                HandlerName = "BaseDataLoader";
            }

            OtherData = lineData;

        }
        public bool IncrMode 
        { 
            get
            {
                return _IncMode;
            }
        }
        public string HandlerName { get; set; }

        public List<string> OtherData { get; set; }

        public IDataLoader Handler
        {
            get
            {
                IDataLoader dataLoader =   ConfigHelper.CreateHandler(HandlerName);
                // A null loader is reported through ValidateMetaLine with message code 7 and the
                // handler name. The null is still returned if that call comes back normally.
                if (dataLoader == null)
                {
                    ConfigValidator.ValidateMetaLine(_FileFullName, ConfigValidator.GetFormttedErrorMsg("7", "HandlerName =" + HandlerName));
                }

                return dataLoader;
            }


        }

        public int LoadOrder
        {
            get
            {
                // Parsed on every read, so text that is not a number throws FormatException.
                return int.Parse(_LoadOrder);
            }
        }

        public string ObjectBaseName
        {
            get
            {
                return _ObjectBaseName;
            }

        }

        public string FullFileName
        {
            get
            {
                return _FileFullName.Trim();
            }
        }

        public string FileNameBase
        {
            get
            {
                // Keeps the part after the last backslash, so dir\Loc.txt gives Loc.txt.
                return _FileFullName.Trim().Substring(_FileFullName.LastIndexOf("\\")+1);
            }
        }
    }
}
