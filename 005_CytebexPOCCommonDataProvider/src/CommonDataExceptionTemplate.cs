/*
 * Defines the data-access exception messages as a list, which CommonDataExceptionHandler copies
 * into its template array.
 */
using System;
using System.Collections.Generic;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.ExceptionHandling;

namespace Cytebex.POC.Common.DataProvider
{
    /// <summary>
    /// 数据访问异常模板定义 异常代码从9000开始，表示特定的数据访问异常
    /// </summary>
    public class CommonDataExceptionTemplate : CommonExceptionTemplate
    {
        /// <summary>
        /// 模板定义
        /// </summary>
        /// <returns></returns>
        public override List<ExceptionMsgDef> DefineAppTemplates()
        {
            // Holds one entry; its key and ErrorCode are both DALErr_9000, the code
            // ResourceMgr.CreateSearchTypeDAO passes to Handle when a search type is missing from
            // the mapping.
            return new List<ExceptionMsgDef>() {
                new ExceptionMsgDef() {  key = "DALErr_9000",
                    ErrorCode = "DALErr_9000", 
                    TerseMsg = "Internal error: Data Object and its handler are not defined in the mapping.xml. Verify if you have updated mapping.xml file",
                    Handled = true,
                    InnerMsg = "Internal error: Data Object and its handler are not defined in the mapping.xml. Searching Object Name: "
                }
            };
        }
    }
}
