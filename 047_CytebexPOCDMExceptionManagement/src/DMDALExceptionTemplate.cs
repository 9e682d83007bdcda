/*
 * Supplies DM DAL exception message templates by overriding DefineAppTemplates from
 * CommonExceptionTemplate. Each call builds a new list of two ExceptionMsgDef entries,
 * DMDALErr_1001 and DMErr_1601. Each entry uses its code as both key and ErrorCode, is marked
 * Handled and has an empty InnerMsg, and the second also leaves TerseMsg empty.
 */
using Cytebex.POC.Common.ExceptionHandling;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.ExceptionManagement
{
    public class DMDALExceptionTemplate : CommonExceptionTemplate
    {
        public DMDALExceptionTemplate()
            : base()
        {

        }

        public override List<ExceptionMsgDef> DefineAppTemplates()
        {
            List<ExceptionMsgDef> exceptions = new List<ExceptionMsgDef>();

            exceptions.Add(new ExceptionMsgDef
            {
                key = "DMDALErr_1001",
                ErrorCode = "DMDALErr_1001",

                TerseMsg = "DM DAL ADOOperatorCertiticationDDOSearch Exception",
                Handled = true,
                InnerMsg = ""
            });

            exceptions.Add(new ExceptionMsgDef
            {
                key = "DMErr_1601",
                ErrorCode = "DMErr_1601",

                TerseMsg = "",
                Handled = true,
                InnerMsg = ""
            });

            return exceptions;
        }
    }
}
