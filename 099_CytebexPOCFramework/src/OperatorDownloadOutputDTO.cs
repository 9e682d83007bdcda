using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// This class packages the information for operator list download.
    /// All the operator data include:
    /// 1) CRC: CRC of operator list in DB.
    /// 2) DownloadMode: download mode, Full or Incremental
    /// 3) Insert/Update: operator list in DB.
    /// 4) Delete: it is used for incremental update, to clean the old operator list in PCDB.
    /// </summary>
    public class OperatorDownloadOutputDTO
    {
        /// <summary>
        /// The default constructor leaves ActionMode at the enum's default value and both lists
        /// empty.
        /// </summary>
        public OperatorDownloadOutputDTO()
        {
            CRC = 0;
            InsertList = new List<OperatorInputDTO>();
            DeleteList = new List<OperatorInputDTO>();
        }
        /// <summary>
        /// DeleteList starts empty here; only the four-argument constructor lets a caller pass one.
        /// </summary>
        public OperatorDownloadOutputDTO(Int32 crc, DownloadMode mode, List<OperatorInputDTO> insertList)
        {
            CRC = crc;
            ActionMode = mode;
            InsertList = insertList;
            DeleteList = new List<OperatorInputDTO>();
        }
        /// <summary>
        /// The lists are stored as given, so null arguments leave null lists.
        /// </summary>
        public OperatorDownloadOutputDTO(Int32 crc, DownloadMode mode, List<OperatorInputDTO> insertList, List<OperatorInputDTO> deleteList)
        {
            CRC = crc;
            ActionMode = mode;
            InsertList = insertList;
            DeleteList = deleteList;
        }
        /// <summary>
        /// Latest CRC
        /// </summary>
        public Int32 CRC { get; set; }
        /// <summary>
        /// Download mode for operator list, Full or incremental
        /// </summary>
        public DownloadMode ActionMode
        {
            get;
            set;
        }
        /// <summary>
        /// Full Download: operator list in DB for insertion in PCDB
        /// Incremental Download: updated operator list in DB for PCDB
        /// </summary>
        public List<OperatorInputDTO> InsertList { get; set; }
        /// <summary>
        /// Full Download: empty list for PCDB
        /// Incremental Download: operator list in DB for deletion from PCDB 
        /// </summary>
        public List<OperatorInputDTO> DeleteList { get; set; }
    }
}
