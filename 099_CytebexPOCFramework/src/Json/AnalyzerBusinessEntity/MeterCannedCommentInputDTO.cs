/*
 * Holds one canned comment: a language ID, its text, a sort order and a test type string. The only
 * constructor takes all four values. Each property reads and writes its backing field and is
 * marked DataMember for data-contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class MeterCannedCommentInputDTO
    {
        #region 字段

        private Int64 _LanguageID;
        private String _Text;
        private Int32 _SortOrder;
        private string _TestType;

        #endregion

        #region 构造
        public MeterCannedCommentInputDTO(Int64 languageID, String text, Int32 sortOrder, string testType)
        {
            this._LanguageID = languageID;
            this._Text = text;
            this._SortOrder = sortOrder;
            this._TestType = testType;
        }
        #endregion

        #region 属性

        [DataMember]
        public Int64 LanguageID
        {
            get { return _LanguageID; }
            set { _LanguageID = value; }
        }

        [DataMember]
        public String Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        /// <summary>
        /// SortOrder is stored as given; nothing here sorts entries or checks the value.
        /// </summary>
        [DataMember]
        public Int32 SortOrder
        {
            get { return _SortOrder; }
            set { _SortOrder = value; }
        }

        [DataMember]
        public string TestType
        {
            get { return _TestType; }
            set { _TestType = value; }
        }
        #endregion
    }
}
