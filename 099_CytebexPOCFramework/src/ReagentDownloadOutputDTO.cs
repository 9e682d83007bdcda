/*
 * Groups reagents to insert and to delete, with a CRC value and a download mode. The same shape is
 * used for patients elsewhere in this document.
 */
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class ReagentDownloadOutputDTO
    {
        #region private members
        private int _ReagentIDCRC;
        private DownloadMode _Mode;
        private List<ReagentInputDTO> _InsertList = new List<ReagentInputDTO>();
        private List<ReagentInputDTO> _DeleteList = new List<ReagentInputDTO>();
        #endregion

        #region Constructors
        public ReagentDownloadOutputDTO()
        {
            // Goes through the property setters and replaces the lists the field initialisers
            // already created. The mode stays at its zero value.
            CRC = 0;
            InsertList = new List<ReagentInputDTO>();
            DeleteList = new List<ReagentInputDTO>();            

        }

        public ReagentDownloadOutputDTO(int crc, DownloadMode mode, List<ReagentInputDTO> insertList)
        {
            _ReagentIDCRC = crc;
            _Mode = mode;
            // _DeleteList is not assigned here, so it keeps the empty list from its initialiser.
            // The insert list is stored by reference, not copied.
            _InsertList = insertList;
        }

        public ReagentDownloadOutputDTO(int crc, DownloadMode mode, 
            List<ReagentInputDTO> insertList, List<ReagentInputDTO> deleteList)
        {
            _ReagentIDCRC = crc;
            _Mode = mode;
            _InsertList = insertList;
            _DeleteList = deleteList;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each property reads and writes its own backing field directly.
        /// </summary>
        public int CRC { get { return _ReagentIDCRC; } set { _ReagentIDCRC = value; } }
        public DownloadMode ActionMode { get { return _Mode; } set { _Mode = value; } }
        public List<ReagentInputDTO> InsertList { get { return _InsertList; } set { _InsertList = value; } }
        public List<ReagentInputDTO> DeleteList { get { return _DeleteList; } set { _DeleteList = value; } }
        #endregion
    }
}
