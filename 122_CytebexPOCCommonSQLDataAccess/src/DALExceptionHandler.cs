/*
 * Data-layer exception handler derived from CommonExceptionHandler that supplies its message
 * templates through the GetTemplateDef override; the template array it returns is static and
 * shared by every instance.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.Common.ExceptionHandling;

namespace Cytebex.POC.Common.SQLDataAccess
{
    public class DALExceptionHandler : CommonExceptionHandler
    {
        //*******************************************************************
        // Private Data Members for the DALExceptionHandler Class
        //*******************************************************************
        private static ExceptionMsgDef[] _exceptionMsgDefs = 
        {
        };

        /// <summary>
        /// Names of two Entity Framework exception types, UpdateException and EntityException, held
        /// as plain strings.
        /// </summary>
        private static string[] _ExceptionTypes = {
            "UpdateException",
            "EntityException"
            };
        
        //*******************************************************************
        // Constructor of DALExceptionHandler Class;
        //*******************************************************************
        public DALExceptionHandler()
        { }

        #region abstract method overriding
        //*******************************************************************
        // Method that creates the templates for the exception messages
        //*******************************************************************
        protected override ExceptionMsgDef[] GetTemplateDef()
        {
            // Returns the same static array on every call, and that array has no entries, so this
            // handler contributes no message templates of its own.
            return _exceptionMsgDefs;
        }
        #endregion abstract method overriding
    }
}
