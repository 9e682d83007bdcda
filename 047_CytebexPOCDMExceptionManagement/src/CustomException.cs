/*
 * Carries an error code, and optionally extra details, on an exception so
 * DMExceptionMgr.DispatchError can look the code up in ErrorCodeMapper, use the exception's
 * Message as the item's custom text and append ExtraInfo to the logged detail.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ExceptionManagement
{
	public class CustomException : Exception
	{
		#region Method

		/// <summary>
		/// Only the base Message gets the code here; ErrorCode keeps its empty default.
		/// </summary>
		public CustomException(String errorCode)
			: base(errorCode) { }

		public CustomException(String errorCode, ExtraExceptionErrorInfo extraExceptionInfo)
		{
			this._extraExceptionInfo = extraExceptionInfo;
			this._errorCode = errorCode;
		}

		public CustomException(String msg, String errorCode, ExtraExceptionErrorInfo extraExceptionInfo)
			: base(msg)
		{
			this._extraExceptionInfo = extraExceptionInfo;
			this._errorCode = errorCode;
		}

		#endregion Method

		#region Attributes

		private String _errorCode = string.Empty;

		private ExtraExceptionErrorInfo _extraExceptionInfo;

		#endregion Attributes

		#region Properties

		public String ErrorCode
		{
			get { return _errorCode; }
		}

		public ExtraExceptionErrorInfo ExtraInfo
		{
			get { return _extraExceptionInfo; }
			set { _extraExceptionInfo = value; }
		}

		#endregion Properties
	}
}
