/*
 * Builds, once per process, a name-to-ErrorCodeItem table from the public nested types of
 * ErrorCodes and answers lookups against it. The constructor walks each nested type, reads its
 * ErrorTypeIDAttribute for a type id and name, and adds one item per attributed public field,
 * keyed by the field's name. GetErrorCodeItem tries that name first, then a substring match on
 * complete codes, then the general unknown entry; GetErrorCodeBasedOnExceptionType picks a name
 * from the exception's type and goes through the same lookup.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cytebex.POC.Common.AppConfigMgr;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LogManagement;


namespace Cytebex.POC.DM.ExceptionManagement
{
    public class ErrorCodeMapper
    {


        #region Attributes
        /// <summary>
        /// Created during type initialization, so the reflection scan finishes before Instance
        /// first returns, and an exception while building the map surfaces as a
        /// TypeInitializationException.
        /// </summary>
        private static readonly ErrorCodeMapper _instance = new ErrorCodeMapper();

        /// <summary>
        /// Holds the items handed out by lookups; callers receive these stored instances
        /// themselves.
        /// </summary>
        private ConcurrentDictionary<String, ErrorCodeItem> _codeItemMap;
        #endregion Attributes

        #region Properties

        public static ErrorCodeMapper Instance
        {
            get { return _instance; }
        }

        #endregion Properties

        #region Methods
        private ErrorCodeMapper()
        {
            _GetDefinedCodeMap();
        }

        /// <summary>
        /// Get all nested type under given type using reflection.
        /// It is used to get ErrorCodes from ErrorCodes class.  
        /// </summary>
        /// <param name="type">Type of class to be used for finding nested types.</param>
        /// <returns></returns>
        private IEnumerable<Type> _GetNestedTypes(Type type)
        {
            // A null type yields an empty sequence; GetNestedTypes() without flags lists public
            // nested types only, so non-public groups are not scanned.
            if (type != null)
            {
                foreach (var _type in type.GetNestedTypes())
                {
                    yield return _type;
                }
            }
        }

        private IEnumerable<FieldInfo> _GetFields(Type type)
        {
            if (type != null)
            {
                // GetFields() without flags returns public fields, static or instance.
                foreach (var field in type.GetFields())
                {
                    yield return field;
                }
            }
        }

        private IEnumerable<Object> _GetCustomAttributes(MemberInfo field)
        {
            if (field != null)
            {
                // Passing true also returns attributes inherited from base members.
                foreach (var attribute in field.GetCustomAttributes(true))
                {
                    yield return attribute;
                }
            }
        }


        /// <summary>
        /// Order matters: ArgumentNullException is tested before its base ArgumentException, and
        /// SystemException, a base of every earlier type listed, is tested last. For example a
        /// FormatException maps to ErrFormatNotSupported, while an ApplicationException matches
        /// none and gets ErrGeneralUnknown.
        /// </summary>
        public ErrorCodeItem GetErrorCodeBasedOnExceptionType(Exception ex)
        {
            if (ex is ArgumentNullException) return GetErrorCodeItem("ErrArgumentNull");
            if (ex is ArgumentException) return GetErrorCodeItem("ErrArgumentInvalid");
            if (ex is FormatException) return GetErrorCodeItem("ErrFormatNotSupported");
            if (ex is IndexOutOfRangeException) return GetErrorCodeItem("ErrCollectionOutOfBounds");
            if (ex is InvalidCastException) return GetErrorCodeItem("ErrInvalidCastConversion");
            if (ex is InvalidOperationException) return GetErrorCodeItem("ErrOperationNotPermitted");
            if (ex is NullReferenceException) return GetErrorCodeItem("ErrRefNullObject");
            if (ex is OutOfMemoryException || ex is StackOverflowException) return GetErrorCodeItem("ErrSystemRamOutOfMemory");
            if (ex is OverflowException) return GetErrorCodeItem("ErrOverFlow");
            if (ex is TimeoutException) return GetErrorCodeItem("ErrOperationTimedOut");
            if (ex is TypeInitializationException) return GetErrorCodeItem("ErrUnableToInitiateObjectCreation");
            if (ex is SystemException) return GetErrorCodeItem("ErrSystemHasExperiencedError");

            return GetErrorCodeItem("ErrGeneralUnknown");// base case

        }

        /// <summary>
        /// Given the errorCodeId, gets the corresponding errorcodeItem from the dictionary. 
        /// </summary>
        /// <param name="errorCodeId"></param>
        /// <returns></returns>
        public ErrorCodeItem SearchByErrorCodeId(string errorCodeId)
        {
            // Linear scan by substring, so an id such as "42" matches any complete code containing
            // it; ConcurrentDictionary has no defined enumeration order, so when several codes
            // contain the id which one is returned may vary.
            foreach (var getErrorCodeName in _codeItemMap)
            {
                var errorCodeItem = getErrorCodeName.Value;

                if (errorCodeItem.CompleteErrorCode.Contains(errorCodeId))
                {
                    return errorCodeItem;
                }
            }

            return null;

        }

        /// <summary>
        /// Returns the ErrorCodeItem registered under the given error code name or id,
        /// falling back to the general unknown error.
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public ErrorCodeItem GetErrorCodeItem(String errorCode)
        {
            ErrorCodeItem errorCodeItem = null;

            // Exact match on the field name first; a null code makes TryGetValue throw
            // ArgumentNullException.
            _codeItemMap.TryGetValue(errorCode, out errorCodeItem);

            if (errorCodeItem == null)
            {
                errorCodeItem = SearchByErrorCodeId(errorCode);
            }

            // The fallback calls this method again with the general unknown name, so that name
            // must resolve, by key or by substring, for the call to end.
            return errorCodeItem ?? GetErrorCodeItem("ErrGeneralUnknown");
        }

        /// <summary>
        /// Exposes the live map, so changes made through it affect every later lookup.
        /// </summary>
        public ConcurrentDictionary<string, ErrorCodeItem> CodeItemMap
        {
            get { return _codeItemMap; }
        }

        private ConcurrentDictionary<String, ErrorCodeItem> _GetDefinedCodeMap()
        {
            _codeItemMap = new ConcurrentDictionary<string, ErrorCodeItem>();

            var errorCodeTypes = this._GetNestedTypes(typeof(ErrorCodes));

            foreach (var type in errorCodeTypes)
            {
                // Only the first attribute on the type is read and cast; a type with no attributes
                // gets an empty type id and name.
                var errorTypeIDAttr = (ErrorTypeIDAttribute)_GetCustomAttributes(type).FirstOrDefault();

                var errorTypeName = string.Empty;

                if (errorTypeIDAttr != null)
                    errorTypeName = errorTypeIDAttr.Id;

                var fields = _GetFields(type);

                foreach (var field in fields)
                {
                    // Each item is keyed by the field name and its code is "<type id>
                    // <ErrorCodeId>", e.g. type id "A1" and id "42" give "A1 42", or " 42" without
                    // a type attribute. TryAdd keeps the first item when two nested types share a
                    // field name, ReasonCode is stored empty, and CustMessage is read once, here.
                    var customAttributes = _GetCustomAttributes(field);

                    // Every attribute on a field is cast to ErrorCodeAttribute, so any other
                    // attribute on an error field throws here. A type lacking that attribute
                    // gets an empty type name below.
                    foreach (var customAttribute in customAttributes)
                    {
                        // Assume 1 field can only has one custom attribute.
                        var codeItem = (ErrorCodeAttribute)customAttribute;
                        //will contain complete error code with error handle
                        _codeItemMap.TryAdd(field.Name,
                                                new ErrorCodeItem(AppConfigMgr.Instance.AppCode,
                                                                  string.Format("{0} {1}", errorTypeName, codeItem.ErrorCodeId),
                                                                  codeItem.ModuleId,
                                                                  codeItem.CustMessage,
                                                                  String.Empty,
                                                                  codeItem.Severity,
                                                                  errorTypeIDAttr != null ? errorTypeIDAttr.Name : string.Empty
                                                                  ));
                    }
                }
            }
            return _codeItemMap;
        }
        #endregion
    }
}
