/*
 * Groups the details of one exception into an error key, an ExceptionStatusDO and an
 * ExtraExceptionErrorInfo, each exposed as a plain get/set property over its own field.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ExceptionManagement
{
    /// <summary>
    /// A class that used for host gui exception details
    /// </summary>
    public class DMExceptionDetail
    {
        public string _errorKey;

        public string ErrorKey
        {
            get { return _errorKey; }
            set { _errorKey = value; }
        }


        private ExceptionStatusDO _exceptionStatus;

        public ExceptionStatusDO ExceptionStatus
        {
            get { return _exceptionStatus; }
            set { _exceptionStatus = value; }
        }



        private ExtraExceptionErrorInfo _extraExceptionErrorInfo;

        public ExtraExceptionErrorInfo ExtraExceptionErrorInfo
        {
            get { return _extraExceptionErrorInfo; }
            set { _extraExceptionErrorInfo = value; }
        }


        /// <summary>
        /// Starts all three fields non-null, with an empty key and fresh objects, so a new instance
        /// can be read without null checks until a caller assigns null.
        /// </summary>
        public DMExceptionDetail()
        {
            this._errorKey = string.Empty;
            this._exceptionStatus = new ExceptionStatusDO();
            this._extraExceptionErrorInfo = new ExtraExceptionErrorInfo();
        }
    }
}
