/*
 * Converts exceptions into CommonException instances using message templates supplied by a derived
 * class, and always ends by throwing. The constructor loads the templates from GetTemplateDef into
 * a dictionary keyed by template key, with a blank key stored under the default key. Handle picks
 * a lookup string from the exception or from an explicit key, and GetWrappedExpTemplate matches it
 * against the dictionary keys. The chosen template is changed in place and becomes the content of
 * the thrown exception. Template objects are shared across calls, so their InnerMsg, Handled and
 * TerseMsg hold the values of the most recent call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ExceptionHandling
{
    /// <summary>
    /// this is a base class
    /// </summary>
    [ExcludeFromCodeCoverage]
    public abstract class CommonExceptionHandler
    {
        #region Private variables
        private bool _Init = false;
        private Dictionary<string, ExceptionMsgDef> _WrappedExpTemplates;
        /// <summary>
        /// Remembers each template's TerseMsg as first seen, keyed by template key, so debug
        /// suffixes are added to the original text and not to an earlier suffix.
        /// </summary>
        private Dictionary<string, string> _BaseTerseMsgs = new Dictionary<string, string>();
        #endregion

        #region Abstract function
        protected abstract ExceptionMsgDef[] GetTemplateDef();
        #endregion

        #region Construction Function
        public CommonExceptionHandler()
        {
            Init();
        }
        #endregion

        #region Public Static varaibles
        public static bool IsDebugMode
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Public Function

        /// <summary>
        /// Finds the definition whose key equals errKey and wraps its InnerMsg in a plain
        /// Exception. It passes errKey explicitly, so the template match runs on the key and not on
        /// the message text.
        /// </summary>
        public virtual void Handle(string errKey, ExtraExceptionErrorInfo extraInfo)
        {

            // build application exception
            var defList = GetTemplateDef();
            var foundExceptionDef = defList.Where(c => c.key == errKey).FirstOrDefault();

            // covert to Xception
            Exception ex = new Exception(foundExceptionDef.InnerMsg);
            Handle(ex, extraInfo, foundExceptionDef.key);

        }

        public virtual void Handle(Exception exp, ExtraExceptionErrorInfo extraInfo, string errorKey = null)
        {
            string inner = ""; string innerMsg = "";
            if (exp.InnerException != null)
            {
                inner = exp.InnerException.ToString();
                innerMsg = exp.InnerException.Message;
            }
            else
            {
                inner = exp.ToString();
                innerMsg = exp.Message;
            }

            // The lookup string is the inner exception's message when there is one, otherwise the
            // exception's own message; an explicit errorKey overrides both.
            var expKey = innerMsg;
            if (errorKey != null)
                expKey = errorKey;
            var wrappedTemplate = GetWrappedExpTemplate(expKey);
            // Replaces the message stored by GetWrappedExpTemplate with the full ToString text,
            // which includes the stack trace.
            wrappedTemplate.InnerMsg = inner;

            if (IsDebugMode)
            {
                var templateKey = wrappedTemplate.key ?? "";
                string baseTerseMsg;
                // With TerseMsg "DB failed", a first call with innerMsg "timeout" gives "DB
                // failed:timeout"; a later call with "refused" gives "DB failed:refused", because
                // the cached base text is reused.
                if (!_BaseTerseMsgs.TryGetValue(templateKey, out baseTerseMsg))
                {
                    baseTerseMsg = wrappedTemplate.TerseMsg;
                    _BaseTerseMsgs[templateKey] = baseTerseMsg;
                }
                wrappedTemplate.TerseMsg = baseTerseMsg + ":" + innerMsg;
            }

            CommonException commonEx = null;
            //if match error key expression, just throw with wrappored template
            if (wrappedTemplate.Handled)
            {
                // create common exception
                commonEx = new CommonException(wrappedTemplate, ExceptionSeverityLevel.ERROR);
            }
            else
            {
                // An unmatched default template keeps the original exception as the inner
                // exception and supplies the template's ErrorCode.
                commonEx = new CommonException(wrappedTemplate.ErrorCode, wrappedTemplate.TerseMsg, exp, ExceptionSeverityLevel.ERROR, true);
            }

            throw commonEx;
        }

        public void AppendWrappedExpTemplates(Dictionary<string, ExceptionMsgDef> expDefs)
        {
            if (_WrappedExpTemplates == null)
            {
                _WrappedExpTemplates = expDefs;
            }
            else
            {
                _WrappedExpTemplates.Append(expDefs);
            }

        }

        /// <summary>
        /// Returns the first template whose key occurs as a substring of the message, in dictionary
        /// enumeration order, and marks it Handled. Otherwise it returns the entry under the
        /// default key, which must exist or the indexer throws KeyNotFoundException.
        /// </summary>
        public ExceptionMsgDef GetWrappedExpTemplate(string innerExpMsg)
        {
            ExceptionMsgDef wrapTemplate = null;

            if (_WrappedExpTemplates == null)
                return null;

            //first match error key on exception Message
            var keys = _WrappedExpTemplates.Keys;
            foreach (var key in keys)
            {
                if (innerExpMsg.Contains(key))
                {
                    wrapTemplate = _WrappedExpTemplates[key];
                    //set inner Msg to real exception message
                    wrapTemplate.InnerMsg = innerExpMsg;
                    //if find, set handled to true, will throw generic exception as hander exception
                    wrapTemplate.Handled = true;

                    return wrapTemplate;
                }
            }
            // if not found, return default in dictionary
            wrapTemplate = _WrappedExpTemplates[GetWrappedExpTemplateDefaultKey()];
            wrapTemplate.InnerMsg = innerExpMsg;
            return wrapTemplate;

        }

        public Dictionary<string, ExceptionMsgDef> InitializeWrappedExpTemplates()
        {
            //exp templates
            Dictionary<string, ExceptionMsgDef> dic = new Dictionary<string, ExceptionMsgDef>();
            foreach (var c in GetTemplateDef())
            {
                var key = c.key;
                if (string.IsNullOrEmpty(key)) key = GetWrappedExpTemplateDefaultKey();
                // Dictionary.Add throws on a duplicate key, including two blank-keyed definitions
                // or a blank key alongside an explicit default key.
                dic.Add(key, c);
            }
            return dic;
        }

        public static string GetWrappedExpTemplateDefaultKey()
        {
            return "unwrapped";
        }

        private void Init()
        {
            if (_Init) return;
            _WrappedExpTemplates = InitializeWrappedExpTemplates();
            _Init = true;
        }

        #endregion

    }
}
