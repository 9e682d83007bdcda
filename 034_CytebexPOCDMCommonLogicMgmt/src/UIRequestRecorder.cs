/*
 * Forwards a request to an IWebUIRecorder resolved through AutoFacGen, but only when the
 * WebUIRecord system setting is exactly "1".
 */
using System;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.AutoFac;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.CommonLogicMgmt
{
    public class UIRequestRecorder
    {
        public static void Record(RequestDO request)
        {
            var dataAccessor = new DataAccessor();
            try
            {
            // A missing setting counts as "0", which means recording is off.
            var value = "0";
            var record = dataAccessor.LoadQuery<SysConfigValueDO>().FirstOrDefault(c => c.Name == "WebUIRecord");
            if (record != null)
            {
                value = record.Value;
            }
            if (value.Equals("1"))
            {
                AutoFacGen autoFacGen = AutoFacGen.Instance;
                var typeName = typeof(IWebUIRecorder);
                // Resolution goes by the interface's full type name. A null or non-matching result
                // skips recording silently.
                var instance = autoFacGen.Create(typeName.ToString()) as IWebUIRecorder;
                if (instance == null)
                {
                    return;
                }
                instance.Record(request);
            }
            }
            finally
            {
                // Runs on every exit, including the early return and any exception.
                dataAccessor.Dispose();
            }
        }
    }
}
