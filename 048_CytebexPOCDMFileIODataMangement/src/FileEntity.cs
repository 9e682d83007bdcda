/*
 * Holds one uploaded file's parsed content: its data rows, its header list and a column-index map
 * of required flags. Names, handler and load order are read through the MetaInfo assigned after
 * construction. The constructor picks the shared token delimiter from the path, and the string
 * overloads of AddHeader and AddLine split with it. Their lines must therefore be added before
 * another entity is constructed. Entities sort and compare equal by LoadOrder alone.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using System.Linq;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class FileEntity : System.IComparable<FileEntity>
    {
   		/// <summary>
   		/// Static, so switching to a comma for one CSV entity changes the delimiter for every later
   		/// entity in the process until a non-CSV entity is created.
   		/// </summary>
   		static char _Delimiter = '\t';

        private string _FilePathName = null;
        private List<List<string>> _ContentData = new List<List<string>>();

        /// <summary>
        /// Matched against upper-cased header tokens, so a token containing this text in any letter
        /// case is dropped.
        /// </summary>
        private string _Not4Load = "NOT4LOAD";

        public FileEntity(string filePathName)
        {
            _FilePathName = filePathName;
       
            _Init();
        }

        /// <summary>
        /// Must be set before ObjectName, FileName, FileNameBase, Handler, LoadOrder or
        /// CreateObject is used, since each of them dereferences it.
        /// </summary>
        public MetaInfo MetaInfoData { get; set; }

        public string ObjectName
        {
            get
            {
                return MetaInfoData.ObjectBaseName;
            }
        }

        public string  FileName
        {
            get
            {
                 return MetaInfoData.FullFileName;
            }
        }

        public string FileNameBase
        {
            get
            {
                return MetaInfoData.FileNameBase;
            }
        }

        public BaseDO CreateObject()
        {
            // Instantiates the type named by ObjectBaseName; the cast throws if the result is not
            // a BaseDO.
            object o = ConfigHelper.CreateObject(this.MetaInfoData.ObjectBaseName);
            return (BaseDO)o;
        }

        private List<Header> _headers = new List<Header>();

        public void AddHeader(string headerLine, string fileName)
        {
            string[] delim = { GetLineTokenDelim().ToString() };
            // Empty tokens from doubled delimiters are dropped here, unlike in AddLine.
            string[] linedata = headerLine.Split(delim[0].ToCharArray());

            foreach (string s in linedata)
            {
                if (!string.IsNullOrEmpty(s) 
                    && !s.ToUpper().Contains(_Not4Load))
                {
                    _headers.Add(new Header(s, fileName));
                }
            }
        }


        /// <summary>
        /// Adds every name as given, with no filtering of empty or NOT4LOAD names.
        /// </summary>
        public void AddHeader(List<string> headerlist)
        {
            foreach (string header in headerlist)
            {
                _headers.Add(new Header(header));
            }
        }

		public List<List<string>> ContentData
		{
			get
			{
				return _ContentData;
			}
		}

        public Header[] Headers
        {
            get
            {
                // Returns a new array on each call, but the Header objects inside it are shared.
                return _headers.ToArray();
            }
        }

		IDictionary<int, bool> _dicList = new Dictionary<int, bool>();
		/// <summary>
		/// Maps each column position to a required flag: only an exact "1" gives true, and anything
		/// else, such as " 1" or "Y", gives false. A second call throws, because Dictionary.Add
		/// rejects the repeated keys.
		/// </summary>
		public void AddDicTable(List<string> validationlist)
		{
			int key= 0;
			foreach (string v in validationlist)
			{
				if (v == "1")
				{
					_dicList.Add(key, true);
				}
				else
				{
					_dicList.Add(key, false);
				}
				key++;
			}
		}
		public IDictionary<int, bool> DicLists
		{
			get
			{
				return _dicList;
			}
		}

        public IDataLoader Handler
        {
            get
            {
                return this.MetaInfoData.Handler;
            }
        }

        public int LoadOrder
        {
            get
            {
                return this.MetaInfoData.LoadOrder;
            }
        }

        public void AddLine(string dataLine)
        {
            string[] delim = { GetLineTokenDelim().ToString() };
            string[] linedata = dataLine.Split(delim[0].ToCharArray());
            // Empty tokens are kept, so the line "a,,c" yields three cells with an empty middle
            // one.
            _ContentData.Add(linedata.ToList());
        }

        public void AddLine(List<string> dataLine)
        {
            _ContentData.Add(dataLine);
        }

        #region IComparable<FileEntity> Members

        public int CompareTo(FileEntity other)
        {
            return this.LoadOrder.CompareTo(other.LoadOrder);
        }

        #endregion

        #region IEquatable<FileEntity> Members

        /// <summary>
        /// Equality ignores which file is held: two entities with the same LoadOrder are equal.
        /// </summary>
        public bool Equals(FileEntity other)
        {
            if (this.LoadOrder == other.LoadOrder)
            {
                return true;
            }

            return false;
        }

        #endregion


		/// <summary>
		/// checks whether given string is decimal or not 
		/// </summary>
		/// <param name="theValue"></param>
		/// <returns></returns>
		public static bool IsDecimal(String theValue)
		{
			try
			{
				// Parses with the current culture. Convert returns 0 for null, so IsDecimal(null)
				// is true, while "abc" gives false.
				Convert.ToDouble(theValue);
				return true;
			}
			catch 
			{
				return false;
			}
		}

		public static bool IsInteger(String theValue)
		{
			try
			{
				// Values outside the Int32 range, such as "2147483648", throw OverflowException
				// and give false, and so does "1.5".
				Convert.ToInt32(theValue);
				return true;
			}
			catch 
			{
				return false;
			}
		}
	
		public void Initialize(DataAccessor dc)
		{
			// Each header loads its own data from the accessor, in header order.
			foreach (Header h in this.Headers)
			{
				h.LoadHeader(dc);
			}
		}

		public static char GetLineTokenDelim()
		{
			return _Delimiter;
		}
        
        private void _Init()
        {
            // Matches "csv" anywhere in the path, not just the extension. A non-CSV file
            // resets the delimiter to tab.
            if (_FilePathName.Contains("csv"))
            {
                _Delimiter = ',';
            }
            else
            {
                _Delimiter = '\t';
            }
        }
    }
}
