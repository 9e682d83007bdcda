/*
 * Groups patients to insert and to delete, with a CRC value and a download mode. The constructors
 * always supply both lists when called with the default or four-argument forms; the three-argument
 * form adds an empty delete list.
 */
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class PatientDownloadOutputDTO
    {
        #region private members
        private int _OprIDCRC;
        private DownloadMode _Mode;
        /// <summary>
        /// These initialisers run before every constructor body, which then assigns the fields
        /// again.
        /// </summary>
        private List<PatientInputDTO> _InsertList = new List<PatientInputDTO>();
        private List<PatientInputDTO> _DeleteList = new List<PatientInputDTO>();

        #endregion

        #region Constructors
        public PatientDownloadOutputDTO()
        {
            // Leaves the mode at DownloadMode's zero value, since it is not assigned here.
            _OprIDCRC = 0;
            _InsertList = new List<PatientInputDTO>();
            _DeleteList = new List<PatientInputDTO>();

        }

        public PatientDownloadOutputDTO(int crc, DownloadMode mode, List<PatientInputDTO> insertList)
        {
            _OprIDCRC = crc;
            _Mode = mode;
            // The caller's list is stored by reference and not copied, so later changes to it show
            // here. A null argument stays null.
            _InsertList = insertList;
            _DeleteList = new List<PatientInputDTO>();
        }

        public PatientDownloadOutputDTO(int crc, DownloadMode mode, List<PatientInputDTO> insertList,
            List<PatientInputDTO> deleteList)
        {
            _OprIDCRC = crc;
            _Mode = mode;
            _InsertList = insertList;
            _DeleteList = deleteList;
        }
        #endregion

        #region Properties
        /// <summary>
        /// CRC reads and writes the _OprIDCRC field.
        /// </summary>
        public int CRC { get { return _OprIDCRC; } set { _OprIDCRC = value; } }
        public DownloadMode ActionMode { get { return _Mode; } set { _Mode = value; } }
        public List<PatientInputDTO> InsertList { get { return _InsertList; } set { _InsertList = value; } }
        public List<PatientInputDTO> DeleteList { get { return _DeleteList; } set { _DeleteList = value; } }
        #endregion
    }
}
