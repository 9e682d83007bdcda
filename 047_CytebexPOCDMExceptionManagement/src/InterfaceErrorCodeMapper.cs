using System;
using System.Collections.Concurrent;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;


namespace Cytebex.POC.DM.ExceptionManagement
{
    /// <summary>
    /// Provides a mechanism to translate between user-defined ( interface ) error codes and CSS defined error codes.
    /// </summary>
    public class InterfaceErrorCodeMapper
    {
        #region Attributes

        private bool _Inited;

        private static InterfaceErrorCodeMapper _MapperInstance = new InterfaceErrorCodeMapper();
       
        /// <summary>
        /// A map of UIProcess error codes to the corresponding CSS error codes.
        /// </summary>
        private ConcurrentDictionary<String, ErrorCodeItem> _userDefined2CodeItemMap = new ConcurrentDictionary<String, ErrorCodeItem>();

        #endregion Attributes

        #region Properties

        public static InterfaceErrorCodeMapper Instance
        {
            get { return _MapperInstance; }
            set { } /*Restricted to class only. */
        }

        #endregion Properties

        #region Method

        private InterfaceErrorCodeMapper()
        {
            _Init();
        }

        /// <summary>
        /// Strips the two-character prefix from an internal code.
        /// </summary>
        /// <param name="internalCode"></param>
        /// <returns></returns>
        private string _ConvertInternalCode(String internalCode)
        {
            if (!String.IsNullOrEmpty(internalCode))
            {
                return internalCode.Substring(2);
            }

            return null;
        }

        private void _Init()
        {
            var inited = _Inited;

            _Inited = true;
        }

        #endregion Method

        public ErrorCodeItem SearchByInternalCode(string errorCode)
        {

            ErrorCodeItem errorCodeItem = null;

            // TryGetValue throws on a null key. Nothing shown ever adds to this map, so lookups
            // currently return the default item.
            _userDefined2CodeItemMap.TryGetValue(errorCode, out errorCodeItem);

            if (errorCodeItem == null)
            {
                // A new default item is created per miss, so callers may mutate it without
                // affecting others.
                errorCodeItem = new ErrorCodeItem(null, "999", null, null, "2", "2", "");
            }
            return errorCodeItem;
        }

        public ErrorCodeItem GetDefaultErrorCodeItem()
        {
           return  new ErrorCodeItem(null, "999", null, null, "2", "2", "");
        }

        public ErrorCodeItem SearchByExceptionID(String expID)
        {
            return null;
        }

    }
}
