/*
 * Describes one column header of a loaded data file and turns cell values in reference columns
 * into stored objects. The constructor that takes a file name parses the header text. A name
 * containing .NAME, .DESCRIPTION or .SEQUENCENUM marks a reference column, sets how cells are
 * matched, and gives the name of the referenced data-object type. For reference columns,
 * LoadHeader must run before GetColObject, because it fills the list of candidates that every
 * lookup searches. Values with no match are written to the console and give null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class Header
    {
        
        /// <summary>
        /// Column-type markers, checked against the upper-cased header text. The one found is
        /// stored in _ColType and picks the lookup used by GetColObject.
        /// </summary>
        public const string _ColTypeDef_Name = ".NAME";
        public const string _ColTypeDef_SEQ = ".SEQUENCENUM";
        public const string _ColTypeDef_DES = ".DESCRIPTION";
        private string _OriginalName;
        private string _Name;
        private string _RefObjectName;
        /// <summary>
        /// Every object of the referenced type, filled by LoadReferenceData. All lookups search
        /// this list in memory.
        /// </summary>
        private List<BaseDO> _ReferenceData;
        private string _FileName;
        private bool _IsRefColumn;
        private string _ColType;

        public Header(string name, string fileName)
        {
            _OriginalName = name;
            _Name = name;
            FileName = fileName;
            Init();
        }


        /// <summary>
        /// Leaves the column as a plain one. Init is not run, so IsRefernceCol returns false and
        /// GetColObject returns null.
        /// </summary>
        public Header(string name)
        {
            _Name = name;
        }

        public void LoadHeader(DataAccessor dc)
        {
            if (IsRefernceCol())
            {
                LoadReferenceData(dc);
            }
        }

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }


        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public bool IsRefernceCol()
        {
            return _IsRefColumn;
        }

        public void LoadReferenceData(DataAccessor dataAccessor)
        {
            // Gets the Type by building an instance from _RefObjectName through ConfigHelper, then
            // loads every stored object of that type.
            Type SortedType = ConfigHelper.CreateDO(_RefObjectName).GetType();                      
            _ReferenceData = dataAccessor.LoadObjectSetByDOType(SortedType);
            if (_ReferenceData.Count == 0)
            {
                // An empty referenced table throws with message code 4 and the column/file pair,
                // so the reference column can't be resolved against it.
                throw new LoadingException(ConfigValidator.GetFormttedErrorMsg("4", _Name + "/" +_FileName ));
            }
        }

        public BaseDO GetColObject(string value)
        {

            // When Init found no marker, _ColType is null and every value maps to null.
            switch(_ColType)
            {
                case _ColTypeDef_Name :
                    return GetObjectByName(value);
                case _ColTypeDef_SEQ :
                   return GetObjectBySequenceNum(value);
                case _ColTypeDef_DES :
                    return GetObjectByDescription(value);

            }                             
            return null;
        }

        /// <summary>
        /// Returns the first object whose Name equals the value exactly, with case counting. A null
        /// or empty value gives null and is not logged.
        /// </summary>
        public BaseDO GetObjectByName(string name)
        {
            if (name == null || name.Equals(""))
            {
                return null;
            }
            var p = _ReferenceData.ToList();
            BaseDO temp = _ReferenceData.Where(c => c.Name.Equals(name)).FirstOrDefault();
            if (temp == null)
            {
                _LogError(name);

            }
          
            return _ReferenceData.Where(c => c.Name.Equals(name)).FirstOrDefault();
        }

        public BaseDO GetObjectByDescription(string des)
        {
            if (des == null || des.Equals(""))
            {
                return null;
            }
            var p = _ReferenceData.ToList();
            BaseDO temp = _ReferenceData.Where(c => c.Description.Equals(des)).FirstOrDefault();
            if (temp == null)
            {
                _LogError(des);

            }

            return temp;
        }
        public BaseDO GetObjectBySequenceNum(string sequenceNum)
        {
            //prevent error when attribute is not required and value is null
            if (sequenceNum == null || sequenceNum.Equals("") || sequenceNum.ToUpper().Equals("NULL"))
            {
                return null;
            }

            Guid inputSequenceNum = Guid.Parse(sequenceNum);
            BaseDO temp = _ReferenceData.Where(c => c.SequenceNum.Equals(inputSequenceNum))
                .FirstOrDefault();
            if (temp == null)
            {
                _LogError(sequenceNum);
                return null;
            }

            return _ReferenceData.Where(c => c.SequenceNum.Equals(inputSequenceNum))
                .First();
        }

        private void _LogError(string data)
        {
            Console.WriteLine("Reference error on loading file: {0}, reference col={1}, and failed value={2} ", _FileName, _RefObjectName, data);
        }

        /// <summary>
        /// Example: the header Operator.name upper-cases to contain .NAME, so its last five
        /// characters are cut to give Operator, and the referenced type becomes OperatorDO.
        /// </summary>
        private void Init()
        {
            bool isNameLoc = false;
            bool isSeqLog =false;
            bool isDESLoc = false;
            if (_OriginalName.ToUpper().Contains(_ColTypeDef_Name))
            {
                isNameLoc = true;
                _ColType = _ColTypeDef_Name;
                _Name = _OriginalName.Substring(0, (_Name.Length - 5));
                if (_Name.Equals("QCLevelRef"))
                {
                    _Name = "QCLevel";
                }
            }
            else if (_OriginalName.ToUpper().Contains(_ColTypeDef_DES))
            {
               
                isSeqLog = true;
                _ColType = _ColTypeDef_DES;
                //used object name - 12
                isDESLoc = true;
                // .DESCRIPTION and .SEQUENCENUM are both twelve characters long, so both branches
                // cut twelve.
                _Name = _OriginalName.Substring(0, (_Name.Length - 12));
            }
            else if (_OriginalName.ToUpper().Contains(_ColTypeDef_SEQ))
            {
                isSeqLog = true;
                _ColType = _ColTypeDef_SEQ;
                //used object name - 12
                _Name = _OriginalName.Substring(0, (_Name.Length - 12));
            }

            // True when any one of the three markers was found.
            _IsRefColumn = isNameLoc || isSeqLog ? true : isDESLoc;

            //Handle individual name convention issue.
            if (_IsRefColumn && _Name.ToUpper().Contains("TORRELIX"))
            {
                // Names containing TORRELIX, in any letter case, lose their first four characters
                // before DO is added.
                _RefObjectName = _Name.Substring(4) + "DO";
            }
            else
            {
                _RefObjectName = _Name + "DO";
            }
            //use different naming convention due to conflict.
            if (_RefObjectName.Equals("AlertDO"))
            {
                _RefObjectName = "DMAlertDO";
            }
        }
    }

    /// <summary>
    /// Thrown when a reference column's table has no rows.
    /// </summary>
    public class LoadingException : Exception
    {
        public LoadingException(string msg) : base(msg)
        {
        }
    }
}
