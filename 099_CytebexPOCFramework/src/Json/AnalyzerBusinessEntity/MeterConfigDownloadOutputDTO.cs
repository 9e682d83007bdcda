/*
 * Packages meter configuration entries for download as a CRC value, a download mode, and lists of
 * entries to insert and to delete. It uses the same constructor and property layout as the
 * canned-comment download type.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class MeterConfigDownloadOutputDTO
    {
        #region 字段
        private Int32 _CfgIDCRC;
        private DownloadMode _Mode;
        private List<MeterConfigInputDTO> _InsertList = new List<MeterConfigInputDTO>();
        private List<MeterConfigInputDTO> _DeleteList = new List<MeterConfigInputDTO>();
        #endregion

        #region 构造
        /// <summary>
        /// Sets CRC to 0 and swaps the initializer lists for new empty ones, so both lists are
        /// non-null; ActionMode stays at default(DownloadMode).
        /// </summary>
        public MeterConfigDownloadOutputDTO()
        {
            this.CRC = 0;
            this.InsertList = new List<MeterConfigInputDTO>();
            this.DeleteList = new List<MeterConfigInputDTO>();
        }

        /// <summary>
        /// Keeps the initializer's empty DeleteList and stores insertList by reference, including
        /// when it is null.
        /// </summary>
        public MeterConfigDownloadOutputDTO(Int32 crc, DownloadMode mode, List<MeterConfigInputDTO> insertList)
        {
            this._CfgIDCRC = crc;
            this._Mode = mode;
            this._InsertList = insertList;
        }

        /// <summary>
        /// Stores both lists by reference; passing null for either one leaves that property null.
        /// </summary>
        public MeterConfigDownloadOutputDTO(Int32 crc, DownloadMode mode, List<MeterConfigInputDTO> insertList, List<MeterConfigInputDTO> deleteList)
        {
            this._CfgIDCRC = crc;
            this._Mode = mode;
            this._InsertList = insertList;
            this._DeleteList = deleteList;
        }
        #endregion

        #region 属性
        public Int32 CRC
        {
            get { return _CfgIDCRC; }
            set { _CfgIDCRC = value; }
        }
        public DownloadMode ActionMode
        {
            get { return _Mode; }
            set
            {
                _Mode = value;
            }
        }
        public List<MeterConfigInputDTO> InsertList
        {
            get { return _InsertList; }
            set
            {
                _InsertList = value;
            }
        }
        public List<MeterConfigInputDTO> DeleteList
        {
            get { return _DeleteList; }
            set
            {
                _DeleteList = value;
            }
        }
        #endregion
    }
}
