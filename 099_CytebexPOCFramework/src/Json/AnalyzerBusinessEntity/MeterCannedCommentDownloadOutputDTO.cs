/*
 * Packages canned-comment entries for download as a CRC value, a download mode, and separate lists
 * of entries to insert and to delete. Each constructor fills a different subset of these. The
 * properties expose all four values with no attributes or checks.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class MeterCannedCommentDownloadOutputDTO
    {
        #region 字段
        private Int32 _CmtIDCRC;
        private DownloadMode _Mode;
        private List<MeterCannedCommentInputDTO> _InsertList = new List<MeterCannedCommentInputDTO>();
        private List<MeterCannedCommentInputDTO> _DeleteList = new List<MeterCannedCommentInputDTO>();
        #endregion

        #region 构造
        /// <summary>
        /// Resets CRC to 0 and replaces both field-initialized lists with new empty ones;
        /// ActionMode keeps default(DownloadMode).
        /// </summary>
        public MeterCannedCommentDownloadOutputDTO()
        {
            this.CRC = 0;
            this.InsertList = new List<MeterCannedCommentInputDTO>();
            this.DeleteList = new List<MeterCannedCommentInputDTO>();
        }

        /// <summary>
        /// This three-argument form leaves DeleteList as the empty list from its initializer.
        /// InsertList becomes the caller's list itself, not a copy, so a null argument gives a null
        /// InsertList.
        /// </summary>
        public MeterCannedCommentDownloadOutputDTO(Int32 crc, DownloadMode mode, List<MeterCannedCommentInputDTO> insertList)
        {
            this._CmtIDCRC = crc;
            this._Mode = mode;
            this._InsertList = insertList;
        }

        /// <summary>
        /// Both lists are stored by reference, as passed.
        /// </summary>
        public MeterCannedCommentDownloadOutputDTO(Int32 crc, DownloadMode mode, List<MeterCannedCommentInputDTO> insertList, List<MeterCannedCommentInputDTO> deleteList)
        {
            this._CmtIDCRC = crc;
            this._Mode = mode;
            this._InsertList = insertList;
            this._DeleteList = deleteList;
        }
        #endregion

        #region 属性
        public Int32 CRC
        {
            get { return _CmtIDCRC; }
            set { _CmtIDCRC = value; }
        }
        public DownloadMode ActionMode
        {
            get { return _Mode; }
            set
            {
                _Mode = value;
            }
        }
        public List<MeterCannedCommentInputDTO> InsertList
        {
            get { return _InsertList; }
            set
            {
                _InsertList = value;
            }
        }
        public List<MeterCannedCommentInputDTO> DeleteList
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
