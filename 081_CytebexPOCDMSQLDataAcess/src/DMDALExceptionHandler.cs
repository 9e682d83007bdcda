/*
 * Supplies the base data-access exception handler with message templates from
 * DMDALExceptionTemplate.DefineAppTemplates, building a new template object and array on each
 * call.
 */
using System.Linq;
using Cytebex.POC.Common.ExceptionHandling;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.SQLDataAccess;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DMDALExceptionHandler : DALExceptionHandler
    {
        public DMDALExceptionHandler() : base() { }

        protected override ExceptionMsgDef[] GetTemplateDef()
        {
            DMDALExceptionTemplate template = new DMDALExceptionTemplate();
            return template.DefineAppTemplates().ToArray();
        }
    }
}
