/*
 * Holds application exception templates in a dictionary that is filled once, at construction, from
 * the derived class's DefineAppTemplates list, and looks them up by template key.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Cytebex.POC.Common.Resources;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ExceptionHandling
{
    [ExcludeFromCodeCoverage]
    public abstract class CommonExceptionTemplate : IAppExceptionTemplate
    {
        #region Private variables
        private bool _inited;
        #endregion

        #region Abstract Function
        public abstract List<ExceptionMsgDef> DefineAppTemplates();
        #endregion

        #region Constructor
        public CommonExceptionTemplate()
        {
            Init();
        }
        #endregion

        #region Protect class data member
        /// <summary>
        /// Initialized as a field so it already exists when the constructor's Init call fills it.
        /// </summary>
        protected Dictionary<string, ExceptionMsgDef> _AppExpTemplates = new Dictionary<string, ExceptionMsgDef>();
        #endregion
        #region Interface Implementation

        public ExceptionMsgDef GetTemplateByErrorCode(string errorCode)
        {
            // Looks up by each definition's key value; a missing code makes the indexer throw
            // KeyNotFoundException.
            return _AppExpTemplates[errorCode];
        }

        #endregion

        #region Private Function
        private void Init()
        {
            if (_inited)
                return;
            LoadTemplates();
            _inited = true;
        }

        private void LoadTemplates()
        {
            var errors = DefineAppTemplates();
            if (errors == null || errors.Count == 0)
                return;
            foreach (var error in errors)
            {
                // Add throws on a duplicate or null key, which aborts construction.
                _AppExpTemplates.Add(error.key, error);
            }
        }

        #endregion


    }
}
