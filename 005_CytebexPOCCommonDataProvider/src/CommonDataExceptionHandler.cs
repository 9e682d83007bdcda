/*
 * Supplies the base exception handler with the data-access message definitions, rebuilding them
 * from a fresh CommonDataExceptionTemplate each time GetTemplateDef is called.
 */
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.ExceptionHandling;

namespace Cytebex.POC.Common.DataProvider
{
    /// <summary>
    /// 数据访问异常类型字段
    /// </summary>
    public class CommonDataExceptionHandler : CommonExceptionHandler
    {
        /// <summary>
        /// 获取模板定义
        /// </summary>
        /// <returns></returns>
        protected override ExceptionMsgDef[] GetTemplateDef()
        {
            CommonDataExceptionTemplate template = new CommonDataExceptionTemplate();
            return template.DefineAppTemplates().ToArray();
        }

    }
}
